/*
 * Copies the numeric motion settings of a StartMove into an object of plain public fields, which
 * is how CleanAttackProp stores its hit move.
 */
using CommonAI.Zone;

public class CleanStartMove
{
	public float SpeedSEC = 0f;
	public float SpeedAdd = 0f;
	public float SpeedAcc = 0f;
	public float ZSpeedSEC = 0f;
	public float ZLimit = 0f;
	public int KeepTimeMS = 0;
	public float ArgsFactor = 0;
	public float Direction = 0f;
	public float RotateSpeedSEC = 0f;

	public CleanStartMove(StartMove m)
	{
		this.SpeedSEC = m.SpeedSEC;
		this.SpeedAdd = m.SpeedAdd;
		this.SpeedAcc = m.SpeedAcc;
		this.ZSpeedSEC = m.ZSpeedSEC;
		this.ZLimit = m.ZLimit;
		this.KeepTimeMS = m.KeepTimeMS;
		this.ArgsFactor = m.ArgsFactor;
		this.Direction = m.Direction;
		this.RotateSpeedSEC = m.RotateSpeedSEC;
	}
}
