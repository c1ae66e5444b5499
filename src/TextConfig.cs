using System;
using System.Globalization;
using System.Text;
using System.Collections.Generic;
using UnityEngine;
using CommonLang;
using CommonLang.IO;
using CommonLang.XCSV;

/// <summary>
/// Every table is loaded at construction. A Type's ordinal is the index of its file in FILEPATH.
/// </summary>
public class TextConfig
{
    ///配置表类型  类型(文件名对应)
    
    public enum Type
    {
        /// <summary>
        /// 测试
        /// </summary>
        TEST,
        /// <summary>
        /// 场景点击错误提示 （场景点击后点击错误提示）
        /// </summary>
        SCENEEVENT,
        /// <summary>
        /// 登陆 （登陆，注册验证信心）
        /// </summary>
        LOGIN,
        /// <summary>
        /// 公共常量表 
        /// </summary>
        PUBLICCFG,
        /// <summary>
        /// 任务
        /// </summary>
        QUEST,
        /// <summary>
        /// 离线升级
        /// </summary>
        OFFLINEUP,
        /// <summary>
        /// 技能
        /// </summary>
        SKILL,
        /// <summary>
        /// 道具(物品)
        /// </summary>
        ITEM,
        /// <summary>
        /// 额外伴侣
        /// </summary>
        VALKYRIE,
        INTERACTIVE,
        /// <summary>
        /// 蛋表
        /// </summary>
        CARD,
        /// <summary>
        /// 聊天
        /// </summary>
        CHAT,
        /// <summary>
        /// 签到
        /// </summary>
        SIGN,
        /// <summary>
        /// 邀请
        /// </summary>
        INVITATION,
        /// <summary>
        /// 升华
        /// </summary>
        DEMUTATION,
        /// <summary>
        /// 好友
        /// </summary>
        FRIEND,
        /// <summary>
        /// 套装
        /// </summary>
        SUIT,
        /// <summary>
        /// 勋章
        /// </summary>
        MEDAL,
        /// <summary>
        /// 属性
        /// </summary>
        ATTRIBUTE,
        /// <summary>
        /// 装备属性映射
        /// </summary>
        EQUIPATTRIBUTEMAP,
        /// <summary>
        /// 技能数据
        /// </summary>
        SKILLDATA,
        /// <summary>
        /// 翅膀
        /// </summary>
        MOUNT,
        /// <summary>
        /// 邮件
        /// </summary>
        MAIL,
        /// <summary>
        /// 团队
        /// </summary>
        TEAM,
        /// <summary>
        /// 魔戒
        /// </summary>
        MAGICRING,
        /// <summary>
        /// 称号
        /// </summary>
        TITLE,
        /// <summary>
        /// 成就
        /// </summary>
        ACHIEVEMENT,
        /// <summary>
        /// 称号属性
        /// </summary>
        TITLE_ATTRIBUTE,
        /// <summary>
        /// 高级强化
        /// </summary>
        UPSTAIRS,
        /// <summary>
        /// 变身
        /// </summary>
        CHANGE,

        /// <summary>
        /// 副本
        /// </summary>
        FUBEN,

        /// <summary>
        /// 决斗场
        /// </summary>
        PK,

        /// <summary>
        /// 地图
        /// </summary>
        MAP,

        /// <summary>
        /// 宠物
        /// </summary>
        PET,

        /// <summary>
        /// 符咒
        /// </summary>
        TALISMAN,

        /// <summary>
        /// 音乐
        /// </summary>
        SOUND,

        /// <summary>
        /// 单人
        /// </summary>
        SOLO,

        /// <summary>
        /// 系统
        /// </summary>
        VIP,

        /// <summary>
        /// 竞技
        /// </summary>
        VS,

        /// <summary>
        /// 交易
        /// </summary>
        TRANSACTION,

        //战场
        SOS,

        /// <summary>
        /// 商店
        /// </summary>
        SHOP,

        /// <summary>
        ///排行榜
        /// </summary>
        LEADERBOARD,
        RECHARGE,

        /// <summary>
        /// 活动
        /// </summary>
        ACTIVITY,

        /// <summary>
        /// 工会
        /// </summary>
        GUILD,

        /// <summary>
        /// 联盟
        /// </summary>
        ALLY,

        /// <summary>
        /// 引导
        /// </summary>
        GUIDE,

        /// <summary>
        /// 跨服
        /// </summary>
        CROSS_SERVER,

        /// <summary>
        /// 战上BOSS之家
        /// </summary>
        BOSSHOME,

        /// <summary>
        /// 决斗奖励
        /// </summary>
        REWARDPK,
        /// <summary>
        /// 日常  集伴,运镖，守卫
        /// </summary>
        DAILY_THING,

