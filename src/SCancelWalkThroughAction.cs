/*
 * Exits walkthrough mode as a scripted action. After the base check passes, it raises a before
 * event, switches off the walkthrough manager's fixed-point rotation and bird's-eye view, and
 * resets model direction, walkthrough and projection. It then raises an after event with the
 * result.
 */
using MIROVIA.SView.Base;

namespace MIROVIA.SView.JsonScript
{
    public class SCancelWalkThroughAction : SAction
    {
        /// <summary>
        /// 相机视场角 >1 小于180
        /// </summary>
        public float CameraFov { get; set; }

        public SCancelWalkThroughAction(SViewControl sviewControl)
            : base(sviewControl)
        {
          
        }
        public override bool ExecuteAction()
        {
            bool blFlag = base.ExecuteAction();
            if (blFlag == false)
            {
                return false;
            }
            SendBeforeEvent(this, ActionName);

            blFlag = CancelWalkThrough();

            SendAfterEvent(this, GetActionInfo(blFlag));
            return blFlag;
        }

        /// <summary>
        /// The sub-modes are closed before walkthrough itself is turned off. The method returns
        /// true whatever the view control calls do.
        /// </summary>
        private bool CancelWalkThrough()
        {
            sviewControl.GetWalkThroughManager().CloseFixedPointRotate();
            sviewControl.GetWalkThroughManager().CloseBirdeye();

            sviewControl.SetDefaultModelDirection(2);//顶视
            sviewControl.SetWalkThrough(1);//漫游关
            sviewControl.SetCameraProjectionType(0);//视图投影方向

            return true;
        }
    }
}
