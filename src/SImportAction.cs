/*
 * Imports FilePath with the format code Type through OcxHelper.ImportFile and returns that call's
 * result. It runs between the before and after events after the base check.
 */
using System;
using MIROVIA.SView.Base;

namespace MIROVIA.SView.JsonScript
{
    public class SImportAction : SAction
    {
        public int Type { get; set; }
        public string FilePath { get; set; }

        public SImportAction(SViewControl sviewControl)
            : base(sviewControl)
        {
            Type = 0;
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
            bFlag = Import();
            SendAfterEvent(this, GetActionInfo(bFlag));

            return bFlag;
        }

        private bool Import()
        {
            // Unlike export, Type 0 is also rejected here, so the constructor defaults fail until
            // both Type and FilePath are set. FilePath must not be null.
            if (Type == 0 || FilePath.Equals(""))
            {
                return false;
            }

            return MIROVIA.SViewDesigner.Frame.OcxHelper.ImportFile(Type, FilePath);
        }
    }
}
