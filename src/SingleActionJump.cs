/*
 * Moves the owner vertically under constant gravity until it lands at height 0.
 */
using UnityEngine;

public class SingleActionJump : SingleAction
{
    private float mSpeed;
    private float mGravity = 9.8f;
    public SingleActionJump()
		: base()
	{
	}

    public override void OnEnter()
    {
        base.OnEnter();
        mSpeed = this.mParams.GetFloatParam("speed");
        if (float.IsNaN(mSpeed))
        {
            this.OnExit(false);
        }
        float gravity = this.mParams.GetFloatParam("gravity");
        if (!float.IsNaN(gravity))
        {
            mGravity = gravity;
        }
    }

    protected override void Execute(float delta)
    {
        base.Execute(delta);
        // Speed drops before the move: with speed 5, gravity 9.8 and delta 0.1, speed becomes 4.02
        // and height rises 0.402. Once speed turns negative, height falls.
        float gravity = delta * mGravity;
        mSpeed = mSpeed - gravity;
        float moveDistance = mSpeed * delta;
        this.mParams.Owner.Height = this.mParams.Owner.Height + moveDistance;
        // Clamping to exactly 0 keeps a large last step from leaving the owner below ground.
        if (this.mParams.Owner.Height <= 0)
        {
            this.mParams.Owner.Height = 0;
            this.OnExit(true);
        }
    }
}
