/*
 * Turns continuous animation play on or off to match Loop, with before and after events around the
 * change once the base action check passes.
 */
using MIROVIA.SView.Base;

namespace MIROVIA.SView.JsonScript
{
    public class SSetAnimationLoopAction : SAction
    {
        public bool Loop { get; set; }

        public SSetAnimationLoopAction(SViewControl sviewControl)
            : base(sviewControl)
        {
            Loop = false;
        }

        public override bool ExecuteAction()
        {
            bool bResult = base.ExecuteAction();
            if (!bResult)
                return false;

            SendBeforeEvent(this, ActionName);
            bResult = SetAnimationLoop();
            SendAfterEvent(this, GetActionInfo(bResult));

            return bResult;
        }

        private bool SetAnimationLoop()
        {
            // The setter is called only when the value differs; in either case the method returns
            // true, so the after event always reports success.
            if (Loop != sviewControl.GetAnimationManager().GetContinuousPlay())
                sviewControl.GetAnimationManager().SetContinuousPlay(Loop);

            return true;
        }
    }
}
