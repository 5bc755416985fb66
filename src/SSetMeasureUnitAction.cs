/*
 * Sets the unit used for measurements. ExecuteAction returns false without events if the base
 * check fails; otherwise SetMeasureUnit runs between the before and after events, and its result
 * is returned.
 */
using MIROVIA.SViewDesigner.Frame;
using MIROVIA.SView.Base;

namespace MIROVIA.SView.JsonScript
{
    /// <summary>
    /// 设置测量单位动作
    /// </summary>
    class SSetMeasureUnitAction : SAction
    {
        /// <summary>
        /// 测量单位 0 英寸 1 毫米 2 厘米 3 米
        /// </summary>
        public int MeasureUnit { get; set; }

        public SSetMeasureUnitAction(SViewControl sviewControl) : base(sviewControl)
        {
            // 1 is sent if the property is never assigned.
            this.MeasureUnit = 1;
        }

        /// <summary>
        /// 执行设置测量单位动作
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

            //执行设置测量单位动作
            bOk = SetMeasureUnit();

            //发送后置事件
            this.SendAfterEvent(this, this.GetActionInfo(bOk));

            return bOk;
        }

        private bool SetMeasureUnit()
        {
            // Values outside 0 to 3 are not filtered here, and the helper's bool is returned.
            return OcxHelper.SetMeasureUnit(this.MeasureUnit);
        }
    }
}
