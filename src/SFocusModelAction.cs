/*
 * Brings one model into focus in the viewer by looking it up from a path string. ExecuteAction
 * returns false without events if the base check fails; otherwise FocusModel runs between the
 * before and after events and its result is returned.
 */
using M3DSharp;
using M3DCLI;
using MIROVIA.SView.Base;

namespace MIROVIA.SView.JsonScript
{
    /// <summary>
    /// 聚焦模型动作
    /// </summary>
    class SFocusModelAction : SAction
    {
        /// <summary>
        /// 获取或设置目标模型路径
        /// </summary>
        public string ModelPath { get; set; }

        public SFocusModelAction(SViewControl sviewControl) : base(sviewControl)
        {
            this.ModelPath = "";
        }

        /// <summary>
        /// 执行动作
        /// </summary>
        /// <returns></returns>
        public override bool ExecuteAction()
        {
            var bOk = base.ExecuteAction();
            if(!bOk)
            {
                return false;
            }

            //发送前置事件
            this.SendBeforeEvent(this, this.ActionName);

            //执行聚焦模型动作
            bOk = this.FocusModel();

            //发送后置事件
            this.SendAfterEvent(this, this.GetActionInfo(bOk));

            return bOk;
        }

        private bool FocusModel()
        {
            // The empty default fails before any lookup is made.
            if (this.ModelPath == "")
            {
                return false;
            }

            // The given path is prefixed to form the control's lookup key, so "Part1" becomes
            // "M3D|MAIN|Part1".
            string sPath = "M3D|MAIN|" + ModelPath;

            SModel model = sviewControl.GetModelByPath(sPath);
            // When no model matches, the focus is left as it was and the action fails.
            if (model != null)
            {
                sviewControl.FocusModel(model);
            }
            else
            {
                return false;
            }

            return true;
        }
    }
}
