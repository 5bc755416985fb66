/*
 * Sets a multi clip plane on the control from integer direction and position components plus three
 * display flags. ExecuteAction runs the base check and wraps CreateMultiClip in the before and
 * after events.
 */
using MIROVIA.SView.Base;

namespace MIROVIA.SView.JsonScript
{
    class SCreateMultiClipAction : SAction
    {
        /// <summary>
        /// All six components are ints, so only whole-number values can be given. They default to
        /// zero, so a script must set at least the direction itself.
        /// </summary>
        public int DirectionX { get; set; }

        public int DirectionY { get; set; }

        public int DirectionZ { get; set; }

        public int PositionX { get; set; }

        public int PositionY { get; set; }

        public int PositionZ { get; set; }


        public bool ShowClipPlane { get; set; }

        public bool ShowCutPlane { get; set; }

        public bool ReverseClip { get; set; }


        public SCreateMultiClipAction(SViewControl sviewControl)
            : base(sviewControl)
        {
            DirectionX = 0;
            DirectionY = 0;
            DirectionZ = 0;
            PositionX = 0;
            PositionY = 0;
            PositionZ = 0;
            ShowClipPlane = true;
            ShowCutPlane = true;
            ReverseClip = false;
        }

        public override bool ExecuteAction()
        {
            bool bFlag = base.ExecuteAction();
            if (!bFlag)
            {
                return false;
            }

            SendBeforeEvent(this, ActionName);
            bFlag = CreateMultiClip();
            SendAfterEvent(this, GetActionInfo(bFlag));

            return bFlag;
        }

        private bool CreateMultiClip()
        {
            // The call passes ShowCutPlane ahead of ShowClipPlane, the reverse of their
            // declaration order, so keep that order when editing it. Nothing from the control is
            // read back, so the action succeeds whenever the base check passes.
            sviewControl.SetMultiClipPlane(DirectionX,
                DirectionY,
                DirectionZ,
                PositionX,
                PositionY,
                PositionZ,
                ShowCutPlane,
                ShowClipPlane,
                ReverseClip
                );
            return true;
        }
    }
}
