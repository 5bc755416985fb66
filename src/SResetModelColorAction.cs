/*
 * Passes ModelPath unchanged to OcxHelper.RestoreModelColor and returns its result, between the
 * before and after events. Unlike the alpha reset, the path is not split or prefixed here.
 */
using System;
using MIROVIA.SView.Base;

namespace MIROVIA.SView.JsonScript
{
    class SResetModelColorAction : SAction
    {
        public string ModelPath { get; set; }

        public SResetModelColorAction(SViewControl sviewControl)
            : base(sviewControl)
        {
            ModelPath = "";
        }

        public override bool ExecuteAction()
        {
            bool bFlag = base.ExecuteAction();
            if (!bFlag)
            {
                return false;
            }

            SendBeforeEvent(this, ActionName);
            bFlag = ResetModelColor();
            SendAfterEvent(this, GetActionInfo(bFlag));

            return bFlag;
        }

        private bool ResetModelColor()
        {
            if (ModelPath.Equals(""))
            {
                // An empty path fails before OcxHelper is called. FilePath-style null input would
                // throw on Equals, so ModelPath must not be null.
                return false;
            }

            return MIROVIA.SViewDesigner.Frame.OcxHelper.RestoreModelColor(ModelPath);
        }
    }
}
