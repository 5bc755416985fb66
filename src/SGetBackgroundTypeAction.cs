/*
 * Asks OcxHelper for the background type between the before and after events. Any value the call
 * returns is not stored or passed to the events.
 */
using MIROVIA.SView.Base;

namespace MIROVIA.SView.JsonScript
{
    class SGetBackgroundTypeAction : SAction
    {
        public SGetBackgroundTypeAction(SViewControl sviewControl)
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
            bFlag = GetBackgroundType();
            SendAfterEvent(this, GetActionInfo(bFlag));

            return bFlag;
        }

        private bool GetBackgroundType()
        {
            MIROVIA.SViewDesigner.Frame.OcxHelper.GetBackgroundType();
            // This makes the action report success whenever the base check passes.
            return true;
        }
    }
}
