/*
 * Collects hotspot descriptions through AddHotspot and creates them one after another when the
 * action runs. ExecuteAction runs the base check, then calls CreateHotspot between the before and
 * after events and returns its result.
 */
using System;
using System.Collections;
using MIROVIA.SView.Base;

namespace MIROVIA.SView.JsonScript
{
    class SCreateHotspotAction : SAction
    {
        /// <summary>
        /// AddHotspot only adds SActionHotspot, but the field is public. Any other item type makes
        /// the cast in CreateHotspot throw InvalidCastException.
        /// </summary>
        public ArrayList hotspotList;

        public SCreateHotspotAction(SViewControl sviewControl)
            : base(sviewControl)
        {
            hotspotList = new ArrayList();
        }

        public void AddHotspot(MIROVIA.SViewDesigner.Frame.SActionHotspot actionHotspot)
        {
            hotspotList.Add(actionHotspot);
        }

        public override bool ExecuteAction()
        {
            bool bFlag = base.ExecuteAction();
            if (!bFlag)
            {
                return false;
            }

            SendBeforeEvent(this, ActionName);
            bFlag = CreateHotspot();
            SendAfterEvent(this, GetActionInfo(bFlag));

            return bFlag;
        }

        private bool CreateHotspot()
        {
            // An empty list counts as failure, so an action with no hotspots returns false and
            // OcxHelper is never called.
            if (sviewControl == null || hotspotList.Count <= 0)
            {
                return false;
            }

            bool bFlag = true;
            foreach (var item in hotspotList)
            {
                MIROVIA.SViewDesigner.Frame.SActionHotspot actionHotspot = (MIROVIA.SViewDesigner.Frame.SActionHotspot)item;
                // The loop stops at the first hotspot OcxHelper fails to create. Hotspots created
                // before it stay, and later ones are not tried. Example: with three items and the
                // second failing, only the first is created and the result is false.
                if (!MIROVIA.SViewDesigner.Frame.OcxHelper.CreateHotspot(actionHotspot))
                {
                    bFlag = false;
                    break;
                }
            }

            return bFlag;
        }
    }
}
