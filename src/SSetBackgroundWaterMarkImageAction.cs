/*
 * Sets a watermark image on the background from FilePath through
 * OcxHelper.SetBackgroundWaterMarkImage, between the before and after events after the base check.
 */
using System;
using MIROVIA.SView.Base;

namespace MIROVIA.SView.JsonScript
{
    class SSetBackgroundWaterMarkImageAction : SAction
    {
        public string FilePath { get; set; }

        public SSetBackgroundWaterMarkImageAction(SViewControl sviewControl)
            : base(sviewControl)
        {
            FilePath = "";
        }

        public override bool ExecuteAction()
        {
            bool bFlag = base.ExecuteAction();
            if (!bFlag)
            {
                return false;
            }

            SendBeforeEvent(this, ActionName);
            bFlag = SetBackgroundWaterMarkImage();
            SendAfterEvent(this, GetActionInfo(bFlag));

            return bFlag;
        }

        private bool SetBackgroundWaterMarkImage()
        {
            // Only an empty path is rejected. The helper's result is not read, so any non-empty
            // path makes the action report success.
            if (FilePath.Equals(""))
            {
                return false;
            }

            MIROVIA.SViewDesigner.Frame.OcxHelper.SetBackgroundWaterMarkImage(FilePath);

            return true;
        }
    }
}
