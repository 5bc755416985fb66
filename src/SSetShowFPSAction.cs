/*
 * Shows or hides the frame-rate display. ExecuteAction returns false without events if the base
 * check fails; otherwise SetShowFPS runs between the before and after events, and its result is
 * returned.
 */
using MIROVIA.SViewDesigner.Frame;
using MIROVIA.SView.Base;

namespace MIROVIA.SView.JsonScript
{
    /// <summary>
    /// 设置显示FPS动作
    /// </summary>
    class SSetShowFPSAction : SAction
    {
        /// <summary>
        /// 显示FPS
        /// </summary>
        public bool ShowFPS { get; set; }

        public SSetShowFPSAction(SViewControl sviewControl) : base(sviewControl)
        {
            // An action that is never assigned hides the display.
            this.ShowFPS = false;
        }

        /// <summary>
        /// 执行设置显示FPS动作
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

            //执行设置显示FPS标志动作
            bOk = SetShowFPS();

            //发送后置事件
            this.SendAfterEvent(this, this.GetActionInfo(bOk));

            return bOk;
        }

        private bool SetShowFPS()
        {
            // The helper's bool becomes the action's result.
            return OcxHelper.SetShowFPS(this.ShowFPS);
        }
    }
}
