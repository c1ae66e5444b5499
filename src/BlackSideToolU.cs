/*
 * Slides the Top and Bottom panels into place when the object starts, and forwards a button click
 * to whatever ClickAction holds. StartMoveEffect sets each panel's uTweenPosition to run from one
 * rect height outside its resting position back to that position, then enables the tween.
 */
using UnityEngine;
using System;

public class BlackSideToolU : MonoBehaviour
{

    /** el. public **/
    public Transform Bottom;
    public Transform Top;

    /** pro. public **/
    public Action ClickAction
    {
        get;
        set;
    }

    /** f. unity **/
    // Use this for initialization
    void Start()
    {
        StartMoveEffect();
    }

    // Update is called once per frame
    void Update()
    {

    }

    /** f. public **/
    public void OnButtonClick()
    {
        // With no handler assigned, the click does nothing.
        if (ClickAction != null)
        {
            ClickAction();
        }
    }

    //开始移动效果
    private void StartMoveEffect()
    {
        // Example: Top resting at y = 300 with a rect height of 80 tweens from 380 down to 300,
        // while Bottom moves up from one height below its resting position.
        UnityEngine.Vector3 temp = Top.localPosition;
        UnityEngine.Vector3 temp2 = Top.localPosition;
        temp.y = temp.y + Top.GetComponent<RectTransform>().rect.height;
        uTools.uTweenPosition tp = Top.GetComponent<uTools.uTweenPosition>();
        tp.from = temp;
        tp.to = temp2;
        tp.enabled = true;

        temp = Bottom.localPosition;
        temp2 = Bottom.localPosition;
        temp.y = temp.y - Bottom.GetComponent<RectTransform>().rect.height;
        uTools.uTweenPosition bp = Bottom.GetComponent<uTools.uTweenPosition>();
        bp.from = temp;
        bp.to = temp2;
        bp.enabled = true;
    }
}
