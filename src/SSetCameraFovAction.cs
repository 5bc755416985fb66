/*
 * Scripted action that sets the camera field of view. Once the base check passes, it raises a
 * before event, hands CameraFov to the view control, and raises an after event carrying the
 * result.
 */
using MIROVIA.SView.Base;

namespace MIROVIA.SView.JsonScript
{
    public class SSetCameraFovAction : SAction
    {
        /// <summary>
        /// 相机视场角 >1 小于180
        /// </summary>
        public float CameraFov { get; set; }    

        public SSetCameraFovAction(SViewControl sviewControl)
            : base(sviewControl)
        {
            // The script may overwrite this default before execution.
            this.CameraFov = 70f;//相机视场角 >1 小于180
        }
        public override bool ExecuteAction()
        {
            bool blFlag = base.ExecuteAction();
            if (blFlag == false)
            {
                return false;
            }
            SendBeforeEvent(this, ActionName);

            blFlag = SetCameraFov();

            SendAfterEvent(this, GetActionInfo(blFlag));
            return blFlag;
        }

        /// <summary>
        /// Returns true regardless of the view control's outcome.
        /// </summary>
        private bool SetCameraFov()
        {
            sviewControl.SetCameraFov(CameraFov);
            return true;
        }
    }
}
