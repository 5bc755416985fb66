/*
 * Saves data chosen by Type to FilePath. It dispatches to one of eight OcxHelper save methods and
 * returns that method's result. This runs between the before and after events after the base
 * check.
 */
using System;
using MIROVIA.SView.Base;

namespace MIROVIA.SView.JsonScript
{
    public class SSaveAction : SAction
    {
        /// <summary>
        /// Type is not set by the constructor, so it defaults to 0, which selects the SaveFile
        /// branch.
        /// </summary>
        public int Type { get; set; }
        public string FilePath { get; set; }

        /// <summary>
        /// Read only for Types 6 and 7, and never checked for empty.
        /// </summary>
        public string ModelPath { get; set; }

        public SSaveAction(SViewControl sviewControl)
            : base(sviewControl)
        {
            FilePath = "";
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
            bFlag = Save();
            SendAfterEvent(this, GetActionInfo(bFlag));

            return bFlag;
        }

        private bool Save()
        {
            if (FilePath.Equals(""))
            {
                return false;
            }

            // Mapping: 0 SaveFile with an empty first argument, 1 SaveModelView, 2 SaveHotspot, 3
            // SaveNote, 4 SaveMeasure, 5 SaveLight, 6 SaveSinglePart using ModelPath, and 7
            // SaveMultipleParts using ModelPath and the literal "svlx".
            if (Type == 0)
            {
                return MIROVIA.SViewDesigner.Frame.OcxHelper.SaveFile("", FilePath);
            }
            else if (Type == 1)
            {
                return MIROVIA.SViewDesigner.Frame.OcxHelper.SaveModelView(FilePath);
            }
            else if (Type == 2)
            {
                return MIROVIA.SViewDesigner.Frame.OcxHelper.SaveHotspot(FilePath);
            }
            else if (Type == 3)
            {
                return MIROVIA.SViewDesigner.Frame.OcxHelper.SaveNote(FilePath);
            }
            else if (Type == 4)
            {
                return MIROVIA.SViewDesigner.Frame.OcxHelper.SaveMeasure(FilePath);
            }
            else if (Type == 5)
            {
                return MIROVIA.SViewDesigner.Frame.OcxHelper.SaveLight(FilePath);
            }
            else if (Type == 6)
            {
                return MIROVIA.SViewDesigner.Frame.OcxHelper.SaveSinglePart(ModelPath, FilePath);
            }
            else if (Type == 7)
            {
                return MIROVIA.SViewDesigner.Frame.OcxHelper.SaveMultipleParts(ModelPath, FilePath, "svlx");
            }
            else
            {
                // Any other Type, such as 8 or -1, returns true without saving anything.
                return true;
            }
            
        }
    }
}
