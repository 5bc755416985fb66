/*
 * Shows or hides the model at ModelPath by passing it and Visible to OcxHelper.SetModelVisible,
 * between the before and after events after the base check.
 */
using System;
using MIROVIA.SView.Base;

namespace MIROVIA.SView.JsonScript
{
    class SSetModelVisibleAction : SAction
    {
        public string ModelPath { get; set; }
        public bool Visible { get; set; }

        public SSetModelVisibleAction(SViewControl sviewControl)
            : base(sviewControl)
        {
            ModelPath = "";
            // Visible defaults to true, so an action without the flag set makes the model shown.
            Visible = true;
        }

        public override bool ExecuteAction()
        {
            bool bFlag = base.ExecuteAction();
            if (!bFlag)
            {
                return false;
            }

            SendBeforeEvent(this, ActionName);
            bFlag = SetModelVisible();
            SendAfterEvent(this, GetActionInfo(bFlag));

            return bFlag;
        }

        private bool SetModelVisible()
        {
            if (ModelPath.Equals(""))
            {
                return false;
            }

            MIROVIA.SViewDesigner.Frame.OcxHelper.SetModelVisible(ModelPath, Visible);

            // The helper's result is not read, so any non-empty path reports success.
            return true;
        }
    }
}
