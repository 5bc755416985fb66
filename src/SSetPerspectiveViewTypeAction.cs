/*
 * Switches between the two-view and three-view perspective layouts. ExecuteAction returns false
 * without events if the base check fails; otherwise SetPerspectiveViewType runs between the before
 * and after events.
 */
using MIROVIA.SViewDesigner.Frame;
using MIROVIA.SView.Base;

namespace MIROVIA.SView.JsonScript
{
    /// <summary>
    /// 设置二视图三视图模式动作
    /// </summary>
    class SSetPerspectiveViewTypeAction : SAction
    {
        /// <summary>
        /// 视图模式 0 二视图模式 1 三视图模式
        /// </summary>
        public int ViewType { get; set; }

        public SSetPerspectiveViewTypeAction(SViewControl sviewControl) : base(sviewControl)
        {
            // 0 is sent if the property is never assigned.
            this.ViewType = 0;
        }

        /// <summary>
        /// 执行设置二视图三视图模式动作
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

            //执行设置二视图三视图模式动作
            bOk = SetPerspectiveViewType();

            //发送后置事件
            this.SendAfterEvent(this, this.GetActionInfo(bOk));

            return bOk;
        }

        private bool SetPerspectiveViewType()
        {
            // The helper is named SetPerspective; the value is narrowed to short, and no result is
            // read, so the action always succeeds here.
            OcxHelper.SetPerspective((short)this.ViewType);
            return true;
        }
    }
}
