/*
 * Turns multiple selection on or off. ExecuteAction returns false without events if the base check
 * fails; otherwise SetMultiSelect runs between the before and after events, and its result is
 * returned.
 */
using MIROVIA.SViewDesigner.Frame;
using MIROVIA.SView.Base;

namespace MIROVIA.SView.JsonScript
{
    /// <summary>
    /// 设置多选动作
    /// </summary>
    class SSetMultiSelectAction : SAction
    {
        /// <summary>
        /// 多选
        /// </summary>
        public bool MultiSelect { get; set; }

        public SSetMultiSelectAction(SViewControl sviewControl) : base(sviewControl)
        {
            // An action that is never assigned switches multiple selection off.
            this.MultiSelect = false;
        }

        /// <summary>
        /// 执行设置多选动作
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

            //执行设置多选标志动作
            bOk = SetMultiSelect();

            //发送后置事件
            this.SendAfterEvent(this, this.GetActionInfo(bOk));

            return bOk;
        }

        private bool SetMultiSelect()
        {
            // The helper's bool becomes the action's result.
            return OcxHelper.SetMultiSelect(this.MultiSelect);
        }
    }
}
