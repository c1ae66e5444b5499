/*
 * Shows a dialog whose text counts down the remaining seconds, and fires a callback once the timer
 * expires. SetContent stores a format string and a duration. Each OnUpdate subtracts the frame
 * time and rewrites the text only when the whole-second value changes.
 */
using UnityEngine;

     class AlertDialogTimeUI : AlertDialogUI
    {
        public AlertDialog.AlertAction OnTimeOver;
        private string mContent;
        private float mTime;
        private int mCurTime;

        public AlertDialogTimeUI(string key)
            : base(key)
        {
        }

        public void SetContent(string content, float time)
        {
            this.mContent = content;
            this.mTime = time;
            // Starts at the truncated duration so the text changes on the first frame that crosses
            // a whole second; with time 5.0, after 0.1s mTime is 4.9 and the text shows 4.
            this.mCurTime = (int)time;
        }

        protected override void OnUpdate()
        {
            // A zero or negative remaining time means the countdown is finished or was never set,
            // so nothing runs.
            if (this.mTime <= 0)
                return;
            this.mTime -= Time.deltaTime;
            int cur_time = (int)this.mTime;
            if (cur_time != this.mCurTime)
            {
                this.mCurTime = cur_time;
                // mContent must contain a {0} placeholder for the seconds value.
                string content = string.Format(this.mContent, this.mCurTime);
                this.SetContent(content);
            }
            if (this.mTime <= 0)
            {
                // Clamping to zero makes the early return above stop every later frame, so
                // OnTimeOver fires only once per SetContent.
                this.mTime = 0;
                if (this.OnTimeOver != null)
                    this.OnTimeOver.Invoke(this.Param);
            }
        }
    }
