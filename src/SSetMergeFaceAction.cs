/*
 * Turns face merging on or off. ExecuteAction returns false without events if the base check
 * fails; otherwise SetMergeFace runs between the before and after events, and its result is
 * returned.
 */
using MIROVIA.SViewDesigner.Frame;
using MIROVIA.SView.Base;

namespace MIROVIA.SView.JsonScript
{
    /// <summary>
    /// 设置合并面动作
    /// </summary>
    class SSetMergeFaceAction : SAction
    {
        /// <summary>
        /// 合并面
        /// </summary>
        public bool MergeFace { get; set; }

        public SSetMergeFaceAction(SViewControl sviewControl) : base(sviewControl)
        {
            // An action that is never assigned switches merging off.
            this.MergeFace = false;
        }

        /// <summary>
        /// 执行合并面动作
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

            //执行合并面标志动作
            bOk = this.SetMergeFace();

            //发送后置事件
            this.SendAfterEvent(this, this.GetActionInfo(bOk));

            return bOk;
        }

        private bool SetMergeFace()
        {
            // The helper's bool becomes the action's result.
            return OcxHelper.SetMergeFace(this.MergeFace);
        }
    }
}
