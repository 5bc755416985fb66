/*
 * Stops animation playback through the view control's animation manager, with before and after
 * events around the call once the base action check passes.
 */
using MIROVIA.SView.Base;

namespace MIROVIA.SView.JsonScript
{
    public class SStopAction : SAction
    {
        public SStopAction(SViewControl sviewControl)
            : base(sviewControl)
        {
        }

        public override bool ExecuteAction()
        {
            bool bResult = base.ExecuteAction();
            if (!bResult)
                return false;

            SendBeforeEvent(this, ActionName);
            bResult = Stop();
            SendAfterEvent(this, GetActionInfo(bResult));

            return bResult;
        }

        private bool Stop()
        {
            // A null view control gives false, which the after event reports as a failure.
            if (sviewControl == null)
                return false;

            sviewControl.GetAnimationManager().StopAnimation();
            return true;
        }
    }
}
