/*
 * ExecuteAction runs the base check, then raises the before and after events around SetRoamScene
 * and returns its result.
 */
using MIROVIA.SView.Base;

namespace MIROVIA.SView.JsonScript
{
    public class SSetRoamSceneAction : SAction
    {
        public SSetRoamSceneAction(SViewControl sviewControl)
            : base(sviewControl)
        {}

        public override bool ExecuteAction()
        {
            bool bFlag = base.ExecuteAction();
            if (!bFlag)
            {
                return false;
            }

            SendBeforeEvent(this, ActionName);
            bFlag = SetRoamScene();
            SendAfterEvent(this, GetActionInfo(bFlag));

            return bFlag;
        }

        private bool SetRoamScene()
        {
            return false;
        }
    }
}
