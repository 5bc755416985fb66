/*
 * Turns the viewer's high-performance mode on or off. ExecuteAction returns false without events
 * if the base check fails; otherwise SetHighPerformanceMode runs between the before and after
 * events, and its result is returned.
 */
using MIROVIA.SViewDesigner.Frame;
using MIROVIA.SView.Base;

namespace MIROVIA.SView.JsonScript
{
    /// <summary>
    /// 设置高性能模式动作
    /// </summary>
    class SSetHighPerformanceModeAction : SAction
    {
        /// <summary>
        /// 高性能模式标志
        /// </summary>
        public bool HighPerformanceMode { get; set; }

        public SSetHighPerformanceModeAction(SViewControl sviewControl) : base(sviewControl)
        {
            // An action that is never assigned switches the mode off.
            this.HighPerformanceMode = false;
        }

        /// <summary>
        /// 执行设置高性能模式动作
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

            //执行设置高性能模式标志动作
            bOk = this.SetHighPerformanceMode();

            //发送后置事件
            this.SendAfterEvent(this, this.GetActionInfo(bOk));

            return bOk;
        }

        private bool SetHighPerformanceMode()
        {
            // The helper's bool is the action's result, so a rejected change is reported as
            // failure by the after event.
            return OcxHelper.SetHighPerformanceMode(this.HighPerformanceMode);
        }
    }
}
