/*
 * Shows the "message" parameter as a chat bubble above the owner and completes within OnEnter. It
 * succeeds only for a SingleUnit owner with a non-empty message.
 */
using UnityEngine;

public class SingleActionBubbleMessage : SingleAction
{
    public SingleActionBubbleMessage ():
		base()
	{
	}
    public override void OnEnter()
    {
        base.OnEnter();
        string msg = this.mParams.GetStringParam("message");
        float offsetX = this.mParams.GetFloatParam("offsetX");
        // A missing offsetX comes back as NaN and falls back to 0.
        if (float.IsNaN(offsetX))
        {
            offsetX = 0;
        }
        SingleUnit su = this.mParams.Owner as SingleUnit;
        bool ret = false;
        if (su != null && !string.IsNullOrEmpty(msg))
        {
            ret = true;
            su.AddBubbleMessage(msg, new Vector3(offsetX, 0, 0));
        }
        this.OnExit(ret);
    }
}
