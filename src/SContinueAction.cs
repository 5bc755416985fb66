/*
 * Resumes animation playback through the view control's animation manager, with before and after
 * events around the call once the base action check passes.
 */
using MIROVIA.SView.Base;

namespace MIROVIA.SView.JsonScript
{
    public class SContinueAction : SAction
    {
        public SContinueAction(SViewControl sviewControl)
            : base(sviewControl)
        {
        }

        public override bool ExecuteAction()
        {
            bool bResult = base.ExecuteAction();
            // If the base check fails, the method returns without raising either event.
            if (!bResult)
                return false;

            SendBeforeEvent(this, ActionName);
            bResult = Continue();
            SendAfterEvent(this, GetActionInfo(bResult));

            return bResult;
        }

        private bool Continue()
        {
            if (sviewControl == null)
                return false;

            sviewControl.GetAnimationManager().Continue();
            return true;
        }
    }
}
