/*
 * Builds a flat copy of an AttackProp: scalar settings are copied field by field, and each nested
 * object is turned into its matching Clean wrapper, with nested attack props handled recursively
 * by this same constructor. Fields whose source is null keep their null default, and the buff is
 * reduced to its id.
 */
using CommonAI.Zone;

public class CleanAttackProp
{
	public int Attack = 0;
	public float CrushPercent = 0f;
	public string DamageActionName = null;
	public float HitMoveBodyAttackSize = 0f;
	public int HitMoveMType = 0;
	public bool IsDamageProtect = false;
	public int KnockOutTimeMS = 0;
	public bool MaskDamage = false;
	public bool MaskHitFly = false;
	public bool MaskKnockDown = false;
	public bool MaskMustCritical = false;
	public bool MaskMustHit = false;
	public int Weight = 0;
	public CleanLaunchEffect CrushEffect = null;
	public CleanLaunchEffect Effect = null;
	public CleanAttackProp FlyFallenDownAttack = null;
	public CleanAttackProp HitMoveBodyAttack = null;
	public CleanLaunchSpell Spell = null;
	/// <summary>
	/// -1 stands for no buff; it is replaced only when the source has a Buff.
	/// </summary>
	public int BuffId = -1;
	public CleanStartMove HitMove = null;

	public CleanAttackProp(AttackProp prop)
	{
		this.Attack = prop.Attack;
		this.CrushPercent = prop.CrushPercent;
		this.DamageActionName = prop.DamageActionName;
		this.HitMoveBodyAttackSize = prop.HitMoveBodyAttackSize;
		// The enum is stored as its integer value.
		this.HitMoveMType = (int)prop.HitMoveMType;
		this.IsDamageProtect = prop.IsDamageProtect;
		this.KnockOutTimeMS = prop.KnockOutTimeMS;
		this.MaskDamage = prop.MaskDamage;
		this.MaskHitFly = prop.MaskHitFly;
		this.MaskKnockDown = prop.MaskKnockDown;
		this.MaskMustCritical = prop.MaskMustCritical;
		this.MaskMustHit = prop.MaskMustHit;
		this.Weight = prop.Weight;

		if (prop.CrushEffect != null)
			this.CrushEffect = new CleanLaunchEffect(prop.CrushEffect);

		if (prop.Effect != null)
			this.Effect = new CleanLaunchEffect(prop.Effect);

		// The fallen-down follow-up attack here and the body attack below are converted by this
		// same constructor, with the same rules as this one.
		if (prop.FlyFallenDownAttack != null)
			this.FlyFallenDownAttack = new CleanAttackProp(prop.FlyFallenDownAttack);

		if (prop.HitMoveBodyAttack != null)
			this.HitMoveBodyAttack = new CleanAttackProp(prop.HitMoveBodyAttack);

		if (prop.Spell != null)
			this.Spell = new CleanLaunchSpell(prop.Spell);

		if (prop.HitMove != null)
			this.HitMove = new CleanStartMove(prop.HitMove);

		if (prop.Buff != null)
			this.BuffId = prop.Buff.BuffID;
	}
}
