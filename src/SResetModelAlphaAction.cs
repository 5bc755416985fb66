/*
 * Restores alpha on every model named in a semicolon-separated ModelPath. Each non-empty segment
 * is prefixed, looked up on the control, and RestoreAlpha is called on each model found. The whole
 * step runs between the before and after events.
 */
using System;
using MIROVIA.SView.Base;

namespace MIROVIA.SView.JsonScript
{
    class SResetModelAlphaAction : SAction
    {
        public string ModelPath { get; set; }

        public SResetModelAlphaAction(SViewControl sviewControl)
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
            bFlag = ResetModelAlpha();
            SendAfterEvent(this, GetActionInfo(bFlag));

            return bFlag;
        }

        private bool ResetModelAlpha()
        {
            if (ModelPath.Equals(""))
            {
                return false;
            }

            bool bFlag = false;
            // Splits on ";", where IgnoreCase has no effect. Example: "A;;B;" yields "A", "", "B",
            // "", and only A and B are looked up.
            string[] aryPath = System.Text.RegularExpressions.Regex.Split(ModelPath, ";", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            foreach (string strObjectPath in aryPath)
            {
                if (string.IsNullOrEmpty(strObjectPath))
                {
                    continue;
                }

                // Each segment gets the "M3D|MAIN|" prefix here, so entries in ModelPath are
                // written without it.
                string strM3DObjectPath = "M3D|MAIN|" + strObjectPath;
                M3DCLI.SModel model = sviewControl.GetModelByPath(strM3DObjectPath);
                if (model != null)
                {
                    model.RestoreAlpha();
                    // Becomes true once any model is found. Missing paths are skipped silently, so
                    // "A;X" with X absent still returns true.
                    bFlag = true;
                }
            }

            return bFlag;
            
        }
    }
}
