/*
 * Routes a sound name to the assigned handler, else to GameGlobeObj's PlaySound, unless Ignore is
 * set.
 */
using UnityEngine;

public class AniEvent : MonoBehaviour
{	
	public delegate void DoEvent(string sound);
	public DoEvent DoMethod = null;
	
	/// <summary>
	/// Starts true, so PlaySound does nothing until this is cleared.
	/// </summary>
	public bool Ignore = true;
	
	public void PlaySound(string s) {
		if(Ignore)
			return;
		if(DoMethod != null)
		{
			DoMethod(s);
			return;
		}
		GameObject dosound = GameObject.Find("GameGlobeObj");
		if(dosound)
			dosound.SendMessage("PlaySound",s);
	}
}
