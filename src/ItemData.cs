/*
 * Holds one item's display data, filled from a server Item message, a Lua table or another
 * ItemData. Item categories are stored as a bitmask: ToItemType turns the raw itemType into 1 <<
 * itemType. The TYPE_ constants are single bits that CheckType tests with bitwise AND. Each
 * UpdateData keeps the previous Num in LastNum.
 */
using UnityEngine;
using System.Collections.Generic;
using pomelo.item;
using pomelo.area;
using CommonLang;

public class ItemData
{
	/// <summary>
	/// All bits except the sign bit, so CheckType with it matches any positive type mask;
	/// IsContainAllItem tests for this exact value.
	/// </summary>
	public const int TYPE_ALL		= int.MaxValue;
	public const int TYPE_WEAPON 	= 		2;
	public const int TYPE_ARMOR		 	=	4;
	public const int TYPE_ORANAMENT		 =	8;
	public const int TYPE_CHARM		 =	16;
	public const int TYPE_BIJOU	=	32;
	public const int TYPE_MATERIAL		 =	64;
	public const int TYPE_CHEST	=	128;
	public const int TYPE_VIRTUAL		 =	256;
	public const int TYPE_POTION		 =	512;
	public const int TYPE_TASK	=	1024;
	public const int TYPE_PET  = 2048;
	public const int TYPE_BOOK=4096;
	public const int TYPE_VIP =8192;
	
	/// <summary>
	/// 2|4|8|16 = 30, the four equipment bits.
	/// </summary>
	public const int TYPE_EQUIP		=TYPE_WEAPON|TYPE_ARMOR|TYPE_ORANAMENT|TYPE_CHARM;
	
	public const int SUB_TYPE_WEAPON = 1;  //主武器
	public const int SUB_TYPE_WEAPON2=2;   //副武器
    public const int SUB_TYPE_HEAD=3;      //头盔
    public const int SUB_TYPE_CLOTHES = 4; //衣服
    public const int SUB_TYPE_LEG = 5;     //护腿
    public const int SUB_TYPE_LOIN = 6; //腰带
    public const int SUB_TYPE_GLOVE = 7; //护腕
    public const int SUB_TYPE_BOOTS=8; //鞋子
    public const int SUB_TYPE_medal=9; //奖章
    public const int SUB_TYPE_NECKLACE=10; //项链
    public const int SUB_TYPE_RING=11;  //戒指
	public const int SUB_TYPE_AMULET=12; //护身符
	public const int SUB_TYPE_RIDE=323;  // 坐骑

	public bool IsIdentify { get; set; }
	public string TemplateId { get; set; }
    public string Id { get; set; }
    public int Index { get; set; }
    public int Type { get; set; }
    public string IconId { get; set; }
    public int Quality { get; set; }
    public int Num { get; set; }
	public int LastNum { get; set; }
	public bool IsNew { get; set; }
	public int SecondType { get; set; }
	public int MaxNum { get; set; }
    public int StrengthenLv { get; set; }
	public int StarNum { get; set; }

    public string WillCoolDownTime { get; set; }

	/// <summary>
	/// Shallow MemberwiseClone; every field is a value type or an immutable string, so the copy can
	/// be changed on its own, as HZItemsContainer.SetSelectItem does when it lowers Num.
	/// </summary>
	public ItemData Copy()
	{
		return (ItemData)this.MemberwiseClone();
	}
	
	public static bool CheckIsEquip(int type)
	{
		return CheckType(TYPE_EQUIP, type);
	}

	public bool IsEquip
	{
		get
		{
			return CheckIsEquip(this.Type);
		}
	}

	public static bool IsContainAllItem(int type)
	{
		return type == ItemData.TYPE_ALL;
	}

    /// <summary>
    /// The server-message and Lua constructors mark the item identified and fill every field
    /// through UpdateData.
    /// </summary>
    public ItemData(int index, pomelo.item.Item it)
    {
        this.IsIdentify = true;
        UpdateData(index, it);
    }

    public ItemData(int index, LuaInterface.LuaTable it)
    {
        this.IsIdentify = true;
        UpdateData(index, it);
    }

    /// <summary>
    /// Leaves Id null, so the result counts as a template item; Create uses this constructor with
    /// no icon, quality 0 and count 1.
    /// </summary>
    public ItemData(string icon, int quality, int num)
    {
        this.IconId = icon;
        this.Quality = quality;
        this.Num = num;
        this.IsIdentify = true;
    }

