/*
 * Pauses animation playback through the view control's animation manager, with before and after
 * events around the pause once the base action check succeeds.
 */
using MIROVIA.SView.Base;

namespace MIROVIA.SView.JsonScript
{
    public class SPauseAction : SAction
    {
        public SPauseAction(SViewControl sviewControl)
            : base(sviewControl)
        {
        }

        public override bool ExecuteAction()
        {
            bool bResult = base.ExecuteAction();
            if (!bResult)
                return false;

            SendBeforeEvent(this, ActionName);
            bool bRet = Pause();
            SendAfterEvent(this, GetActionInfo(bRet));

            return bRet;
        }

        private bool Pause()
        {
            // Returning false here still lets ExecuteAction send the after event, marked as
            // failed.
            if (sviewControl == null)
                return false;

            sviewControl.GetAnimationManager().PauseAnimation();
            return true;
        }
    }
}
