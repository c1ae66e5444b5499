/*
 * Picks an animation clip name for a character state. Each `Action` value maps to a string array
 * of candidate clip names and, optionally, a float array of weights. `Awake` replaces every null
 * or empty name array with a single default name. `GetAnime` dispatches on the action and calls
 * `Roll`, which draws one name by weight, or uniformly when no weights are set. `NSHOW` returns a
 * fixed name, and any action without a branch falls back to the first `FIdle` name.
 */
using UnityEngine;

public class AnimationAction : MonoBehaviour
{
    /// <summary>
    /// Values start at 0 and rise by one. `MAX_COUNT` sits between the combat/normal states and the
    /// avatar, ride and gather states. `GetAnime` has no branch for `MAX_COUNT` or `WIN1`, so both
    /// return `FIdle[0]`.
    /// </summary>
    public enum Action : int
    {
        NMOVE = 0,      // “普通移动”
        FMOVE,           // “战斗移动”
        FIDLE,            // “战斗待机”
        NIDLE,            // “普通待机”
        STUN,              // “眩晕”
        FBIRTH,            // “战斗出场”
        NBIRTH,           // “普通出场”
        FHURT,              // “受击”
        DEAD,                // “死亡”
        DOWN,              // “倒地”
        FFLY,                  // “飞行”
        SITUP,                 // “坐起”
        MAX_COUNT,//模型数据
        AVATAR_BEGIN,
        AVATAR_END,
        LEISURE,
        INTERACTIVE,
        SPECIAL1,
        SPECIAL2,
        RIDE1,
        RIDE2,
        STANDPICK,
        SQUATPICK1,
        SQUATPICK2,
        SQUATPICK3,
        NSHOW,
        WIN1,
    }

    /*
    普通移动、战斗移动、战斗待机、普通待机、眩晕、战斗出场、普通出场、受击、死亡、倒地、飞行、坐起
    */
    public string[] NMove;
    /// <summary>
    /// Each name array lists the candidate clips for one action, and `GetAnime` returns one of them
    /// per call. Clearing an array in the inspector is harmless, because `Awake` refills it with a
    /// default.
    /// </summary>
    public string[] FMove;
    public string[] FIdle;
    public string[] NIdle;
    public string[] Stun;
    public string[] FBirth;
    public string[] NBirth;
    public string[] FHurt;
    public string[] Dead;
    public string[] Down;
    public string[] FFly;
    public string[] Situp;

    //以下为时装

    /*
    开始时装动作，时装动作，结束时装动作
    */
    public string[] AvatarBegin;
    public string[] AvatarEnd;
	 /*
	 闲置2
	 */
	 public string[] Leisure;
    /*
    招招手，蹦一蹦
    */
    public string[] Interactive;
    /*
    跳一跳,打招呼,闲置1
    */
    public string[] Special1;
    public string[] Special2;

    //坐骑动作
    public string[] Ride1;
    public string[] Ride2;

    //采集挖矿动作
    public string[] StandPick;
    public string[] SquatPick1;
    public string[] SquatPick2;
    public string[] SquatPick3;

    //动作概率

    public float[] NMoveRate;
    /// <summary>
    /// Entry i of a weight array weights entry i of the matching name array, paired as in
    /// `GetAnime`: `SquatPickRate1` goes with `SquatPick1`, and so on. A null or empty weight array
    /// means a uniform pick. `Awake` never fills these arrays.
    /// </summary>
    public float[] FMoveRate;
    public float[] FIdleRate;
    public float[] NIdleRate;
    public float[] StunRate;
    public float[] FBirthRate;
    public float[] NBirthRate;
    public float[] FHurtRate;
    public float[] DeadRate;
    public float[] DownRate;
    public float[] FFlyRate;
    public float[] SitupRate;
    public float[] AvatarBeginRate;
    public float[] AvatarEndRate;
    public float[] LeisureRate;
    public float[] InteractiveRate;
    public float[] Special1Rate;
    public float[] Special2Rate;

    public float[] Ride1Rate;
    public float[] Ride2Rate;

