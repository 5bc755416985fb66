/*
 * Sets the bird-eye speed on the control's walk-through manager, between the before and after
 * events after the base check.
 */
using MIROVIA.SView.Base;

namespace MIROVIA.SView.JsonScript
{
    public class SSetBirdEyeSpeedAction : SAction
    {
        public float Speed { get; set; }

        public SSetBirdEyeSpeedAction(SViewControl sviewControl)
            : base(sviewControl)
        {
            // Defaults to 1.0. The value is not range-checked before it is passed on.
            Speed = 1.0f;
        }

        public override bool ExecuteAction()
        {
            bool bFlag = base.ExecuteAction();
            if (!bFlag)
            {
                return false;
            }

            SendBeforeEvent(this, ActionName);
            bFlag = SetBirdEyeSpeed();
            SendAfterEvent(this, GetActionInfo(bFlag));

            return bFlag;
        }

        private bool SetBirdEyeSpeed()
        {
            // Fails when the control has no walk-through manager. The manager is fetched again for
            // the call, so both fetches are expected to return the same object.
            if (sviewControl.GetWalkThroughManager() == null)
            {
                return false;
            }

            sviewControl.GetWalkThroughManager().SetBrideyeSpeed(Speed);

            return true;
        }
    }
}
