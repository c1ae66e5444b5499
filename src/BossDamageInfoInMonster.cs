/*
 * Groups per-player damage entries with one player's own damage and rank.
 */
using System.Collections.Generic;

public class BossDamageInfoInMonster
{

    public List<PlayerDamageInfoInMonster> InfoList;

    public int PlayerDamage;
    public int PlayerRank;
}
