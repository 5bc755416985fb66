/*
 * Moves every model named in a semicolon-separated ModelPath to the same world Position. Each
 * non-empty segment is prefixed with "M3D|MAIN|", looked up on the control, and SetWorldPosition
 * is called on each model found. The whole step runs between the before and after events.
 */
using System;
using MIROVIA.SView.Base;
using M3DSharp;

namespace MIROVIA.SView.JsonScript
{
    class SSetModelWorldPositionAction : SAction
    {
        public string ModelPath { get; set; }

        public M3DSharp.Vector3 Position { get; set; }

        public SSetModelWorldPositionAction(SViewControl sviewControl)
            : base(sviewControl)
        {
            ModelPath = "";
            Position = null;
        }

        public override bool ExecuteAction()
        {
            bool bFlag = base.ExecuteAction();
            if (!bFlag)
            {
                return false;
            }

            SendBeforeEvent(this, ActionName);
            bFlag = SetModelWorldPosition();
            SendAfterEvent(this, GetActionInfo(bFlag));

            return bFlag;
        }

        private bool SetModelWorldPosition()
        {
            // Both a non-empty path and a position are required. The null default for Position
            // fails here, before any lookup.
            if (ModelPath.Equals("") || Position == null)
            {
                return false;
            }

            bool bFlag = false;
            // Example: "A;B;" yields "A", "B", "". The trailing empty entry is skipped, and both A
            // and B get the same Position rather than an offset.
            string[] aryPath = System.Text.RegularExpressions.Regex.Split(ModelPath, ";", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            foreach (string strObjectPath in aryPath)
            {
                if (string.IsNullOrEmpty(strObjectPath))
                {
                    continue;
                }

                string strM3DObjectPath = "M3D|MAIN|" + strObjectPath;
                M3DCLI.SModel model = sviewControl.GetModelByPath(strM3DObjectPath);
                if (model != null)
                {
                    model.SetWorldPosition(Position);
                    // True once any model is moved. Unknown paths are skipped silently, so one
                    // match among several names is enough for success.
                    bFlag = true;
                }
            }

            return bFlag;
        }
    }
}
