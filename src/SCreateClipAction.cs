/*
 * Creates a named clip plane from a direction vector and a position, with flags for showing the
 * clip and cut planes. ExecuteAction runs the base check, wraps CreateClip in the before and after
 * events, and returns CreateClip's result.
 */
using MIROVIA.SView.Base;

namespace MIROVIA.SView.JsonScript
{
    class SCreateClipAction : SAction
    {
        public string Name { get; set; }

        public M3DSharp.Vector3 Direction { get; set; }

        public M3DSharp.Vector3 Position { get; set; }

        public bool ShowClipPlane { get; set; }

        public bool ShowCutPlane { get; set; }


        public SCreateClipAction(SViewControl sviewControl)
            : base(sviewControl)
        {
            Name = "";
            // Direction and Position start null and must be assigned before execution, or
            // CreateClip fails without calling OcxHelper.
            Direction = null;
            Position = null;
            ShowClipPlane = true;
            ShowCutPlane = true;
        }

        public override bool ExecuteAction()
        {
            bool bFlag = base.ExecuteAction();
            if (!bFlag)
            {
                return false;
            }

            SendBeforeEvent(this, ActionName);
            bFlag = CreateClip();
            SendAfterEvent(this, GetActionInfo(bFlag));

            return bFlag;
        }

        private bool CreateClip()
        {
            if (Direction == null || Position == null)
            {
                return false;
            }

            // The action's outcome is whatever OcxHelper.CreateClipPlane returns. Name is passed
            // as is, so the empty default is sent unless a script sets it.
            return MIROVIA.SViewDesigner.Frame.OcxHelper.CreateClipPlane(Name, Direction, Position, ShowClipPlane, ShowCutPlane);
        }
    }
}
