/*
 * Shows or hides PMI. ExecuteAction returns false without events if the base check fails;
 * otherwise SetShowPMI runs between the before and after events, and its result is returned.
 */
using MIROVIA.SViewDesigner.Frame;
using MIROVIA.SView.Base;

namespace MIROVIA.SView.JsonScript
{
    /// <summary>
    /// 设置是否显示PMI动作
    /// </summary>
    class SSetShowPMIAction : SAction
    {
        /// <summary>
        /// 显示PMI
        /// </summary>
        public bool ShowPMI { get; set; }

        public SSetShowPMIAction(SViewControl sviewControl) : base(sviewControl)
        {
            // An action that is never assigned hides PMI.
            this.ShowPMI = false;
        }

        /// <summary>
        /// 执行设置显示PMI动作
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

            //执行显示PMI动作
            bOk = SetShowPMI();

            //发送后置事件
            this.SendAfterEvent(this, this.GetActionInfo(bOk));

            return bOk;
        }

        private bool SetShowPMI()
        {
            // The helper's bool becomes the action's result.
            return OcxHelper.SetShowPMI(this.ShowPMI);
        }
    }
}
