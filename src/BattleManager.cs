/*
 * Converts between the zone's 2D unit coordinates and Unity world positions, and finds ground
 * height by raycasting down onto layer 13 colliders, caching the results by x and z. The
 * conversion needs only the zone height from the scene data and flips the vertical axis.
 */
using System.Collections.Generic;
using UnityEngine;
using Debuger = CommonLang.Debuger;
using CommonLang.Vector;
using Vector2 = CommonLang.Vector.Vector2;
using Vector3 = UnityEngine.Vector3;

using CommonAI.Zone.ZoneEditor;

public class BattleManager
{
    private float zoneWidth;
    private float zoneHeight;

    private Dictionary<Vector3, float> heightCache = new Dictionary<Vector3, float>(100);

    public BattleManager(SceneData sceneData)
    {
        zoneWidth = sceneData.Terrain.ZoneData.TotalWidth;
        zoneHeight = sceneData.Terrain.ZoneData.TotalHeight;
        Debuger.LogWarning("     ---------      BattleManager ");
    }

    /// <summary>
    /// Unit y runs opposite to world z: with zoneHeight 200, cell (10, 30) maps to (10, 0, 170),
    /// and GetUnitPosByU3DPos maps it back.
    /// </summary>
    public Vector3 GetU3DPosByUnitCell(Vector2 cell)
    {
        Vector3 world = Vector3.zero;
        world.x = cell.x;
        world.y = 0;
        world.z = zoneHeight - cell.y;
        return world;
    }

    public Vector3 GetU3DPosByUnitCell(float x, float y)
    {
        Vector3 world = Vector3.zero;
        world.x = x;
        world.y = 0;
        world.z = zoneHeight - y;
        return world;
    }

    public Vector2 GetUnitPosByU3DPos(Vector3 V3Pos)
    {
        Vector2 unitPos = new Vector2 { x = V3Pos.x, y = zoneHeight - V3Pos.z };

        return unitPos;
    }

    public float getZoneHeight()
    {
        return zoneHeight;
    }

    /// <summary>
    /// 调整角色高度至地板位置
    /// </summary>
    public Vector3 AdjustHeight(Vector3 root)
    {
        // Adds the hit height to root.y instead of replacing it, so root.y acts as an offset:
        // ground at 5 turns y 2 into 7. With no hit, root comes back unchanged. Mask 8192 hits
        // only layer 13.
        float height = 0;

        RaycastHit hit;
        if (Physics.Raycast(root + Vector3.up * 100, Vector3.down, out hit, float.PositiveInfinity, 8192))
        {
            height = hit.point.y;
            root.y += height;
            return root;
        }
        return root;
    }

    private bool GetHight(Vector3 pos, out float height)
    {
        // Fixing y at 100 makes the cache key depend only on x and z and starts every cast from
        // that height.
        pos.y = 100;

        if (heightCache.TryGetValue(pos, out height))
        {
            return true;
        }

        RaycastHit hit;
        if (Physics.Raycast(pos, Vector3.down, out hit, float.PositiveInfinity, 8192))
        {
            height = hit.point.y;

            // The cache is emptied once it holds more than 500 entries, so it peaks at 501; misses
            // are not cached.
            if (heightCache.Count > 500)
            {
                heightCache.Clear();
            }
            heightCache[pos] = height;

            return true;
        }

        return false;
    }

    public Vector3 AdjustHeight(GameObject root, float y)
    {
        // Puts the object's x/z position on the ground plus y; without a ground hit, its current
        // position is returned.
        float returnValue = 0;

        Vector3 pos = root.transform.position;

        if (GetHight(pos, out returnValue))
        {
            pos.y = returnValue + y;
            return pos;
        }

        return pos;
    }

}
