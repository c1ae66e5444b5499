/*
 * Describes one movement goal, where Type holds one of the three constants below and comes with
 * target object and template ids and an untyped extra parameter.
 */
using System;
using XmdsCommon;

public class MoveData {

    public const int MOVE_TYPE_NPCTALK = 1;
    public const int MOVE_TYPE_PICKITEM = 2;
    public const int MOVE_TYPE_ATTACK_MONSTER = 3;

    public int Type {
        get;
        set;
    }
    public UInt32 ObjId {
        get;
        set;
    }
    public int TmpId {
        get;
        set;
    }
    public object param;
}
