/*
 * Calls OcxHelper.RandomColor and uses its result as the action's outcome, after the base check
 * and between the before and after events. The action has no settings of its own.
 */
using MIROVIA.SView.Base;

namespace MIROVIA.SView.JsonScript
{
    class SRandomColorAction : SAction
    {
        public SRandomColorAction(SViewControl sviewControl)
            : base(sviewControl)
        {
            
        }

        public override bool ExecuteAction()
        {
            bool bFlag = base.ExecuteAction();
            if (!bFlag)
            {
                return false;
            }

            SendBeforeEvent(this, ActionName);
            bFlag = RandomColor();
            SendAfterEvent(this, GetActionInfo(bFlag));

            return bFlag;
        }

        private bool RandomColor()
        {
            return MIROVIA.SViewDesigner.Frame.OcxHelper.RandomColor();
        }
    }
}
