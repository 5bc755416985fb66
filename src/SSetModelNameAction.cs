/*
 * Renames the part at ModelPath to Name through OcxHelper.RenamePart, between the before and after
 * events after the base check.
 */
using System;
using MIROVIA.SView.Base;

namespace MIROVIA.SView.JsonScript
{
    class SSetModelNameAction : SAction
    {
        public string ModelPath { get; set; }
        public string Name { get; set; }

        public SSetModelNameAction(SViewControl sviewControl)
            : base(sviewControl)
        {
            ModelPath = "";
            // Unless a script sets Name, the part is renamed to this literal default.
            Name = "default model name";
        }

        public override bool ExecuteAction()
        {
            bool bFlag = base.ExecuteAction();
            if (!bFlag)
            {
                return false;
            }

            SendBeforeEvent(this, ActionName);
            bFlag = SetModelName();
            SendAfterEvent(this, GetActionInfo(bFlag));

            return bFlag;
        }

        private bool SetModelName()
        {
            if (ModelPath.Equals(""))
            {
                return false;
            }

            MIROVIA.SViewDesigner.Frame.OcxHelper.RenamePart(ModelPath, Name);

            // The helper's result is not read, so any non-empty path reports success.
            return true;
        }
    }
}
