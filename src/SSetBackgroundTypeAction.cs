/*
 * Sets how the background image is projected. ExecuteAction returns false without events if the
 * base check fails; otherwise SetBackgroundType runs between the before and after events.
 */
using MIROVIA.SViewDesigner.Frame;
using MIROVIA.SView.Base;

namespace MIROVIA.SView.JsonScript
{
    /// <summary>
    /// 设置背景贴图类型动作
    /// </summary>
    class SSetBackgroundTypeAction : SAction
    {
        /// <summary>
        /// 背景贴图类型，0 正投影背景贴图 1 透视投影背景贴图 2 一起投影背景贴图
        /// </summary>
        public int BackgroundType { get; set; }

        public SSetBackgroundTypeAction(SViewControl sviewControl) : base(sviewControl)
        {
            // This value is sent if the property is never assigned.
            this.BackgroundType = 2;
        }

        /// <summary>
        /// 执行设置背景贴图类型动作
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

            //执行设置背景贴图类型
            bOk = SetBackgroundType();

            //发送后置事件
            this.SendAfterEvent(this, this.GetActionInfo(bOk));

            return bOk;
        }

        private bool SetBackgroundType()
        {
            // The int is narrowed to short without a check, so 70000 would arrive as 4464; no
            // result is read, so the action succeeds here.
            OcxHelper.SetBackgroundType((short) this.BackgroundType);
            return true;
        }
    }
}
