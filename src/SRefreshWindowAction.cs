/*
 * Redraws the viewer window on demand. ExecuteAction returns false with no events if the base
 * check fails; otherwise RefreshWindow runs between the before and after events.
 */
using MIROVIA.SViewDesigner.Frame;
using MIROVIA.SView.Base;

namespace MIROVIA.SView.JsonScript
{
    /// <summary>
    /// 刷新窗口
    /// </summary>
    class SRefreshWindowAction : SAction
    {
        public SRefreshWindowAction(SViewControl sviewControl) : base(sviewControl)
        {
        }

        /// <summary>
        /// 执行刷新窗口动作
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

            //执行刷新窗口动作
            bOk = RefreshWindow();

            //发送后置事件
            this.SendAfterEvent(this, this.GetActionInfo(bOk));

            return bOk;
        }

        private bool RefreshWindow()
        {
            // No outcome of RefreshView is inspected, so once the base check passes the action
            // reports success.
            OcxHelper.RefreshView();
            return true;
        }
    }
}
