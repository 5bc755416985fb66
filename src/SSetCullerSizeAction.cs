/*
 * Sets the culling size used by the viewer. ExecuteAction returns false without events if the base
 * check fails; otherwise SetCullerSize runs between the before and after events.
 */
using MIROVIA.SViewDesigner.Frame;
using MIROVIA.SView.Base;

namespace MIROVIA.SView.JsonScript
{
    /// <summary>
    /// 设置裁剪尺寸动作
    /// </summary>
    class SSetCullerSizeAction : SAction
    {
        /// <summary>
        /// 裁剪尺寸
        /// </summary>
        public int CullerSize { get; set; }

        public SSetCullerSizeAction(SViewControl sviewControl) : base(sviewControl)
        {
            // Zero is sent if the property is never assigned.
            this.CullerSize = 0;
        }

        /// <summary>
        /// 执行设置裁剪尺寸动作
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

            //执行设置裁剪尺寸动作
            bOk = SetCullerSize();

            //发送后置事件
            this.SendAfterEvent(this, this.GetActionInfo(bOk));

            return bOk;
        }

        private bool SetCullerSize()
        {
            // The value goes through unchecked, and the helper's bool becomes the action's result.
            return OcxHelper.SetCullerSize(this.CullerSize);
        }
    }
}
