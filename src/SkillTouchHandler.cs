/*
 * Handles touch input while the actor aims a skill. It registers with the finger controller to
 * claim a finger pressed during PreLaunchSkillState, and it listens for skill-button releases to
 * end the aim. A release either cancels back to ManualState or launches the skill with the stored
 * skill and target. Destroy must be called to undo both registrations made in the constructor.
 */
using UnityEngine;

public class SkillTouchHandler : FingerHandlerInterface
{
    public bool mSceneTouch;

    private ComAIActor actor;

    /// <summary>
    /// -1 means no finger is claimed, and only one finger is tracked at a time.
    /// </summary>
    private int fingerIndex = -1;

    public SkillTouchHandler(ComAIActor a)
    {
        this.actor = a;
        GameGlobal.Instance.FGCtrl.AddFingerHandler(this, 40);
        // Any release of a skill button ends the aiming, also one no finger of FGCtrl pressed (a key, a script).
        HudManagerU.Instance.SkillBar.OnSkillBtnUp += this.OnSkillKeyUp;
    }

    public event OnMapTouchHandler OnMapTouch;

    public bool OnFingerDown(int fingerIndex, Vector2 fingerPos)
    {
        ComAIActor.PreLaunchSkillState preLaunchSkillState = this.actor.CurActorState as ComAIActor.PreLaunchSkillState;
        // Claims the finger only while aiming and when none is held. Returning true consumes the
        // touch.
        if (-1 == this.fingerIndex && preLaunchSkillState != null)
        {
            this.fingerIndex = fingerIndex;
            return true;
        }
        return false;
    }

    public bool OnDragMove(int fingerIndex, Vector2 fingerPos, Vector2 delta)
    {
        // Drag and release are consumed only when mSceneTouch is set and the finger is the claimed
        // one.
        if (this.mSceneTouch)
        {
            if (this.fingerIndex != fingerIndex)
            {
                return false;
            }
            return true;
        }
        return false;
    }

    public bool OnFingerUp(int fingerIndex, Vector2 fingerPos, float timeHeldDown)
    {
        if (this.mSceneTouch)
        {
            if (this.fingerIndex != fingerIndex)
            {
                return false;
            }
            this.mSceneTouch = false;
            this.fingerIndex = -1;
            return true;
        }
        return false;
    }

    private void OnSkillKeyUp(int index, bool isDragEvent, Vector2 fingerPos)
    {
        ComAIActor.PreLaunchSkillState preLaunchSkillState = this.actor.CurActorState as ComAIActor.PreLaunchSkillState;
        if (preLaunchSkillState != null)
        {
            // A drag release hides the cancel button and cancels. A release over the cancel area
            // also cancels. Any other release launches the skill.
            if (isDragEvent)
            {
                HudManagerU.Instance.SkillBar.cancelSkillBtn.gameObject.SetActive(false);
                this.actor.ChangeActorState(new ComAIActor.ManualState(this.actor));
            }
            else if (HudManagerU.Instance.SkillBar.IsInCancelBtnArea(fingerPos))
            {
                this.actor.ChangeActorState(new ComAIActor.ManualState(this.actor));
            }
            else
            {
                this.actor.ChangeActorState(new ComAIActor.LaunchSkillState(this.actor, preLaunchSkillState.mSkillID, preLaunchSkillState.mTargetID));
            }
        }
    }

    public void Destroy()
    {
        GameGlobal.Instance.FGCtrl.RemoveFingerHandler(this);
        HudManagerU.Instance.SkillBar.OnSkillBtnUp -= this.OnSkillKeyUp;
    }

    public delegate void OnMapTouchHandler(Vector3 pos);
}
