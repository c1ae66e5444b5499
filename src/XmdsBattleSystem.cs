/*
 * Holds the process-wide battle template data and message codec, created once through
 * InitInstance. Construction initialises XmdsBattleManager with the XML data path and a zone
 * factory chosen by the isLocal flag. Both factories build HZUnityZoneLayer, whose terrain setup
 * gives each layer its own terrain copy with an HZUnityAstarManhattan path finder.
 */
using CommonAI.Zone.ZoneEditor;
using XmdsBattleClient.Battle;
using XmdsCommon.Plugin;
using XmdsCommon.ZoneClient;
using XmdsCommonServer.Plugin;
using CommonLang.Protocol;
using CommonAI.ZoneClient;
using CommonAI.Zone;
using CommonAI.Zone.Helper;
using CommonAI.RTS.Manhattan;


/// <summary>
/// 本地战斗系统
/// 1.支持战斗控制和表现相关接口 
/// </summary>
public class XmdsBattleSystem
{
    private XmdsBattleSystem(bool isLocal)
    {
        // The constructor registers itself as the instance; InitInstance creates one only while
        // none exists, so a later call with a different isLocal has no effect.
        _instance = this;

        //初始化模板核心
        if (isLocal)  // 单机模式
        {
            XmdsBattleManager.Init(BundlePath.PathXML,
                new XmdsUnityServerFactory()); 
        }
        else             // 网络模式
        {
            XmdsBattleManager.Init(BundlePath.PathXML,
                new XmdsUnityLocalFactory());
        }

        // Read only after XmdsBattleManager.Init has run above.
        MessageFactory = TemplateManager.MessageCodec;
        Templates = XmdsBattleManager.DataRoot;
    }

    static XmdsBattleSystem _instance;
    public static XmdsBattleSystem Instance
    {
        get { return _instance; }
    }

    public MessageFactoryGenerator MessageFactory { get; private set; }

    public EditorTemplates Templates { get; private set; }

    public static void InitInstance(bool isLocal)
    {
        if (_instance == null)
        {
            _instance = new XmdsBattleSystem(isLocal);
        }
    }

    // 服务端地图生成等工厂
    public class XmdsUnityServerFactory : XmdsZoneServerFactory
    {
        /// <summary>
        /// Used when isLocal is true; its zone layer is HZUnityZoneLayer.
        /// </summary>
        public XmdsUnityServerFactory() : base()
        {
        }
        //服务端, 装载用于场景生成
        public override ZoneLayer CreateClientZoneLayer(EditorTemplates templates, ILayerClient listener)
        {
            return new HZUnityZoneLayer(templates, listener);
        }
    }
    // 客户端的单机版驱动工厂
    public class XmdsUnityLocalFactory : XmdsZoneFactory
    {
        /// <summary>
        /// Used when isLocal is false; it builds the same layer type.
        /// </summary>
        public XmdsUnityLocalFactory() : base()
        {
        }
        //客户端-单机, 以运行本地通用业务逻辑
        public override ZoneLayer CreateClientZoneLayer(EditorTemplates templates, ILayerClient listener)
        {
            return new HZUnityZoneLayer(templates, listener);
        }
    }

    //装载
    public class HZUnityZoneLayer : HZZoneLayer
    {
        public HZUnityZoneLayer(EditorTemplates dataroot, ILayerClient client)
            : base(dataroot, client)
        {
        }
        protected override void InitTerrain(ClientEnterScene msg, out ZoneManhattanMap terrain_data, out AstarManhattan path_finder, out ManhattanMapAreaGenerator area_gen)
        {
            // Clones TerrainSrc so this layer owns its terrain instead of sharing it, then builds
            // the map, an inclined path finder and an area generator over that copy. Data.Terrain
            // is cleared afterwards, and terrain touch is ignored only when the client is an
            // XmdsBattleManager.
            ZoneInfo terrain = TerrainSrc.Clone() as ZoneInfo;
            terrain_data = new ZoneManhattanMap(terrain, Templates.TerrainDefinition);
            path_finder = new HZUnityAstarManhattan(terrain_data, true);
            area_gen = new ManhattanMapAreaGenerator(terrain_data.Data);

            Data.Terrain = null;
            IsShareTerrain = false;
            IsIgnoreTerrainTouch = (Client is XmdsBattleClient.Battle.XmdsBattleManager);
        }
    }

    // (再)优化搜索时间
    public class HZUnityAstarManhattan : AstarManhattan
    {
        public HZUnityAstarManhattan(IManhattanMap map_data, bool inclined = true, int space_size = 0)
            : base(map_data, inclined, space_size)
        {
        }
        //获取路径
        public override FindPathResult findPath(float sx, float sy, float dx, float dy, out MWayPoint ret, bool optimize = true)
        {
            // Passes every argument straight to AstarManhattan.
            return base.findPath(sx, sy, dx, dy, out ret, optimize);
        }
    }

    public EditorTemplates LoadTemplates(string dir)
    {
        // dir is ignored; the templates loaded at construction are returned.
        return Templates;
    }

}
