/*
 * Clears the viewer's clip plane when a script runs this action. ExecuteAction first runs the base
 * check, then raises the before event with ActionName, calls CancelClip, and raises the after
 * event with the outcome text.
 */
using MIROVIA.SView.Base;

namespace MIROVIA.SView.JsonScript
{
    class SCancelClipAction : SAction
    {
        public SCancelClipAction(SViewControl sviewControl)
            : base(sviewControl)
        { }

        public override bool ExecuteAction()
        {
            bool bFlag = base.ExecuteAction();
            if (!bFlag)
            {
                return false;
            }

            SendBeforeEvent(this, ActionName);
            bFlag = CancelClip();
            SendAfterEvent(this, GetActionInfo(bFlag));

            return bFlag;
        }

        private bool CancelClip()
        {
            // The call's result, if it has one, is not read, so CancelClip reports success
            // whenever the base check has passed.
            sviewControl.ClearClipPlane();
            return true;
        }
    }
}
