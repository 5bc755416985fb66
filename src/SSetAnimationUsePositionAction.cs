/*
 * Passes UsePosition to OcxHelper.SetPlayPosition, wrapped in before and after events, once the
 * base action check passes.
 */
using MIROVIA.SView.Base;
using MIROVIA.SViewDesigner.Frame;

namespace MIROVIA.SView.JsonScript
{
    public class SSetAnimationUsePositionAction : SAction
    {
        public bool UsePosition { get; set; }

        public SSetAnimationUsePositionAction(SViewControl sviewControl)
            : base(sviewControl)
        {
            // The default is true, so an action created without a value turns this setting on.
            UsePosition = true;
        }

        public override bool ExecuteAction()
        {
            bool bResult = base.ExecuteAction();
            if (!bResult)
                return false;

            SendBeforeEvent(this, ActionName);
            bResult = SetAnimationUsePosition();
            SendAfterEvent(this, GetActionInfo(bResult));

            return bResult;
        }

        private bool SetAnimationUsePosition()
        {
            // The helper's boolean result becomes both the after event's success flag and the
            // method's return value.
            return OcxHelper.SetPlayPosition(UsePosition);
        }
    }
}