    public float[] StandPickRate;
    public float[] SquatPickRate1;
    public float[] SquatPickRate2;
    public float[] SquatPickRate3;

    public Texture LightFlowMask;

    public Color LightFlowColor = Color.yellow;

    /// <summary>
    /// The names must be filled before the first `GetAnime` call, because `Roll` indexes the name
    /// array and would fail on an empty one. Several actions share a default: `Stun`, `FBirth` and
    /// `AvatarEnd` fall back to "f_idle", and `NBirth` to "n_idle".
    /// </summary>
    private void Awake()
    {
        if (NMove == null || NMove.Length == 0)
        {
            NMove = new string[] { "n_run" };
        }
        if (FMove == null || FMove.Length == 0)
        {
            FMove = new string[] { "f_run" };
        }
        if (FIdle == null || FIdle.Length == 0)
        {
            FIdle = new string[] { "f_idle" };
        }
        if (NIdle == null || NIdle.Length == 0)
        {
            NIdle = new string[] { "n_idle" };
        }

        if (Stun == null || Stun.Length == 0)
        {
            Stun = new string[] { "f_idle" };
        }

        if (FBirth == null || FBirth.Length == 0)
        {
            FBirth = new string[] { "f_idle" };
        }

        if (NBirth == null || NBirth.Length == 0)
        {
            NBirth = new string[] { "n_idle" };
        }

        if (FHurt == null || FHurt.Length == 0)
        {
            FHurt = new string[] { "f_hurt" };
        }

        if (Dead == null || Dead.Length == 0)
        {
            Dead = new string[] { "f_dead" };
        }

        if (Down == null || Down.Length == 0)
        {
            Down = new string[] { "f_down" };
        }

        if (FFly == null || FFly.Length == 0)
        {
            FFly = new string[] { "f_fly" };
        }

        if (Situp == null || Situp.Length == 0)
        {
            Situp = new string[] { "f_situp" };
        }

        if (AvatarBegin == null || AvatarBegin.Length == 0)
        {
            AvatarBegin = new string[] { "f_born" };
        }

        if (AvatarEnd == null || AvatarEnd.Length == 0)
        {
            AvatarEnd = new string[] { "f_idle" };
        }

        if (Leisure == null || Leisure.Length == 0)
        {
            Leisure = new string[] { "n_wait2" };
        }

        if (Interactive == null || Interactive.Length == 0)
        {
            Interactive = new string[] { "n_wait1" };
        }

        if (Special1 == null || Special1.Length == 0)
        {
            Special1 = new string[] { "n_action1" };
        }

        if (Special2 == null || Special2.Length == 0)
        {
            Special2 = new string[] { "n_action2" };
        }

        if (Ride1 == null || Ride1.Length == 0)
        {
            Ride1 = new string[] { "ride_n_idle" };
        }

        if (Ride2 == null || Ride2.Length == 0)
        {
            Ride2 = new string[] { "ride_n_run" };
        }

        if (StandPick == null || StandPick.Length == 0)
        {
            StandPick = new string[] { "n_gather" };
        }

        if (SquatPick1 == null || SquatPick1.Length == 0)
        {
            SquatPick1 = new string[] { "n_squat1" };
        }

        if (SquatPick2 == null || SquatPick2.Length == 0)
        {
            SquatPick2 = new string[] { "n_squat2" };
        }

        if (SquatPick3 == null || SquatPick3.Length == 0)
        {
            SquatPick3 = new string[] { "n_squat3" };
        }
    }

    // Update is called once per frame
    private void Update()
    {
    }

