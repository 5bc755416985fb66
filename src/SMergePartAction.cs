/*
 * Passes ModelPath, Name and three merge options to OcxHelper.MergePart and returns its result.
 * This runs between the before and after events once the base check passes.
 */
using System;
using MIROVIA.SView.Base;

namespace MIROVIA.SView.JsonScript
{
    public class SMergePartAction : SAction
    {
        public string ModelPath { get; set; }
        public string Name { get; set; }
        public bool MergeBody { get; set; }
        public bool MergeFace { get; set; }
        public bool EliminateBorderLine { get; set; }

        public SMergePartAction(SViewControl sviewControl)
            : base(sviewControl)
        {
            ModelPath = "";
            Name = "";
            MergeBody = true;
            MergeFace = true;
            EliminateBorderLine = false;
        }

        public override bool ExecuteAction()
        {
            bool bFlag = base.ExecuteAction();
            if (!bFlag)
            {
                return false;
            }

            SendBeforeEvent(this, ActionName);
            bFlag = MergePart();
            SendAfterEvent(this, GetActionInfo(bFlag));

            return bFlag;
        }

        private bool MergePart()
        {
            // Needs a non-empty path and at least one of MergeBody or MergeFace. With both false,
            // the action fails without calling OcxHelper. The defaults pass once ModelPath is set.
            // Name is not checked, so the empty default is sent.
            if (ModelPath.Equals("") || (!MergeBody && !MergeFace))
            {
                return false;
            }

            return MIROVIA.SViewDesigner.Frame.OcxHelper.MergePart(ModelPath, Name, MergeBody, MergeFace, EliminateBorderLine);
        }
    }
}
