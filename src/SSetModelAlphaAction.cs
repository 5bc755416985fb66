/*
 * Passes ModelPath and Alpha to OcxHelper.SetModelAlpha between the before and after events, after
 * the base check.
 */
using System;
using MIROVIA.SView.Base;

namespace MIROVIA.SView.JsonScript
{
    class SSetModelAlphaAction : SAction
    {
        public string ModelPath { get; set; }
        public Single Alpha { get; set; }

        public SSetModelAlphaAction(SViewControl sviewControl)
            : base(sviewControl)
        {
            ModelPath = "";
            // Alpha defaults to 1.0 and is not range-checked before it is sent.
            Alpha = 1.0f;
        }

        public override bool ExecuteAction()
        {
            bool bFlag = base.ExecuteAction();
            if (!bFlag)
            {
                return false;
            }

            SendBeforeEvent(this, ActionName);
            bFlag = SetModelAlpha();
            SendAfterEvent(this, GetActionInfo(bFlag));

            return bFlag;
        }

        private bool SetModelAlpha()
        {
            if (ModelPath.Equals(""))
            {
                return false;
            }

            // The path is passed whole, not split or prefixed as in the alpha reset. The helper's
            // result is not read, so a non-empty path returns true.
            MIROVIA.SViewDesigner.Frame.OcxHelper.SetModelAlpha(ModelPath, Alpha);

            return true;
        }
    }
}
