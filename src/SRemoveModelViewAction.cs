/*
 * Deletes a model view by ID through OcxHelper.ModelViewDeleteView, passing the ID as text
 * together with the Undo flag.
 */
using MIROVIA.SView.Base;

namespace MIROVIA.SView.JsonScript
{
    class SRemoveModelViewAction : SAction
    {
        public int ModelViewID { get; set; }

        public bool Undo { get; set; }

        public SRemoveModelViewAction(SViewControl sviewControl)
            : base(sviewControl)
        {
            ModelViewID = -1;
            Undo = false;
        }

        public override bool ExecuteAction()
        {
            bool bFlag = base.ExecuteAction();
            if (!bFlag)
            {
                return false;
            }

            // This check runs before SendBeforeEvent, so an unset ID returns false with no events
            // raised at all.
            if (ModelViewID == -1)
            {
                return false;
            }

            SendBeforeEvent(this, ActionName);
            bFlag = RemoveModelView();
            SendAfterEvent(this, GetActionInfo(bFlag));

            return bFlag;
        }

        private bool RemoveModelView()
        {
            MIROVIA.SViewDesigner.Frame.OcxHelper.ModelViewDeleteView(ModelViewID.ToString(), Undo);
            // The helper's result is not read, so a set ID always reports success.
            return true;
        }
    }
}
