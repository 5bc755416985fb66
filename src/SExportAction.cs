/*
 * Exports to FilePath in the format chosen by Type through OcxHelper.ExportFile and returns that
 * call's result. It runs between the before and after events after the base check.
 */
using System;
using MIROVIA.SView.Base;

namespace MIROVIA.SView.JsonScript
{
    public class SExportAction : SAction
    {
        public int Type { get; set; }
        public string FilePath { get; set; }

        public SExportAction(SViewControl sviewControl)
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
            bFlag = Export();
            SendAfterEvent(this, GetActionInfo(bFlag));

            return bFlag;
        }

        private bool Export()
        {
            // Only an empty path is rejected. Any Type, including the default 0, goes through
            // unchecked. FilePath must not be null, because Equals is called on it.
            if (FilePath.Equals(""))
            {
                return false;
            }

            return MIROVIA.SViewDesigner.Frame.OcxHelper.ExportFile(Type, FilePath);
        }
    }
}
