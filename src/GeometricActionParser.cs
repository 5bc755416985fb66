/*
 * Parses JSON instructions that create geometry (a point, a straight line, a polyline or a curve)
 * into actions for the viewer control. Each parser returns null for a missing JSON object.
 * Otherwise it builds one geometry item, fills it from the keys that are present and hands it to
 * the action through AddGeometryData before returning the action. All four parsers share the name,
 * style, color and size keys. The point takes one position, the line takes a start and an end
 * position, and the polyline and curve take a list of points. Coordinates are read as [x, y, z]
 * arrays and colors as [r, g, b, a] arrays, with each element cast to float.
 */
using System.Collections;
using MIROVIA.SView.Base;
using Newtonsoft.Json.Linq;
using MIROVIA.SViewDesigner.Frame;
using M3DSharp;

namespace MIROVIA.SView.JsonScript
{
    /// <summary>
    /// 创建点操作，解析JSON指令。
    /// </summary>
    public class SCreatePointParser : SActionParser
    {
        /// <summary>
        /// 构造函数。
        /// </summary>
        public SCreatePointParser()
        {
        }

        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="sviewControl">视景器</param>
        /// <param name="jsonObj">JSON对象</param>
        public SCreatePointParser(SViewControl sviewControl, JObject jsonObj)
            : base(sviewControl, jsonObj)
        {
        }

        /// <summary>
        /// 解析指令数据。
        /// </summary>
        /// <returns>解析后的指令数据</returns>
        public override SAction ExecuteParse()
        {
            if (jsonObj == null)
            {
                return null;
            }

            SCreatePointAction action = new SCreatePointAction(sviewControl);
            // The item is filled completely before AddGeometryData is called at the end, so each
            // call yields an action holding one point item.
            SActionPoint geoActionItem = new SActionPoint();

            if (jsonObj["name"] != null)
            {
                geoActionItem.Name = (string)jsonObj["name"];
            }

            // style and size are cast to int, so a JSON value that cannot convert to an integer
            // throws.
            if (jsonObj["style"] != null)
            {
                geoActionItem.Style = (int)jsonObj["style"];
            }

            // position follows x, y, z order. Only indices 0 to 2 are read, so a longer array is
            // accepted and a shorter one throws.
            if (jsonObj["position"] != null)
            {
                JArray posArray = (JArray)jsonObj["position"];
                Vector3 pos = new Vector3();
                pos.m_x = (float)posArray[0];
                pos.m_y = (float)posArray[1];
                pos.m_z = (float)posArray[2];
                geoActionItem.Position = pos;
            }

            // color needs four elements in r, g, b, a order. A three-element array such as [1, 0,
            // 0] throws on the alpha read because index 3 does not exist.
            if (jsonObj["color"] != null)
            {
                JArray rgbaArray = (JArray)jsonObj["color"];
                Color rgba = new Color();
                rgba.m_r = (float)rgbaArray[0];
                rgba.m_g = (float)rgbaArray[1];
                rgba.m_b = (float)rgbaArray[2];
                rgba.m_a = (float)rgbaArray[3];
                geoActionItem.Color = rgba;
            }

            if (jsonObj["size"] != null)
            {
                geoActionItem.Size = (int)jsonObj["size"];
            }

            // Attaching happens only after every key has been read, so a cast failure above ends
            // the call with an exception and no action is returned.
            action.AddGeometryData(geoActionItem);

            return action;
        }
    }

    /// <summary>
    /// 创建线条操作，解析JSON指令。
    /// </summary>
    public class SCreateLineParser : SActionParser
    {
        /// <summary>
        /// 构造函数。
        /// </summary>
        public SCreateLineParser()
        {
        }

        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="sviewControl">视景器</param>
        /// <param name="jsonObj">JSON对象</param>
        public SCreateLineParser(SViewControl sviewControl, JObject jsonObj)
            : base(sviewControl, jsonObj)
        {
        }

        /// <summary>
        /// 解析指令数据。
        /// </summary>
        /// <returns>解析后的指令数据</returns>
        public override SAction ExecuteParse()
        {
            if (jsonObj == null)
            {
                return null;
            }

            SCreateLineAction action = new SCreateLineAction(sviewControl);
            SActionLine geoActionItem = new SActionLine();

            if (jsonObj["name"] != null)
            {
                geoActionItem.Name = (string)jsonObj["name"];
            }

            if (jsonObj["style"] != null)
            {
                geoActionItem.Style = (int)jsonObj["style"];
            }

            // startPos and endPos are read independently; a line with only one of them present
            // leaves the other at the item's default.
            if (jsonObj["startPos"] != null)
            {
                JArray startPosArray = (JArray)jsonObj["startPos"];
                Vector3 startPos = new Vector3();
                startPos.m_x = (float)startPosArray[0];
                startPos.m_y = (float)startPosArray[1];
                startPos.m_z = (float)startPosArray[2];
                geoActionItem.StartPos = startPos;
            }

            if (jsonObj["endPos"] != null)
            {
                JArray endPosArray = (JArray)jsonObj["endPos"];
                Vector3 endPos = new Vector3();
                endPos.m_x = (float)endPosArray[0];
                endPos.m_y = (float)endPosArray[1];
                endPos.m_z = (float)endPosArray[2];
                geoActionItem.EndPos = endPos;
            }

            if (jsonObj["color"] != null)
            {
                JArray rgbaArray = (JArray)jsonObj["color"];
                Color rgba = new Color();
                rgba.m_r = (float)rgbaArray[0];
                rgba.m_g = (float)rgbaArray[1];
                rgba.m_b = (float)rgbaArray[2];
                rgba.m_a = (float)rgbaArray[3];
                geoActionItem.Color = rgba;
            }

            if (jsonObj["size"] != null)
            {
                geoActionItem.Size = (int)jsonObj["size"];
            }

            // As with the point, exactly one line item is attached per parse.
            action.AddGeometryData(geoActionItem);

            return action;
        }
    }

