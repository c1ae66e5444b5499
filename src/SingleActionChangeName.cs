/*
 * Renames the owner from the "name" parameter in one step, failing without any change when the
 * name is null or empty. A SingleUnit owner also renames its info bar.
 */
using UnityEngine;

public class SingleActionChangeName : SingleAction
{
    public SingleActionChangeName():
		base()
	{
	}
    public override void OnEnter()
    {
        base.OnEnter();
        string name = this.mParams.GetStringParam("name");
        if (string.IsNullOrEmpty(name))
        {
            this.OnExit(false);
        }
        else
        {
            this.mParams.Owner.ChangeName(name);
            this.OnExit(true);
        }        
    }
}
