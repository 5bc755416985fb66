/*
 * Sets skybox images from FilePath through OcxHelper.SetSkyboxImages, between the before and after
 * events after the base check.
 */
using System;
using MIROVIA.SView.Base;

namespace MIROVIA.SView.JsonScript
{
    class SSetBackgroundSkyBoxAction : SAction
    {
        public string FilePath { get; set; }

        public SSetBackgroundSkyBoxAction(SViewControl sviewControl)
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
            bFlag = SetBackgroundSkyBox();
            SendAfterEvent(this, GetActionInfo(bFlag));

            return bFlag;
        }

        private bool SetBackgroundSkyBox()
        {
            // Only an empty path is rejected. The helper's result is not read, so any non-empty
            // path returns true, even if it names no usable images.
            if (FilePath.Equals(""))
            {
                return false;
            }

            MIROVIA.SViewDesigner.Frame.OcxHelper.SetSkyboxImages(FilePath);

            return true;
        }
    }
}
