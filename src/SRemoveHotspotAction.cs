/*
 * Removes one hotspot by ID through OcxHelper.HotSpotRemove, which receives the ID as text.
 * Example: 7 is sent as "7".
 */
using MIROVIA.SView.Base;

namespace MIROVIA.SView.JsonScript
{
    class SRemoveHotspotAction : SAction
    {
        public int HotspotID { get; set; }

        public SRemoveHotspotAction(SViewControl sviewControl)
            : base(sviewControl)
        {
            // -1 marks the ID as unset.
            HotspotID = -1;
        }

        public override bool ExecuteAction()
        {
            bool bFlag = base.ExecuteAction();
            if (!bFlag)
            {
                return false;
            }

            SendBeforeEvent(this, ActionName);
            bFlag = RemoveHotspot();
            SendAfterEvent(this, GetActionInfo(bFlag));

            return bFlag;
        }

        private bool RemoveHotspot()
        {
            // Fails when there is no control or the ID is still -1. Other negative IDs are passed
            // on unchanged.
            if (sviewControl == null || HotspotID == -1)
            {
                return false;
            }

            return MIROVIA.SViewDesigner.Frame.OcxHelper.HotSpotRemove(HotspotID.ToString());
        }
    }
}
