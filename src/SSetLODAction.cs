/*
 * Enables or disables level-of-detail rendering. ExecuteAction returns false without events if the
 * base check fails; otherwise SetUseLOD runs between the before and after events, and its result
 * is returned.
 */
using MIROVIA.SViewDesigner.Frame;
using MIROVIA.SView.Base;

namespace MIROVIA.SView.JsonScript
{
    /// <summary>
    /// 设置LOD动作
    /// </summary>
    class SSetLODAction : SAction
    {
        /// <summary>
        /// 使用LOD功能
        /// </summary>
        public bool UseLOD { get; set; }

        public SSetLODAction(SViewControl sviewControl) : base(sviewControl)
        {
            // An action that is never assigned turns LOD off.
            this.UseLOD = false;
        }

        /// <summary>
        /// 执行设置LOD动作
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

            //执行设置LOD标志动作
            bOk = this.SetUseLOD();

            //发送后置事件
            this.SendAfterEvent(this, this.GetActionInfo(bOk));

            return bOk;
        }

        private bool SetUseLOD()
        {
            // The helper's bool becomes the action's result.
            return OcxHelper.SetUseLOD(this.UseLOD);
        }
    }
}