    /// <summary>
    /// itemType 1 gives 2 (TYPE_WEAPON) and 3 gives 8 (TYPE_ORANAMENT); C# takes the shift count
    /// modulo 32.
    /// </summary>
    public static int ToItemType(int srcType)
    {
        return 1 << srcType;
    }

    /// <summary>
    /// True when the masks share any bit: CheckType(TYPE_EQUIP, 4) is true and
    /// CheckType(TYPE_EQUIP, 64) is false. A result with only the sign bit counts as false because
    /// of the &gt; 0 test.
    /// </summary>
    public static bool CheckType(int type, int checkType)
    {
        return (type & checkType) > 0;
    }

    public static ItemData Create()
    {
        return new ItemData(null, 0, 1);
    }

    /// <summary>
    /// Reads each key through the GameUtil helpers; Num is saved to LastNum before the new
    /// groupCount replaces it, and IsNew is reset to false.
    /// </summary>
    public void UpdateData(int index, LuaInterface.LuaTable luaItem)
    {
        Dictionary<string, System.Object> dict = GameUtil.LuaTableToDictionary(luaItem);
        this.Index = index;
        IconId = GameUtil.ObjectDict2ValueByKey<string>(dict, "icon");
        Type = ToItemType(GameUtil.ObjectDict2ValueByKey<int>(dict, "itemType"));
        SecondType = GameUtil.ObjectDict2ValueByKey<int>(dict, "itemSecondType");
        LastNum = Num;
        Num = GameUtil.ObjectDict2ValueByKey<int>(dict, "groupCount");
        TemplateId = GameUtil.ObjectDict2ValueByKey<string>(dict, "code");
        Id = GameUtil.ObjectDict2ValueByKey<string>(dict, "id");
        Quality = GameUtil.ObjectDict2ValueByKey<int>(dict, "qColor");
        IsNew = false;
        MaxNum = GameUtil.ObjectDict2ValueByKey<int>(dict, "maxGroupCount");
        StrengthenLv = GameUtil.ObjectDict2ValueByKey<int>(dict, "enLevel");
        StarNum = GameUtil.ObjectDict2ValueByKey<int>(dict, "star");
        WillCoolDownTime = GameUtil.ObjectDict2ValueByKey<string>(dict, "cdTime");
    }

    /// <summary>
    /// Same field mapping as the Lua overload, read straight from the message.
    /// </summary>
    public void UpdateData(int index, pomelo.item.Item it)
    {
        this.Index = index;
        IconId = it.icon;
        Type = ToItemType(it.itemType);
        SecondType = it.itemSecondType;
        LastNum = Num;
        Num = it.groupCount;
        TemplateId = it.code;
        Id = it.id;
        Quality = it.qColor;
        IsNew = false;
        MaxNum = it.maxGroupCount;
        StrengthenLv = it.enLevel;
        StarNum = it.star;
        WillCoolDownTime = it.cdTime;
    }

	
    /// <summary>
    /// Compares only the listed fields, ignoring LastNum, IsIdentify and WillCoolDownTime; a null
    /// argument throws NullReferenceException.
    /// </summary>
    public bool Equal(ItemData it)
    {
        return Index == it.Index && 
            IsNew == it.IsNew && 
                IconId == it.IconId && 
                Type == it.Type && 
                Num == it.Num && 
                TemplateId == it.TemplateId && 
                Id == it.Id && 
                Quality == it.Quality &&
				SecondType == it.SecondType &&
				MaxNum == it.MaxNum &&
				StrengthenLv == it.StrengthenLv &&
                StarNum == it.StarNum
            ;
    }

    /// <summary>
    /// Copies IsNew rather than resetting it as the other overloads do; IsIdentify is not copied,
    /// and LastNum again keeps the previous Num.
    /// </summary>
    public void UpdateData(ItemData it)
    {
        Index = it.Index;
        IsNew = it.IsNew;
        IconId = it.IconId;
        Type = it.Type;
        LastNum = Num;
        Num = it.Num;
        TemplateId = it.TemplateId;
        Id = it.Id;
        Quality = it.Quality;
		SecondType = it.SecondType;
		MaxNum = it.MaxNum;
		StrengthenLv = it.StrengthenLv;
        StarNum = it.StarNum;
        WillCoolDownTime = it.WillCoolDownTime;
    }

    /// <summary>
    /// True when the item has no instance Id, such as data built with the icon constructor or
    /// Create.
    /// </summary>
    public bool IsTemplateItem
    {
        get
        {
            return string.IsNullOrEmpty(Id);
        }
    }
}
