/*
 * Sets the OpenGL ES version the viewer uses. ExecuteAction returns false without events if the
 * base check fails; otherwise SetGLESVersion runs between the before and after events.
 */
using MIROVIA.SViewDesigner.Frame;
using MIROVIA.SView.Base;

namespace MIROVIA.SView.JsonScript
{
    /// <summary>
    /// 设置GL es版本
    /// </summary>
    class SSetGLESVersionAction : SAction
    {
        /// <summary>
        /// The version number is handed to the helper as it stands; it is 2 unless assigned.
        /// </summary>
        public int GLESVersion { get; set; }

        public SSetGLESVersionAction(SViewControl sviewControl) : base(sviewControl)
        {
            GLESVersion = 2;
        }
        public override bool ExecuteAction()
        {
            bool bOk = base.ExecuteAction();
            if (!bOk)
            {
                return false;
            }

            //发送前置事变
            SendBeforeEvent(this, ActionName);

            //执行设置GL es版本动作
            bOk = SetGLESVersion();

            //发送后置事件
            SendAfterEvent(this, GetActionInfo(bOk));

            return bOk;
        }

        private bool SetGLESVersion()
        {
            // The helper's bool becomes the action's result.
            return OcxHelper.SetGLESVersion(GLESVersion);
        }
    }
}
