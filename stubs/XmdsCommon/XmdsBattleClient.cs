// Stand-in for the battle library's client side: the template root read from plain files, the net battle client and the local battle.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using CommonAI.Zone;
using CommonAI.Zone.ZoneEditor;
using CommonAIClient.Client;
using XmdsCommon.Plugin;

namespace XmdsBattleClient.Battle
{
    public class XmdsBattleManager
    {
        public static string DataPath { get; private set; }
        public static EditorTemplates DataRoot { get; private set; }
        public static TemplateManager Templates { get { return DataRoot?.Templates; } }

        public static void Init(string dataPath, ZoneFactory factory)
        {
            DataPath = dataPath;
            TemplateManager.Factory = factory;
            DataRoot = Load(Path.Combine(dataPath ?? ".", "templates.xml"));
        }

        static string S(XmlElement e, string n) { return e.HasAttribute(n) ? e.GetAttribute(n) : null; }
        static int I(XmlElement e, string n, int d = 0) { return e.HasAttribute(n) ? int.Parse(e.GetAttribute(n), CultureInfo.InvariantCulture) : d; }
        static float F(XmlElement e, string n, float d = 0) { return e.HasAttribute(n) ? float.Parse(e.GetAttribute(n), CultureInfo.InvariantCulture) : d; }
        static T E<T>(XmlElement e, string n, T d) where T : struct { return e.HasAttribute(n) ? (T)Enum.Parse(typeof(T), e.GetAttribute(n), true) : d; }

        static EditorTemplates Load(string file)
        {
            var root = new EditorTemplates();
            if (!File.Exists(file)) return root;
            var doc = new XmlDocument();
            doc.Load(file);
            var t = root.Templates;
            foreach (XmlElement e in doc.DocumentElement.ChildNodes.OfType())
            {
                switch (e.Name)
                {
                    case "unit":
                        t.Units[I(e, "id")] = new UnitInfo { TemplateID = I(e, "id"), Name = S(e, "name"), FileName = S(e, "file"), UType = E(e, "type", UnitInfo.UnitType.Monster), MaxHP = I(e, "hp", 100), MaxMP = I(e, "mp", 100), BodySize = F(e, "size", 0.5f), MoveSpeedSEC = F(e, "speed", 5), DeadTimeMS = I(e, "dead"),
                            SkillIDs = e.HasAttribute("skills") ? new List<int>(Array.ConvertAll(S(e, "skills").Split(','), int.Parse)) : new List<int>(),
                            Properties = new XmdsUnitProperties { HeadIcon = S(e, "icon"), GameStatusType = E(e, "status", XmdsUnitProperties.StatusType.NORMAL) } };
                        break;
                    case "skill": t.Skills[I(e, "id")] = LoadSkill(e); break;
                    case "spell": t.Spells[I(e, "id")] = LoadSpell(e); break;
                    case "buff": t.Buffs[I(e, "id")] = new BuffTemplate { ID = I(e, "id"), Name = S(e, "name"), LifeTimeMS = I(e, "time"), Properties = new XmdsBuffProperties() }; break;
                    case "item": t.Items[I(e, "id")] = new ItemTemplate { TemplateID = I(e, "id"), Name = S(e, "name"), FileName = S(e, "file"), Properties = new XmdsItemProperties { ItemType = E(e, "itemtype", XmdsItemProperties.XmdsItemType.Drop) } }; break;
                    case "scene": var sd = LoadScene(e); root.Scenes[sd.ID] = sd; break;
                }
            }
            return root;
        }

        // A skill plays one action; each <frame ms attack effect sound spell buff/> child is a key frame hitting the target (and putting the buff on it).
        static SkillTemplate LoadSkill(XmlElement e)
        {
            var st = new SkillTemplate { ID = I(e, "id"), Name = S(e, "name"), IconName = S(e, "icon"), AttackRange = I(e, "range", 3), Properties = new XmdsSkillProperties { DisplayName = S(e, "name"), SkillType = E(e, "skilltype", XmdsSkillType.Active), TargetType = E(e, "target", XmdsSkillProperties.XmdsSkillTargetType.None) } };
            var ad = new UnitActionData { ActionName = S(e, "action") };
            foreach (XmlElement f in e.ChildNodes.OfType())
                ad.KeyFrames.Add(new UnitActionData.KeyFrame { FrameMS = I(f, "ms"),
                    Attack = new AttackProp { Attack = I(f, "attack"), Effect = f.HasAttribute("effect") ? new LaunchEffect { Name = S(f, "effect"), SoundName = S(f, "sound") } : null, Spell = f.HasAttribute("spell") ? new LaunchSpell { SpellID = I(f, "spell") } : null,
                        Buff = f.HasAttribute("buff") ? new LaunchBuff { BuffID = I(f, "buff") } : null } });
            st.ActionQueue.Add(ad);
            st.ActionQueueTimeArray = new[] { I(e, "time", 500) };
            return st;
        }

