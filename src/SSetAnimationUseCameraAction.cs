/*
 * Passes UseCamera to OcxHelper.SetPlayScene, wrapped in before and after events, once the base
 * action check passes.
 */
using MIROVIA.SView.Base;
using MIROVIA.SViewDesigner.Frame;

namespace MIROVIA.SView.JsonScript
{
    public class SSetAnimationUseCameraAction : SAction
    {
        public bool UseCamera { get; set; }

        public SSetAnimationUseCameraAction(SViewControl sviewControl)
            : base(sviewControl)
        {
            // The default is true, so an action created without a value turns this setting on.
            UseCamera = true;
        }

        public override bool ExecuteAction()
        {
            bool bResult = base.ExecuteAction();
            if (!bResult)
                return false;

            SendBeforeEvent(this, ActionName);
            bResult = SetAnimationUseCamera();
            SendAfterEvent(this, GetActionInfo(bResult));

            return bResult;
        }

        private bool SetAnimationUseCamera()
        {
            // The helper's boolean result becomes both the after event's success flag and the
            // method's return value.
            return OcxHelper.SetPlayScene(UseCamera);
        }
    }
}
