/*
 * Deletes a measurement by ID through OcxHelper.DeleteMeasure and returns that call's result. The
 * ID is sent as decimal text between the before and after events.
 */
using MIROVIA.SView.Base;

namespace MIROVIA.SView.JsonScript
{
    class SRemoveMeasureAction : SAction
    {
        public int MeasureID { get; set; }

        public SRemoveMeasureAction(SViewControl sviewControl)
            : base(sviewControl)
        {
            MeasureID = -1;
        }

        public override bool ExecuteAction()
        {
            bool bFlag = base.ExecuteAction();
            if (!bFlag)
            {
                return false;
            }

            SendBeforeEvent(this, ActionName);
            bFlag = RemoveMeasure();
            SendAfterEvent(this, GetActionInfo(bFlag));

            return bFlag;
        }

        private bool RemoveMeasure()
        {
            // The ID is not checked here, so an unset ID reaches OcxHelper as "-1".
            return MIROVIA.SViewDesigner.Frame.OcxHelper.DeleteMeasure(MeasureID.ToString());
        }
    }
}
