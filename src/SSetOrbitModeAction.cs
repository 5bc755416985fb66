/*
 * Sets the orbit camera mode. ExecuteAction returns false without events if the base check fails;
 * otherwise SetOrbitMode runs between the before and after events.
 */
using MIROVIA.SViewDesigner.Frame;
using MIROVIA.SView.Base;

namespace MIROVIA.SView.JsonScript
{
    /// <summary>
    /// 设置轨道相机动作
    /// </summary>
    class SSetOrbitModeAction : SAction
    {
        /// <summary>
        /// 轨道模式 0 第三人称 1 第一人称
        /// </summary>
        public int OrbitMode { get; set; }

        public SSetOrbitModeAction(SViewControl sviewControl) : base(sviewControl)
        {
            // 0 is sent if the property is never assigned.
            this.OrbitMode = 0;
        }

        /// <summary>
        /// 执行设置轨道相机动作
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

            //执行设置轨道相机动作
            bOk = SetOrbitMode();

            //发送后置事件
            this.SendAfterEvent(this, this.GetActionInfo(bOk));

            return bOk;
        }

        private bool SetOrbitMode()
        {
            // The int is narrowed to short without a range check, and no result is read, so the
            // action succeeds whenever this line is reached.
            OcxHelper.SetOrbitMode((short)this.OrbitMode);
            return true;
        }
    }
}
