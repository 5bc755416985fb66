/*
 * Decomposes the part at ModelPath by handing the path to OcxHelper.DecomposePart, whose result
 * becomes the action's result. It runs between the before and after events once the base check
 * passes.
 */
using MIROVIA.SView.Base;

namespace MIROVIA.SView.JsonScript
{
    public class SDecomposePartAction : SAction
    {
        public string ModelPath { get; set; }

        public SDecomposePartAction(SViewControl sviewControl)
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
            bFlag = DecomposePart();
            SendAfterEvent(this, GetActionInfo(bFlag));

            return bFlag;
        }

        private bool DecomposePart()
        {
            // Only the empty string is rejected here. The comparison uses ==, so a null path
            // passes this check and is handed on.
            if (ModelPath == "")
            {
                return false;
            }

            return MIROVIA.SViewDesigner.Frame.OcxHelper.DecomposePart(ModelPath);
        }
    }
}
