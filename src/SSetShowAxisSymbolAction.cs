/*
 * Shows or hides the axis symbol. ExecuteAction returns false without events if the base check
 * fails; otherwise SetShowAxisSymbol runs between the before and after events, and its result is
 * returned.
 */
using MIROVIA.SViewDesigner.Frame;
using MIROVIA.SView.Base;

namespace MIROVIA.SView.JsonScript
{
    /// <summary>
    /// 设置显示轴符号动作
    /// </summary>
    class SSetShowAxisSymbolAction : SAction
    {
        /// <summary>
        /// 显示轴符号存
        /// </summary>
        public bool ShowAxisSymbol { get; set; }

        public SSetShowAxisSymbolAction(SViewControl sviewControl) : base(sviewControl)
        {
            // An action that is never assigned shows the symbol.
            this.ShowAxisSymbol = true;
        }

        /// <summary>
        /// 执行设置显示轴符号动作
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

            //执行设置显示轴符号动作
            bOk = this.SetShowAxisSymbol();

            //发送后置事件
            this.SendAfterEvent(this, this.GetActionInfo(bOk));

            return bOk;
        }

        private bool SetShowAxisSymbol()
        {
            // The helper's bool becomes the action's result, so a rejected change shows up as
            // failure in the after event.
            return OcxHelper.SetShowAxisSymbol(this.ShowAxisSymbol);
        }
    }
}
