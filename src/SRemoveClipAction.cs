/*
 * Deletes the clip planes whose IDs are held in ClipIDList through OcxHelper.DeleteClipPlane. The
 * deletion runs between the before and after events after the base check.
 */
using MIROVIA.SView.Base;
using System.Collections;

namespace MIROVIA.SView.JsonScript
{
    class SRemoveClipAction : SAction
    {
        /// <summary>
        /// Not set by the constructor, so it stays null until a script assigns it, and a null list
        /// fails the action.
        /// </summary>
        public ArrayList ClipIDList;

        public SRemoveClipAction(SViewControl sviewControl)
            : base(sviewControl)
        {}

        public override bool ExecuteAction()
        {
            bool bFlag = base.ExecuteAction();
            if (!bFlag)
            {
                return false;
            }

            SendBeforeEvent(this, ActionName);
            bFlag = RemoveClip();
            SendAfterEvent(this, GetActionInfo(bFlag));

            return bFlag;
        }

        private bool RemoveClip()
        {
            // Only null is rejected. An empty list is still passed on, and OcxHelper's result
            // decides the outcome.
            if (ClipIDList == null)
            {
                return false;
            }

            return MIROVIA.SViewDesigner.Frame.OcxHelper.DeleteClipPlane(ClipIDList);
            
        }
    }
}
