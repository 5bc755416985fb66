/*
 * Sets a two-colour background on the control from StartColor and EndColor, after the base check
 * and between the before and after events.
 */
using MIROVIA.SView.Base;
using M3DSharp;

namespace MIROVIA.SView.JsonScript
{
    class SSetBackgroundColorAction : SAction
    {
        public M3DSharp.Color StartColor { get; set; }
        public M3DSharp.Color EndColor { get; set; }

        public SSetBackgroundColorAction(SViewControl sviewControl)
            : base(sviewControl)
        {
            StartColor = null;
            EndColor = null;
        }

        public override bool ExecuteAction()
        {
            bool bFlag = base.ExecuteAction();
            if (!bFlag)
            {
                return false;
            }

            SendBeforeEvent(this, ActionName);
            bFlag = SetBackgroundColor();
            SendAfterEvent(this, GetActionInfo(bFlag));

            return bFlag;
        }

        private bool SetBackgroundColor()
        {
            // Both colours are required. If either is left at its null default, the control is not
            // touched and the action returns false.
            if (StartColor == null || EndColor == null)
            {
                return false;
            }

            sviewControl.SetBackgroundColor(StartColor, EndColor);

            // Nothing from the control is checked, so success follows once both colours are set.
            return true;
        }
    }
}
