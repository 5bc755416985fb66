/*
 * Switches the display to the model view with ModelViewID through OcxHelper.SetModelViewByID,
 * between the before and after events after the base check.
 */
using MIROVIA.SView.Base;

namespace MIROVIA.SView.JsonScript
{
    class SShowModelViewAction : SAction
    {
        public int ModelViewID { get; set; }

        public SShowModelViewAction(SViewControl sviewControl)
            : base(sviewControl)
        {
            ModelViewID = -1;
        }

        public override bool ExecuteAction()
        {
            bool bFlag = base.ExecuteAction();
            if (!bFlag)
            {
                return false;
            }

            // An unset ID of -1 returns false here, before SendBeforeEvent, so no events are
            // raised.
            if (ModelViewID == -1)
            {
                return false;
            }

            SendBeforeEvent(this, ActionName);
            bFlag = ShowModelView();
            SendAfterEvent(this, GetActionInfo(bFlag));

            return bFlag;
        }

        /// <summary>
        /// Public, so calling it directly skips the base check, the -1 check and both events. It
        /// always returns true.
        /// </summary>
        public bool ShowModelView()
        {
            MIROVIA.SViewDesigner.Frame.OcxHelper.SetModelViewByID(ModelViewID);
            return true;
        }
    }
}