        /// <summary>
        /// LIMIT is a table of its own (ordinal 52, limit.csv), not a count of members.
        /// </summary>
        LIMIT
    }

    /// <summary>
    /// Rows where the parser leaves Key or Value null are dropped in Init.
    /// </summary>
    internal class TextConfigLine
    {
        public string Key;
        public string Value;
    }

    /// <summary>
    /// This list must follow the Type order one for one, because (int)type indexes it. Both hold 53
    /// entries, from TEST at textconfig.csv to LIMIT at limit.csv.
    /// </summary>
    private string[] FILEPATH ={
        "/ui_edit/config/textconfig.csv",
	        "/ui_edit/config/SceneEvent.csv",
	        "/ui_edit/config/login.csv",
	         "/ui_edit/config/publiccfg.csv",
            "/ui_edit/config/quest.csv",
             "/ui_edit/config/offlinelvup.csv",
              "/ui_edit/config/skill.csv",
               "/ui_edit/config/item.csv",
               "/ui_edit/config/valkyrie.csv",
            "/ui_edit/config/interactive.csv",
            "/ui_edit/config/card.csv",
            "/ui_edit/config/chat.csv",
            "/ui_edit/config/sign.csv",
            "/ui_edit/config/invitation.csv",
            "/ui_edit/config/Demutation.csv",
            "/ui_edit/config/firend.csv",
            "/ui_edit/config/suit.csv",
            "/ui_edit/config/medal.csv",
            "/ui_edit/config/attribute.csv",
            "/ui_edit/config/equipAttributeMap.csv",
            "/ui_edit/config/SkillData.csv",
            "/ui_edit/config/mount.csv",
            "/ui_edit/config/mail.csv",
            "/ui_edit/config/team.csv",
            "/ui_edit/config/magicring.csv",
            "/ui_edit/config/title.csv",
            "/ui_edit/config/achievement.csv",
            "/ui_edit/config/titleAttribute.csv",
            "/ui_edit/config/UpStairs.csv",
            "/ui_edit/config/change.csv",
            "/ui_edit/config/dungeon.csv",
            "/ui_edit/config/pk.csv",
            "/ui_edit/config/map.csv",
            "/ui_edit/config/pet.csv",
            "/ui_edit/config/talisman.csv",
            "/ui_edit/config/sound.csv",
            "/ui_edit/config/solo.csv",
            "/ui_edit/config/vip.csv",
            "/ui_edit/config/vs.csv",
            "/ui_edit/config/transaction.csv",
            "/ui_edit/config/SOS.csv",
            "/ui_edit/config/shop.csv",
            "/ui_edit/config/leaderBoard.csv",
            "/ui_edit/config/recharge.csv",
            "/ui_edit/config/activity.csv",
            "/ui_edit/config/guild.csv",
            "/ui_edit/config/ally.csv",
            "/ui_edit/config/guide.csv",
            "/ui_edit/config/crossServer.csv",
            "/ui_edit/config/bosshome.csv",
            "/ui_edit/config/rewardPK.csv",
            "/ui_edit/config/dailyThing.csv",
            "/ui_edit/config/limit.csv"
    };

    /// <summary>
    /// The outer key is the file path, not the Type, and only files that loaded get an entry.
    /// </summary>
    private Dictionary<string, Dictionary<string, string>> mTextMap = new Dictionary<string, Dictionary<string, string>>();
    /// <summary>
    /// These two caches are keyed "TYPE/key" and also keep null results, so a missing key is
    /// searched only once.
    /// </summary>
    private Dictionary<string, string> mJsonMap = new Dictionary<string, string>();
    private Dictionary<string, string> mFullTxtMap = new Dictionary<string, string>();

    public TextConfig()
    {
        Init();
    }

    private void Init()
    {
        StringBuilder sb = new StringBuilder();
        string path = string.Empty;
        for (int i = 0; i < FILEPATH.Length; ++i)
        {
            // An exception ends only the current file; the files after it still load. path still
            // names the file that failed.
            try
            {
                sb.Length = 0;
                sb.Append(FILEPATH[i]);
                path = sb.ToString();
                string txtAsset = Resource.LoadAllText(path);
                if (txtAsset != null)
                {
                    Dictionary<string, string> map = new Dictionary<string, string>();
                    // The map is registered before parsing, so a file that throws partway keeps
                    // the rows it already added.
                    mTextMap.Add(FILEPATH[i], map);
                    List<TextConfigLine> rows = CsvParser.LoadCSVObjectList<TextConfigLine>(txtAsset, 0, 0, ',', ',');
                    foreach (TextConfigLine row in rows)
                    {
                        // Dictionary.Add throws on a duplicate key, and that exception aborts the
                        // rest of this file.
                        if (row.Key != null && row.Value != null)
                            map.Add(row.Key, row.Value);
                    }
                }
                else
                    Debugger.Log("TextConfiguration load Error :URL" + sb.ToString());
            }
            catch (Exception e)
            {
                Debugger.LogError("TextConfig init Error:" + path + ", " + e.ToString());
            }
        }
    }

