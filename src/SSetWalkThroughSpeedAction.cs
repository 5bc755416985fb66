/*
 * Sets the walk-through speed on the control's walk-through manager, between the before and after
 * events after the base check.
 */
using MIROVIA.SView.Base;

namespace MIROVIA.SView.JsonScript
{
    public class SSetWalkThroughSpeedAction : SAction
    {
        public float Speed { get; set; }
        
        public SSetWalkThroughSpeedAction(SViewControl sviewControl)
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
            bFlag = SetWalkThroughSpeed();
            SendAfterEvent(this, GetActionInfo(bFlag));

            return bFlag;
        }

        private bool SetWalkThroughSpeed()
        {
            // Fails when the control has no walk-through manager. The manager is fetched a second
            // time for the call itself.
            if (sviewControl.GetWalkThroughManager() == null)
            {
                return false;
            }

            sviewControl.GetWalkThroughManager().SetWalkThroughSpeed(Speed);

            return true;
        }
    }
}
