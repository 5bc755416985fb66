/*
 * Chooses the viewer's highlight style. ExecuteAction returns false without events if the base
 * check fails; otherwise SetHighlightStyle runs between the before and after events, and its
 * result is returned.
 */
using MIROVIA.SViewDesigner.Frame;
using MIROVIA.SView.Base;

namespace MIROVIA.SView.JsonScript
{
    /// <summary>
    /// 设置高亮方式动作
    /// </summary>
    class SSetHighlightStyleAction : SAction
    {
        /// <summary>
        /// 高亮方式  0 无高亮 1 裁剪 2 包围盒 3 填充
        /// </summary>
        public int HighlightStyle { get; set; }

        public SSetHighlightStyleAction(SViewControl sviewControl) : base(sviewControl)
        {
            // 2 is sent if the property is never assigned.
            this.HighlightStyle = 2;
        }
        
        /// <summary>
        /// 执行设置高亮方式动作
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

            //执行设置高亮方式动作
            bOk = SetHighlightStyle();

            //发送后置事件
            this.SendAfterEvent(this, this.GetActionInfo(bOk));

            return bOk;
        }

        private bool SetHighlightStyle()
        {
            // No range check is made here; values outside 0 to 3 go straight to the helper.
            return OcxHelper.SetHighlightStyle(this.HighlightStyle);
        }
    }
}
