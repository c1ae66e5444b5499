/*
 * Shows or hides the owner's info bar in one step: an int "force" parameter shows it with that
 * force, and its absence hides it. Only a SingleUnit owner succeeds.
 */
using UnityEngine;

public class SingleActionInfoBar : SingleAction
{
    public SingleActionInfoBar()
		: base()
	{
    }

    public override void OnEnter()
    {
        base.OnEnter();
        int force = 0;
        bool ret = false;
        SingleUnit su = this.mParams.Owner as SingleUnit;
        if (su != null)
        {
            ret = true;
            if (this.mParams.TryGetIntParam("force", out force))
            {
                su.AddInfoBar(force);
            }
            else
            {
                su.RemoveInfoBar();
            }
        }
        this.OnExit(ret);
    }
}
