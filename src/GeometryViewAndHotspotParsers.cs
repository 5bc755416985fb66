/*
 * Parsers that turn script entries into geometry, view, selection and hotspot operations. The
 * SCommandParser subclasses ignore the JSON and build a command from the view control alone. The
 * two SActionParser subclasses read hotspot fields from the JSON object given to their constructor
 * and copy them onto an action. SCreateHotspotParser fills one SActionHotspot from optional keys,
 * including a three-number position and a camera array of any length, and adds it to a create
 * action. SRemoveHotspotParser sets only the hotspot id on a remove action.
 */
using M3DSharp;
using MIROVIA.SView.Base;

namespace MIROVIA.SView.JsonScript
{
    /// <summary>
    /// 刨切实体体命令解析器
    /// </summary>
    class SDescomposeModelCommandParser : SCommandParser
    {
        public SDescomposeModelCommandParser():
            base()
        {
        }

        public override SCommand ExecuteParse()
        {
            // No script arguments are read. The created command depends only on the view control
            // set on this parser.
            return new SDescomposeModelCommand(sviewControl);
        }
    }

    /// <summary>
    /// 曲面光顺命令解析器
    /// </summary>
    class SSimplifyFacesCommandParser : SCommandParser
    {
        public SSimplifyFacesCommandParser()
            :base()
        {
        }

        public override SCommand ExecuteParse()
        {
            return new SSimplifyFacesCommand(sviewControl);
        }
    }

    /// <summary>
    /// 构建点命令解析器
    /// </summary>
    class SCreatePointCommandParser : SCommandParser
    {
        public SCreatePointCommandParser()
            : base()
        {
        }

        public override SCommand ExecuteParse()
        {
            return new SCreatePointCommand(sviewControl);
        }
    }

    /// <summary>
    /// 构建直线命令解析器
    /// </summary>
    class SCreateLineCommandParser : SCommandParser
    {
        public SCreateLineCommandParser()
            : base()
        {

        }

        public override SCommand ExecuteParse()
        {
            return new SCreateLineCommand(sviewControl);
        }
    }

    /// <summary>
    /// 构建折线命令解析器
    /// </summary>
    class SCreatePolylineCommandParser : SCommandParser
    {
        public SCreatePolylineCommandParser()
            : base()
        {

        }

        public override SCommand ExecuteParse()
        {
            return new SCreatePolylineCommand(sviewControl);
        }
    }

    /// <summary>
    /// 构建曲线命令解析器
    /// </summary>
    class SCreateCurveCommandParser : SCommandParser
    {
        public SCreateCurveCommandParser()
            : base()
        {

        }

        public override SCommand ExecuteParse()
        {
            return new SCreateCurveCommand(sviewControl);
        }
    }

    /// <summary>
    /// 构建扫掠体命令解析器
    /// </summary>
    class SCreateScanBodyCommandParser : SCommandParser
    {
        public SCreateScanBodyCommandParser()
            : base()
        {

        }

        public override SCommand ExecuteParse()
        {
            return new SCreateScanBodyCommand(sviewControl);
        }
    }

    /// <summary>
    /// Unlike the command parsers above, this parser gets its view control and JSON object through
    /// its constructor and returns an SAction rather than an SCommand.
    /// </summary>
    public class SRemoveHotspotParser : SActionParser
    {
        public SRemoveHotspotParser()
            : base()
        {
        }

        /// <summary>
        /// Both values are handed straight to SActionParser. ExecuteParse reads jsonObj and
        /// sviewControl from there.
        /// </summary>
        public SRemoveHotspotParser(SViewControl sviewControl, Newtonsoft.Json.Linq.JObject jsonObj)
            : base(sviewControl, jsonObj)
        {
        }

        public override SAction ExecuteParse()
        {
            // With no JSON object there is nothing to parse, so the method returns null instead of
            // an action. Callers must handle a null result.
            if (null == jsonObj)
                return null;

            SRemoveHotspotAction action = new SRemoveHotspotAction(sviewControl);

            // The id key is optional. When it is missing, HotspotID keeps whatever value
            // SRemoveHotspotAction gives it, and the action is still returned.
            if(null != jsonObj["id"])
                action.HotspotID = (int)jsonObj["id"];

            return action;
        }
    }

    public class SCreateHotspotParser : SActionParser
    {
        public SCreateHotspotParser()
            : base()
        {
        }

        public SCreateHotspotParser(SViewControl sviewControl, Newtonsoft.Json.Linq.JObject jsonObj)
            : base(sviewControl, jsonObj)
        {
        }