    /// <summary>
    /// 创建折线操作，解析JSON指令。
    /// </summary>
    public class SCreatePolylineParser : SActionParser
    {
        /// <summary>
        /// 构造方法。
        /// </summary>
        public SCreatePolylineParser()
        {
        }

        /// <summary>
        /// 构造方法。
        /// </summary>
        /// <param name="sviewControl">视景器</param>
        /// <param name="jsonObj">JSON对象</param>
        public SCreatePolylineParser(SViewControl sviewControl, JObject jsonObj)
            : base(sviewControl, jsonObj)
        {
        }

        /// <summary>
        /// 解析指令数据。
        /// </summary>
        /// <returns>解析后的指令数据</returns>
        public override SAction ExecuteParse()
        {
            if (jsonObj == null)
            {
                return null;
            }

            SCreatePolylineAction action = new SCreatePolylineAction(sviewControl);
            SActionPolyline geoActionItem = new SActionPolyline();

            if (jsonObj["name"] != null)
            {
                geoActionItem.Name = (string)jsonObj["name"];
            }

            if (jsonObj["style"] != null)
            {
                geoActionItem.Style = (int)jsonObj["style"];
            }

            if (jsonObj["color"] != null)
            {
                JArray rgbaArray = (JArray)jsonObj["color"];
                Color rgba = new Color();
                rgba.m_r = (float)rgbaArray[0];
                rgba.m_g = (float)rgbaArray[1];
                rgba.m_b = (float)rgbaArray[2];
                rgba.m_a = (float)rgbaArray[3];
                geoActionItem.Color = rgba;
            }

            if (jsonObj["size"] != null)
            {
                geoActionItem.Size = (int)jsonObj["size"];
            }

            // points is an array of arrays. For example [[0, 0, 0], [1, 2, 3]] becomes a list of
            // two Vector3 values in the same order.
            if (jsonObj["points"] != null)
            {
                JArray array = (JArray)jsonObj["points"];
                // Each element is cast to JArray, so a bare number inside points makes the cast
                // throw instead of being skipped.
                JArray point = (JArray)array.First;
                // The list is created only when a first element exists, so "points": [] assigns
                // null to Points rather than an empty list.
                ArrayList pointList = null;
                if (point != null)
                {
                    pointList = new ArrayList();
                }
                while (point != null)
                {
                    Vector3 pos = new Vector3();
                    pos.m_x = (float)point[0];
                    pos.m_y = (float)point[1];
                    pos.m_z = (float)point[2];
                    pointList.Add(pos);
                    // Next returns the following sibling, or null after the last one, which ends
                    // the loop.
                    point = (JArray)point.Next;
                }
                geoActionItem.Points = pointList;
            }

            action.AddGeometryData(geoActionItem);

            return action;
        }
    }

    /// <summary>
    /// 创建曲线操作，解析JSON指令。
    /// </summary>
    public class SCreateCurveParser : SActionParser
    {
        /// <summary>
        /// 构造函数。
        /// </summary>
        public SCreateCurveParser()
        {
        }

        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="sviewControl">视景器</param>
        /// <param name="jsonObj">JSON对象</param>
        public SCreateCurveParser(SViewControl sviewControl, JObject jsonObj)
            : base(sviewControl, jsonObj)
        {
        }

        /// <summary>
        /// 解析指令数据。
        /// </summary>
        /// <returns>解析后的指令数据</returns>
        public override SAction ExecuteParse()
        {
            if (jsonObj == null)
            {
                return null;
            }

            // The curve parser reads the same keys in the same way as the polyline parser; only
            // the action and item types differ.
            SCreateCurveAction action = new SCreateCurveAction(sviewControl);
            SActionCurve geoActionItem = new SActionCurve();

            if (jsonObj["name"] != null)
            {
                geoActionItem.Name = (string)jsonObj["name"];
            }

            if (jsonObj["style"] != null)
            {
                geoActionItem.Style = (int)jsonObj["style"];
            }

            if (jsonObj["color"] != null)
            {
                JArray rgbaArray = (JArray)jsonObj["color"];
                Color rgba = new Color();
                rgba.m_r = (float)rgbaArray[0];
                rgba.m_g = (float)rgbaArray[1];
                rgba.m_b = (float)rgbaArray[2];
                rgba.m_a = (float)rgbaArray[3];
                geoActionItem.Color = rgba;
            }

            if (jsonObj["size"] != null)
            {
                geoActionItem.Size = (int)jsonObj["size"];
            }

            // Points are taken in array order. This parser sets no lower limit on how many are
            // given, so a single point is accepted here.
            if (jsonObj["points"] != null)
            {
                JArray array = (JArray)jsonObj["points"];
                JArray point = (JArray)array.First;
                ArrayList pointList = null;
                if (point != null)
                {
                    pointList = new ArrayList();
                }
                while (point != null)
                {
                    Vector3 pos = new Vector3();
                    pos.m_x = (float)point[0];
                    pos.m_y = (float)point[1];
                    pos.m_z = (float)point[2];
                    pointList.Add(pos);
                    point = (JArray)point.Next;
                }
                geoActionItem.Points = pointList;
            }

            action.AddGeometryData(geoActionItem);

            return action;
        }
    }
}
