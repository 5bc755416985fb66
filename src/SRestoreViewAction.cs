/*
 * Puts the camera back to the system's default view. ExecuteAction returns false without events if
 * the base check fails; otherwise RestoreView runs between the before and after events.
 */
using MIROVIA.SViewDesigner.Frame;
using MIROVIA.SView.Base;

namespace MIROVIA.SView.JsonScript
{
    class SRestoreViewAction : SAction
    {
        public SRestoreViewAction(SViewControl sviewControl) : base(sviewControl)
        {
        }

        /// <summary>
        /// 执行恢复系统视角动作
        /// </summary>
        /// <returns></returns>
        public override bool ExecuteAction()
        {
            bool bOk = base.ExecuteAction();
            if (!bOk)
            {
                return false;
            }

            //发送前置事件
            this.SendBeforeEvent(this, this.ActionName);

            //执行恢复系统视角动作
            bOk = RestoreView();

            //发送后置事件
            this.SendAfterEvent(this, this.GetActionInfo(bOk));

            return bOk;
        }

        private bool RestoreView()
        {
            // No result is read from OcxHelper.RestoreView, so the action reports success once it
            // gets this far.
            OcxHelper.RestoreView();

            return true;
        }
    }
}
