/*
 * Chooses the viewer's culling strategy and reports the helper's result. ExecuteAction returns
 * false without events if the base check fails; otherwise SetCullerStyle runs between the before
 * and after events.
 */
using MIROVIA.SViewDesigner.Frame;
using MIROVIA.SView.Base;

namespace MIROVIA.SView.JsonScript
{
    /// <summary>
    /// 设置裁剪策略动作
    /// </summary>
    class SSetCullerStyleAction : SAction
    {
        /// <summary>
        /// 裁剪策略 0 无裁剪 1 边界盒裁剪 2 方向锥裁剪
        /// </summary>
        public int CullerStyle { get; set; }

        public SSetCullerStyleAction(SViewControl sviewControl) : base(sviewControl)
        {
            // 0 is sent if the property is never assigned.
            this.CullerStyle = 0;
        }

        /// <summary>
        /// 执行设置裁剪策略动作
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

            //执行设置裁剪策略动作
            bOk = SetCullerStyle();

            //发送后置事件
            this.SendAfterEvent(this, this.GetActionInfo(bOk));

            return bOk;
        }

        private bool SetCullerStyle()
        {
            // No range check is made here; the helper's return value is the action's result.
            return OcxHelper.SetCullerStyle(this.CullerStyle);
        }
    }
}
