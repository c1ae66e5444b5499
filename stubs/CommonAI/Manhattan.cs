// Stand-in for the CommonAI battle engine: grid terrain and path finding (CommonAI.RTS.Manhattan). Paths are straight lines to the goal; a blocked goal cell fails.
using System;
using System.Collections.Generic;
using CommonAI.Zone;
using CommonAI.ZoneClient;

namespace CommonAI.RTS.Manhattan
{
    public interface IManhattanMap { int XCount { get; } int YCount { get; } float CellW { get; } float CellH { get; } bool TestBlock(int bx, int by); }
    public class AstarManhattan
    {
        public enum FindPathResult { Destination, Cross, NoWay, Blocked, Failed }
        public class MWayPoint { public float PosX, PosY; public MWayPoint Next; public MWayPoint(float x, float y) { PosX = x; PosY = y; } }
        public AstarManhattan(IManhattanMap map_data, bool inclined = true, int space_size = 0) { MapData = map_data; }
        public IManhattanMap MapData { get; private set; }
        public void PosToBlock(float x, float y, out int bx, out int by) { bx = (int)(x / Math.Max(0.0001f, MapData?.CellW ?? 1)); by = (int)(y / Math.Max(0.0001f, MapData?.CellH ?? 1)); }
        public bool TouchMapBlock(float x, float y) { PosToBlock(x, y, out var bx, out var by); return MapData != null && MapData.TestBlock(bx, by); }
        public MWayPoint FindNearMoveableNode(float x, float y)
        {
            float cw = MapData?.CellW ?? 1, ch = MapData?.CellH ?? 1;
            for (int r = 0; r <= 16; r++) for (int i = -r; i <= r; i++) for (int j = -r; j <= r; j++) if (Math.Max(Math.Abs(i), Math.Abs(j)) == r && !TouchMapBlock(x + i * cw, y + j * ch)) return new MWayPoint(x + i * cw, y + j * ch);
            return null;
        }
        public virtual FindPathResult findPath(float sx, float sy, float dx, float dy, out MWayPoint ret, bool optimize = true)
        {
            ret = null; if (TouchMapBlock(dx, dy)) return FindPathResult.Blocked;
            ret = new MWayPoint(dx, dy); return FindPathResult.Destination;
        }
    }
    public class ManhattanMapAreaGenerator
    {
        readonly List<ZoneEditorArea> mAreas = new List<ZoneEditorArea>();
        public ManhattanMapAreaGenerator(ZoneInfo data) { Data = data; }
        public ZoneInfo Data { get; private set; }
        readonly List<(float w, float h)> mSizes = new List<(float, float)>();
        public ZoneEditorArea GetArea(float x, float y) { for (int i = 0; i < mAreas.Count; i++) { var a = mAreas[i]; if (Math.Abs(x - a.X) <= mSizes[i].w / 2 && Math.Abs(y - a.Y) <= mSizes[i].h / 2) return a; } return null; }
    }
}