    /// <summary>
    /// Only indices that have both a name and a weight count toward the total. The roll is taken in
    /// [0, total], and weights are subtracted in order until the remainder is 0 or less. With
    /// weights {1, 3}, a roll of 2.5 lands on index 1 and 0.6 on index 0. A roll of exactly 0
    /// returns the last name.
    /// </summary>
    private string Roll(string[] anime, float[] rate)
    {
        // The integer overload of `Random.Range` excludes its upper bound, so the index is always
        // between 0 and Length - 1.
        if (rate == null || rate.Length == 0)
        {
            int index = UnityEngine.Random.Range(0, anime.Length);
            return anime[index];
        }
        // Weights beyond the end of the name array are ignored. Names beyond the end of the weight
        // array add nothing to the total.
        float totalRate = 0;
        for (int i = 0; i < anime.Length; ++i)
        {
            if (i < rate.Length)
                totalRate += rate[i];
        }
        // The float overload of `Random.Range` can return either endpoint, so a roll equal to
        // `totalRate` is possible and lands on the last weighted index. When all weights are zero,
        // the total is 0, the loop is skipped, and the last name is returned.
        float roll = UnityEngine.Random.Range(0, totalRate);
        int nIndex = 0;
        while (roll > 0 && nIndex < rate.Length && nIndex < anime.Length)
        {
            roll -= rate[nIndex];
            if (roll <= 0)
            {
                return anime[nIndex];
            }
            ++nIndex;
        }
        // This is reached when the roll was 0, or when float rounding leaves a tiny positive
        // remainder after all weights. It returns the last name even when that name has no weight:
        // with names {a, b, c} and weights {1, 1}, a roll of 0 returns c.
        return anime[anime.Length - 1];
    }

    //roll动作
    public string GetAnime(Action action)
    {
        // The checks run in enum order. Each weighted action passes its own name and weight arrays
        // to `Roll`, so an array left null by `Awake` would only matter for the weights, never for
        // the names.
        if (action == Action.NMOVE)
        {
            return Roll(NMove, NMoveRate);
        }
        if (action == Action.FMOVE)
        {
            return Roll(FMove, FMoveRate);
        }
        if (action == Action.FIDLE)
        {
            return Roll(FIdle, FIdleRate);
        }
        if (action == Action.NIDLE)
        {
            return Roll(NIdle, NIdleRate);
        }
        if (action == Action.STUN)
        {
            return Roll(Stun, StunRate);
        }
        if (action == Action.FBIRTH)
        {
            return Roll(FBirth, FBirthRate);
        }
        if (action == Action.NBIRTH)
        {
            return Roll(NBirth, NBirthRate);
        }
        if (action == Action.FHURT)
        {
            return Roll(FHurt, FHurtRate);
        }
        if (action == Action.DEAD)
        {
            return Roll(Dead, DeadRate);
        }
        if (action == Action.DOWN)
        {
            return Roll(Down, DownRate);
        }
        if (action == Action.FFLY)
        {
            return Roll(FFly, FFlyRate);
        }
        if (action == Action.SITUP)
        {
            return Roll(Situp, SitupRate);
        }
        if (action == Action.AVATAR_BEGIN)
        {
            return Roll(AvatarBegin, AvatarBeginRate);
        }
        if (action == Action.AVATAR_END)
        {
            return Roll(AvatarEnd, AvatarEndRate);
        }
        if (action == Action.LEISURE)
        {
            return Roll(Leisure, LeisureRate);
        }
        if (action == Action.INTERACTIVE)
        {
            return Roll(Interactive, InteractiveRate);
        }
        if (action == Action.SPECIAL1)
        {
            return Roll(Special1, Special1Rate);
        }
        if (action == Action.SPECIAL2)
        {
            return Roll(Special2, Special2Rate);
        }
        if (action == Action.RIDE1)
        {
            return Roll(Ride1, Ride1Rate);
        }
        if (action == Action.RIDE2)
        {
            return Roll(Ride2, Ride2Rate);
        }
        if (action == Action.STANDPICK)
        {
            return Roll(StandPick, StandPickRate);
        }
        if (action == Action.SQUATPICK1)
        {
            return Roll(SquatPick1, SquatPickRate1);
        }
        if (action == Action.SQUATPICK2)
        {
            return Roll(SquatPick2, SquatPickRate2);
        }
        if (action == Action.SQUATPICK3)
        {
            return Roll(SquatPick3, SquatPickRate3);
        }
        // `NSHOW` has no array or weight field and always yields this one name.
        if (action == Action.NSHOW)
        {
            return "n_show";
        }
        // This covers `MAX_COUNT`, `WIN1` and any integer cast to `Action` that has no branch
        // above.
        return FIdle[0];
    }
}