        // A spell moves by its mtype; each <frame ms attack effect/> child is a key frame of its life.
        static SpellTemplate LoadSpell(XmlElement e)
        {
            var sp = new SpellTemplate { ID = I(e, "id"), Name = S(e, "name"), FileName = S(e, "file"), LifeTimeMS = I(e, "life", 500), MSpeedSEC = F(e, "speed", 10), MType = E(e, "mtype", SpellTemplate.MotionType.Immovability), Properties = new XmdsSpellProperties() };
            foreach (XmlElement f in e.ChildNodes.OfType())
                sp.KeyFrames.Add(new SpellTemplate.KeyFrame { FrameMS = I(f, "ms"), Attack = f.HasAttribute("attack") ? new AttackProp { Attack = I(f, "attack") } : null,
                    Effect = f.HasAttribute("effect") ? new LaunchEffect { Name = S(f, "effect") } : null });
            return sp;
        }

        static SceneData LoadScene(XmlElement e)
        {
            var sd = new SceneData { ID = I(e, "id"), Name = S(e, "name"), FileName = S(e, "file"), BGM = S(e, "bgm"), Properties = new XmdsSceneProperties { SceneSmallMapName = S(e, "smallmap") },
                ZoneData = new ZoneInfo { XCount = I(e, "w", 100), YCount = I(e, "h", 100) } };
            foreach (XmlElement c in e.ChildNodes.OfType())
            {
                switch (c.Name)
                {
                    case "region":
                        var r = new RegionData { Name = S(c, "name"), X = F(c, "x"), Y = F(c, "y"), W = F(c, "w", 1), H = F(c, "h", 1) };
                        if (c.HasAttribute("force")) r.Abilities.Add(new PlayerStartAbilityData { START_Force = I(c, "force"), TestActorTemplateID = I(c, "actor") });
                        sd.Regions.Add(r); break;
                    case "point": sd.Points.Add(new PointData { Name = S(c, "name"), X = F(c, "x"), Y = F(c, "y"), NextName = S(c, "next") }); break;
                    case "unit": sd.Units.Add(new UnitData { Name = S(c, "name"), X = F(c, "x"), Y = F(c, "y"), UnitTemplateID = I(c, "template"), Level = I(c, "level", 1), Force = (byte)I(c, "force") }); break;
                    case "item": sd.Items.Add(new ItemData { Name = S(c, "name"), X = F(c, "x"), Y = F(c, "y"), ItemTemplateID = I(c, "template") }); break;
                    case "decoration":
                        var d = new DecorationData { Name = S(c, "name"), X = F(c, "x"), Y = F(c, "y"), W = F(c, "w", 1), H = F(c, "h", 1), ResourceID = S(c, "res") };
                        if (c.HasAttribute("next")) d.Abilities.Add(new XmdsCommon.EditorData.XmdsSceneTransportAbilityData { NextSceneID = I(c, "next") });
                        sd.Decorations.Add(d); break;
                }
            }
            return sd;
        }
    }

    static class XmlExt { public static IEnumerable<XmlElement> OfType(this XmlNodeList l) { foreach (XmlNode n in l) if (n is XmlElement e) yield return e; } }

    public class XmdsBattleClient : AbstractBattle
    {
        public XmdsBattleClientBot.XmdsBot.XmdsNetClient NetClient { get; private set; }
        public XmdsBattleClient(XmdsBattleClientBot.XmdsBot.XmdsNetClient net) : base(XmdsBattleManager.DataRoot) { NetClient = net; Layer.MoveByServer = true; }
        public override void SendAction(CommonAI.Zone.Action action) { NetClient.SendBattleMessage(action); }
        readonly Queue<CommonAI.Zone.Event> mReceived = new Queue<CommonAI.Zone.Event>();
        /// <summary>What the server sent waits for the next Update, which hands it to the layer before stepping it.</summary>
        public void OnReceived(CommonAI.Zone.Event e) { mReceived.Enqueue(e); }
        public override void Update() { while (mReceived.Count > 0 && Layer != null) Layer.ProcessEvent(mReceived.Dequeue()); base.Update(); }
    }

    public class HZBattleLocalPlay : BattleLocal
    {
        public HZBattleLocalPlay(EditorTemplates templates, SceneData data) : base(templates, data) { }
    }
}

namespace XmdsCommonServer.Plugin
{
    public class XmdsZoneServerFactory : XmdsCommon.ZoneClient.XmdsZoneFactory { }
}

namespace XmdsBattle
{
    public class BattleScene
    {
        public static class Type { public const int Dungeon = 2, Dungeon_Tower = 10; }
    }
}
