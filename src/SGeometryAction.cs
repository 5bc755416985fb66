/*
 * A base action gathers geometry data items, and four subclasses create points, lines, polylines
 * or curves from them. Each subclass's ExecuteAction runs the base check and raises the before
 * event. It then loops over the shared list calling the matching OcxHelper method, raises the
 * after event and returns the outcome. The list is filled through AddGeometryData before
 * execution. Its items are cast to the subclass's own data type, so one action instance should
 * hold only that type.
 */
using System;
using MIROVIA.SView.Base;
using System.Collections;

namespace MIROVIA.SView.JsonScript
{
    public class SGeometryAction : SAction
    {
        /// <summary>
        /// Stays null until the first AddGeometryData call. Every create method checks for null and
        /// for an empty list and returns false in both cases.
        /// </summary>
        public ArrayList geometryDataList;

        public SGeometryAction(SViewControl sviewControl)
            : base(sviewControl)
        {

        }

        public void AddGeometryData(MIROVIA.SViewDesigner.Frame.SActionGeometryData geometry)
        {
            // Null items are dropped silently, so the list never holds null and the subclass casts
            // never meet one.
            if (geometry == null)
            {
                return;
            }

            if (geometryDataList == null)
            {
                // The list is created lazily here, so an action with no data added keeps a null
                // list.
                geometryDataList = new ArrayList();
            }
            geometryDataList.Add(geometry);
        }
    }

    /// <summary>
    /// Creates each list item as a point. Every item must be an SActionPoint, or the cast in
    /// CreatePoint throws InvalidCastException.
    /// </summary>
    public class SCreatePointAction : SGeometryAction
    {
        public SCreatePointAction(SViewControl sviewControl)
            : base(sviewControl)
        {
        }

        public override bool ExecuteAction()
        {
            bool bFlag = base.ExecuteAction();
            if (!bFlag)
            {
                return false;
            }

            SendBeforeEvent(this, ActionName);
            bFlag = CreatePoint();
            SendAfterEvent(this, GetActionInfo(bFlag));

            return bFlag;
        }

        private bool CreatePoint()
        {
            if (geometryDataList == null || geometryDataList.Count <= 0)
            {
                return false;
            }

            bool bFlag = true;
            // The loop stops at the first failure, and points created earlier stay in place.
            // Example: for items p1, p2 and p3 with p2 failing, p1 is created, p3 is never tried,
            // and the result is false.
            foreach (var item in geometryDataList)
            {
                if (!MIROVIA.SViewDesigner.Frame.OcxHelper.CreatePoint((MIROVIA.SViewDesigner.Frame.SActionPoint)item))
                {
                    bFlag = false;
                    break;
                }
            }
            
            return bFlag;
        }
    }

    /// <summary>
    /// Same flow as the point action, but every item must be an SActionLine and goes to
    /// OcxHelper.CreateLine.
    /// </summary>
    public class SCreateLineAction : SGeometryAction
    {
        public SCreateLineAction(SViewControl sviewControl)
            : base(sviewControl)
        {
        }

        public override bool ExecuteAction()
        {
            bool bFlag = base.ExecuteAction();
            if (!bFlag)
            {
                return false;
            }

            SendBeforeEvent(this, ActionName);
            bFlag = CreateLine();
            SendAfterEvent(this, GetActionInfo(bFlag));

            return bFlag;
        }

        private bool CreateLine()
        {
            if (geometryDataList == null || geometryDataList.Count <= 0)
            {
                return false;
            }

            bool bFlag = true;
            // Stops at the first line that fails, leaving earlier lines created and reporting
            // false.
            foreach (var item in geometryDataList)
            {
                if (!MIROVIA.SViewDesigner.Frame.OcxHelper.CreateLine((MIROVIA.SViewDesigner.Frame.SActionLine)item))
                {
                    bFlag = false;
                    break;
                }
            }

            return bFlag;
        }
    }

    /// <summary>
    /// Same flow for polylines. Each item must be an SActionPolyline.
    /// </summary>
    public class SCreatePolylineAction : SGeometryAction
    {
        public SCreatePolylineAction(SViewControl sviewControl)
            : base(sviewControl)
        {
        }

        public override bool ExecuteAction()
        {
            bool bFlag = base.ExecuteAction();
            if (!bFlag)
            {
                return false;
            }

            SendBeforeEvent(this, ActionName);
            bFlag = CreatePolyline();
            SendAfterEvent(this, GetActionInfo(bFlag));

            return bFlag;
        }

        private bool CreatePolyline()
        {
            if (geometryDataList == null || geometryDataList.Count <= 0)
            {
                return false;
            }

            bool bFlag = true;
            // Stops at the first failed polyline, and earlier ones are not removed.
            foreach (var item in geometryDataList)
            {
                if (!MIROVIA.SViewDesigner.Frame.OcxHelper.CreatePolyline((MIROVIA.SViewDesigner.Frame.SActionPolyline)item))
                {
                    bFlag = false;
                    break;
                }
            }

            return bFlag;
        }
    }

    /// <summary>
    /// Same flow for curves. Each item must be an SActionCurve, or the cast throws.
    /// </summary>
    public class SCreateCurveAction : SGeometryAction
    {
        public SCreateCurveAction(SViewControl sviewControl)
            : base(sviewControl)
        {
        }

        public override bool ExecuteAction()
        {
            bool bFlag = base.ExecuteAction();
            if (!bFlag)
            {
                return false;
            }

            SendBeforeEvent(this, ActionName);
            bFlag = CreateCurve();
            SendAfterEvent(this, GetActionInfo(bFlag));

            return bFlag;
        }

        private bool CreateCurve()
        {
            if (geometryDataList == null || geometryDataList.Count <= 0)
            {
                return false;
            }

            bool bFlag = true;
            // Stops at the first failed curve, and earlier curves stay created.
            foreach (var item in geometryDataList)
            {
                if (!MIROVIA.SViewDesigner.Frame.OcxHelper.CreateCurve((MIROVIA.SViewDesigner.Frame.SActionCurve)item))
                {
                    bFlag = false;
                    break;
                }
            }

            return bFlag;
        }
    }
}
