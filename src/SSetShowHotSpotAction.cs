/*
 * Shows or hides hot spots. ExecuteAction returns false without events if the base check fails;
 * otherwise SetShowHotSpot runs between the before and after events, and its result is returned.
 */
using MIROVIA.SViewDesigner.Frame;
using MIROVIA.SView.Base;

namespace MIROVIA.SView.JsonScript
{
    /// <summary>
    /// 设置热区显示动作
    /// </summary>
    class SSetShowHotSpotAction : SAction
    {
        /// <summary>
        /// 是否显示热点
        /// </summary>
        public bool ShowHotSpot { get; set; }

        public SSetShowHotSpotAction(SViewControl sviewControl) : base(sviewControl)
        {
            // An action that is never assigned hides hot spots.
            this.ShowHotSpot = false;
        }

        /// <summary>
        /// 执行设置热点显示动作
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

            //执行设置热点显示属性动作
            bOk = SetShowHotSpot();

            //发送后置事件
            this.SendAfterEvent(this, this.GetActionInfo(bOk));

            return bOk;
        }

        private bool SetShowHotSpot()
        {
            // The helper's bool becomes the action's result, so a rejected change is reported as
            // failure.
            return OcxHelper.SetShowHotSpot(this.ShowHotSpot);
        }
    }
}
