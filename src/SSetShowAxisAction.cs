/*
 * Shows or hides the coordinate-axis indicator. ExecuteAction returns false without events if the
 * base check fails; otherwise SetShowAxis runs between the before and after events, and its result
 * is returned.
 */
using MIROVIA.SViewDesigner.Frame;
using MIROVIA.SView.Base;

namespace MIROVIA.SView.JsonScript
{
    /// <summary>
    /// 设置坐标轴指示器显示属性
    /// </summary>
    class SSetShowAxisAction : SAction
    {
        /// <summary>
        /// 是否显示
        /// </summary>
        public bool ShowAxis { get; set; }

        public SSetShowAxisAction(SViewControl sviewControl) : base(sviewControl)
        {
            // Unlike most flags here, this defaults to showing.
            this.ShowAxis = true;
        }

        public override bool ExecuteAction()
        {
            bool bOk = base.ExecuteAction();
            if (!bOk)
            {
                return false;
            }

            //发送前置事变
            SendBeforeEvent(this, ActionName);

            //执行设置显示坐标轴指示器开始执行的地方
            bOk = SetShowAxis();

            //发送后置事件
            SendAfterEvent(this, GetActionInfo(bOk));

            return bOk;
        }

        private bool SetShowAxis()
        {
            // The helper's bool becomes the action's result.
            return OcxHelper.SetShowAxis(this.ShowAxis);
        }
    }
}