        public override SAction ExecuteParse()
        {
            if (null == jsonObj)
                return null;

            // A single hotspot description is built and attached to the action. Each key below is
            // optional and is copied only when present, so missing keys leave the SActionHotspot
            // defaults in place.
            SCreateHotspotAction action = new SCreateHotspotAction(sviewControl);
            MIROVIA.SViewDesigner.Frame.SActionHotspot actionHotspot = new MIROVIA.SViewDesigner.Frame.SActionHotspot();
            if (null != jsonObj["name"])
                actionHotspot.Name = (string)jsonObj["name"];

            if (null != jsonObj["visible"])
                actionHotspot.Visible = (bool)jsonObj["visible"];

            if (null != jsonObj["description"])
                actionHotspot.Description = (string)jsonObj["description"];

            // The three id fields are read as integers through Newtonsoft's explicit int
            // conversion, so each value has to be a number that converts to int.
            if (null != jsonObj["modelViewID"])
                actionHotspot.ModelViewID = (int)jsonObj["modelViewID"];

            if (null != jsonObj["animationProcessID"])
                actionHotspot.AnimationProcessID = (int)jsonObj["animationProcessID"];

            if (null != jsonObj["animationStepID"])
                actionHotspot.AnimationStepID = (int)jsonObj["animationStepID"];

            if (null != jsonObj["voiceFileName"])
                actionHotspot.VoiceFileName = (string)jsonObj["voiceFileName"];

            // Position must be a JSON array holding at least three numbers, read as x, y and z,
            // and any extra elements are ignored. For example, [1, 2.5, -3] sets m_x = 1, m_y =
            // 2.5 and m_z = -3.
            if (null != jsonObj["position"])
            {
                Newtonsoft.Json.Linq.JArray json = (Newtonsoft.Json.Linq.JArray)jsonObj["position"];
                Vector3 position = new Vector3();
                position.m_x = (float)json[0];
                position.m_y = (float)json[1];
                position.m_z = (float)json[2];
                actionHotspot.Position = position;
            }

            if (null != jsonObj["camera"])
            {
                // Unlike position, the camera array has no fixed length. Every element is
                // converted to float and appended in order, so [0, 0, 10] makes three
                // AddCameraElement calls and an empty array adds nothing.
                Newtonsoft.Json.Linq.JArray json = (Newtonsoft.Json.Linq.JArray)jsonObj["camera"];
               
                for(int i = 0; i < json.Count; i++)
                {
                    actionHotspot.AddCameraElement((float)json[i]);
                }
            }

            if (null != jsonObj["cameraProjectionType"])
                actionHotspot.CameraProjectType = (int)jsonObj["cameraProjectionType"];

            // The hotspot is added only after all fields are filled, so the action always holds
            // exactly one hotspot built by this call.
            action.AddHotspot(actionHotspot);

            return action;
        }
    }

    /// <summary>
    /// 向面看命令解析器
    /// </summary>
    class SChangeCameraToFaceCommandParser : SCommandParser
    {
        public SChangeCameraToFaceCommandParser()
            : base()
        {

        }

        public override SCommand ExecuteParse()
        {
            // Like the selection and visibility parsers below, this parser reads nothing from the
            // script. The command class decides what runs.
            return new SChangeCameraToFaceCommand(sviewControl);
        }
    }

    /// <summary>
    /// 全选几何体命令解析器
    /// </summary>
    class SSelectAllShapesCommandParser : SCommandParser
    {
        public SSelectAllShapesCommandParser()
            : base()
        {
        }

        public override SCommand ExecuteParse()
        {
            return new SSelectAllShapesCommand(sviewControl);
        }
    }

    /// <summary>
    /// 反选几何体命令解析器
    /// </summary>
    class SReverseSelectShapesCommandParser : SCommandParser
    {
        public SReverseSelectShapesCommandParser()
            : base()
        {
        }

        public override SCommand ExecuteParse()
        {
            return new SReverseSelectShapesCommand(sviewControl);
        }
    }

    /// <summary>
    /// 查找几何体命令解析器
    /// </summary>
    class SSearchShapesCommandParser : SCommandParser
    {
        public SSearchShapesCommandParser()
            : base()
        {
        }

        public override SCommand ExecuteParse()
        {
            return new SSearchShapesCommand(sviewControl);
        }
    }

    /// <summary>
    /// 显示全部几何体命令解析器
    /// </summary>
    class SShowAllShapesCommandParser : SCommandParser
    {
        public SShowAllShapesCommandParser()
            : base()
        {
        }

        public override SCommand ExecuteParse()
        {
            return new SShowAllShapesCommand(sviewControl);
        }
    }

    /// <summary>
    /// 反显示几何体命令解析器
    /// </summary>
    class SReverseShapesVisibilityCommandParser : SCommandParser
    {
        public SReverseShapesVisibilityCommandParser()
            : base()
        {
        }

        public override SCommand ExecuteParse()
        {
            return new SReverseShapesVisibilityCommand(sviewControl);
        }
    }

    /// <summary>
    /// 孤立选中几何体命令解析器
    /// </summary>
    class SIsolateShapesCommandParser : SCommandParser
    {
        public SIsolateShapesCommandParser()
            : base()
        {
        }

        public override SCommand ExecuteParse()
        {
            return new SIsolateShapesCommand(sviewControl);
        }
    }

    class SWalkThroughCommandParser : SCommandParser
    {
        public SWalkThroughCommandParser()
            : base()
        {
        }

        public override SCommand ExecuteParse()
        {
            return new SWalkThroughCommand(sviewControl);
        }
    }

    class SCustomizeScreenshotCommandParser : SCommandParser
    {
        public SCustomizeScreenshotCommandParser()
            : base()
        {
        }

        public override SCommand ExecuteParse()
        {
            return new SCustomizeScreenshotCommand(sviewControl);
        }
    }
}
