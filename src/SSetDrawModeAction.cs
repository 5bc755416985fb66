/*
 * Switches the viewer's draw mode. ExecuteAction returns false without events if the base check
 * fails; otherwise SetDrawMode runs between the before and after events, and its result is
 * returned.
 */
using MIROVIA.SViewDesigner.Frame;
using MIROVIA.SView.Base;

namespace MIROVIA.SView.JsonScript
{
    /// <summary>
    /// 设置绘制模式动作
    /// </summary>
    class SSetDrawModeAction : SAction
    {
        /// <summary>
        /// 绘制模式  0 平面 1 棱边 2 面边 3 框架 4 点
        /// </summary>
        public int DrawMode { get; set; }

        public SSetDrawModeAction(SViewControl sviewControl) : base(sviewControl)
        {
            // 0 is sent if the property is never assigned.
            this.DrawMode = 0;
        }

        /// <summary>
        /// 执行设置绘制模式动作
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

            //执行设置绘制模式动作
            bOk = SetDrawMode();

            //发送后置事件
            this.SendAfterEvent(this, this.GetActionInfo(bOk));

            return bOk;
        }

        private bool SetDrawMode()
        {
            // Values outside 0 to 4 are not filtered here, and the helper's bool is passed
            // straight back.
            return OcxHelper.SetDrawMode(DrawMode);
        }
    }
}