    public int GetIntByKey(Type type, string key)
    {
        string tmp = GetTextByKey(type, key);
        int ret = -1;
        // TryParse sets ret to 0 when it fails, so a missing or non-numeric value returns 0.
        // NumberStyles.Number accepts a sign and group separators: "1,000" gives 1000, while
        // "12.5" fails.
        int.TryParse(tmp, NumberStyles.Number, CultureInfo.InvariantCulture, out ret);
        return ret;
    }


    public string GetTextByKey(Type type, string key)
    {
        string result = null;
        Dictionary<string, string> tmp = null;
        // The result is null when the table did not load or the key is absent. A type beyond
        // FILEPATH throws IndexOutOfRangeException.
        if (mTextMap.TryGetValue(FILEPATH[(int)type], out tmp))
        {
            if (tmp != null)
            {
                tmp.TryGetValue(key, out result);
            }
        }
        return result;

    }

    /// <summary>
    /// 尝试去配置表查询指定key的值
    /// </summary>
    /// <param name="type"></param>
    /// <param name="key"></param>
    /// <returns></returns>
    public string GetFullTextByKey(Type type, string key)
    {
        string value;
        // This method rereads the raw file, prefixed with the UI resource path, rather than using
        // mTextMap.
        string combineKey = type.ToString() + "/" + key;
        if (!mFullTxtMap.TryGetValue(combineKey, out value)) //没有搜索过
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                sb.Length = 0;
                sb.Append(Assets.Scripts.Setting.ProjectSetting.GetUIResPath());
                sb.Append(FILEPATH[(int)type]);
                string csvFileContent = Resource.LoadAllText(sb.ToString());//这东西是整个csv文件的内容
                // A file whose line endings differ from Environment.NewLine stays one long line,
                // and only its start can match.
                var lines = csvFileContent.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                // There is no break, so the last matching line with a quoted field wins.
                foreach (string line in lines)
                {
                    // The key must be followed by a comma, so key "abc" does not match a line
                    // that starts with "abcd".
                    if (line.StartsWith(key + ","))//是一行数据
                    {
                        int firstIndex = line.IndexOf(',');
                        int lastIndex = line.LastIndexOf(',');
                        // The text between the first and last comma is taken. For example,
                        // k,"hello, world",x gives "hello, world". A line with one comma gives
                        // length -1 and throws, which the catch below logs.
                        var content = line.Substring(firstIndex + 1, lastIndex - firstIndex - 1);
                        // Unquoted content leaves value as it was, which is null if nothing
                        // matched before.
                        if (content.StartsWith("\"") && content.EndsWith("\""))
                        {
                            value = content.Substring(1, content.Length - 2);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Debugger.LogError("TextConfig init Error::" + e.ToString());
            }
            // The null result is cached too, so a later call returns null without reading the
            // file.
            mFullTxtMap.Add(combineKey, value);
        }
        return value;
    }

    /// <summary>
    /// 从配置表获取指定key对应的json字符串，解析交给上层代码
    /// </summary>
    /// <param name="type"></param>
    /// <param name="key"></param>
    /// <returns></returns>
    public string GetJsonTxtByKey(Type type, string key)
    {
        string jsonContent = null;
        string combineKey = type.ToString() + "/" + key;
        if (!mJsonMap.TryGetValue(combineKey, out jsonContent)) //没有搜索过
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                sb.Length = 0;
                sb.Append(Assets.Scripts.Setting.ProjectSetting.GetUIResPath());
                sb.Append(FILEPATH[(int)type]);
                string csvFileContent = Resource.LoadAllText(sb.ToString());//这东西是整个csv文件的内容
                var lines = csvFileContent.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string line in lines)
                {
                    if (line.StartsWith(key + ","))//是一行数据
                    {
                        // The span runs from the first '{' to the last '}' on the line. For
                        // example, cfg,{"a":1},x gives {"a":1}. With no '{' the index is -1,
                        // Substring throws, and null is cached.
                        int firstIndex = line.IndexOf('{');//找到文件中存储的json的开始
                        int lastIndex = line.LastIndexOf('}');
                        jsonContent = line.Substring(firstIndex, lastIndex - firstIndex + 1);
                        // The first matching line wins.
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                Debugger.LogError("TextConfig init Error::" + e.ToString());
            }
            mJsonMap.Add(combineKey, jsonContent);
        }
        return jsonContent;
    }
}
