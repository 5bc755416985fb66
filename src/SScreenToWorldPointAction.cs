/*
 * Converts ScreenPoint to a world point through the control. The action succeeds when the
 * conversion yields a non-null result. This runs between the before and after events after the
 * base check.
 */
using MIROVIA.SView.Base;
using M3DSharp;

namespace MIROVIA.SView.JsonScript
{
    class SScreenToWorldPointAction : SAction
    {
        public M3DSharp.Vector2 ScreenPoint { get; set; }

        public SScreenToWorldPointAction(SViewControl sviewControl)
            : base(sviewControl)
        {
            ScreenPoint = null;
        }

        public override bool ExecuteAction()
        {
            bool bFlag = base.ExecuteAction();
            if (!bFlag)
            {
                return false;
            }

            SendBeforeEvent(this, ActionName);
            bFlag = ScreenToWorldPoint();
            SendAfterEvent(this, GetActionInfo(bFlag));

            return bFlag;
        }

        private bool ScreenToWorldPoint()
        {
            if (ScreenPoint == null)
            {
                return false;
            }
            // The converted point itself is not kept or reported. Only whether it is non-null
            // decides the result, and a null ScreenPoint fails earlier.
            return sviewControl.ScreenToWorldPoint(ScreenPoint.m_x, ScreenPoint.m_y) != null;
        }
    }
}
