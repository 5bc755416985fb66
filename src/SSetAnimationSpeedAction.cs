/*
 * Applies Speed as the animation manager's play speed, between before and after events, once the
 * base action check passes.
 */
using MIROVIA.SView.Base;

namespace MIROVIA.SView.JsonScript
{
    public class SSetAnimationSpeedAction : SAction
    {
        public int Speed { get; set; }

        public SSetAnimationSpeedAction(SViewControl sviewControl)
            : base(sviewControl)
        {
            // -1 marks an unset speed; SetAnimationSpeed then leaves the manager unchanged and
            // returns false, which the after event reports as a failure.
            Speed = -1;
        }

        public override bool ExecuteAction()
        {
            bool bResult = base.ExecuteAction();
            if (!bResult)
                return false;

            SendBeforeEvent(this, ActionName);
            bResult = SetAnimationSpeed();
            SendAfterEvent(this, GetActionInfo(bResult));

            return bResult;
        }

        private bool SetAnimationSpeed()
        {
            if (Speed == -1)
                return false;

            sviewControl.GetAnimationManager().SetPlaySpeed(Speed);
            return true;
        }
    }
}
