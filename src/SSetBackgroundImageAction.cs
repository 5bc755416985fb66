/*
 * Sets the background image from FilePath through OcxHelper.SetBackgroundImage, between the before
 * and after events after the base check.
 */
using System;
using MIROVIA.SView.Base;

namespace MIROVIA.SView.JsonScript
{
    class SSetBackgroundImageAction : SAction
    {
        public string FilePath { get; set; }

        public SSetBackgroundImageAction(SViewControl sviewControl)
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
            bFlag = SetBackgroundImage();
            SendAfterEvent(this, GetActionInfo(bFlag));

            return bFlag;
        }

        private bool SetBackgroundImage()
        {
            // Only an empty path is rejected. The helper's result is not read, so any non-empty
            // path returns true whether or not the image loads.
            if (FilePath.Equals(""))
            {
                return false;
            }

            MIROVIA.SViewDesigner.Frame.OcxHelper.SetBackgroundImage(FilePath);

            return true;
        }
    }
}
