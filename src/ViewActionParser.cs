/*
 * Builds view-related script actions from their JSON objects. Each parser gets the view control
 * and JSON either through its two-argument constructor or from the base class when created with no
 * arguments. All four parsers return null when the JSON object is missing. The perspective parser
 * copies an optional integer "value" into ViewType, and the screen-to-world parser reads an
 * optional "coordinate" array into a Vector2. The restore and refresh parsers need only the JSON
 * object to be present.
 */
using M3DSharp;
using MIROVIA.SView.Base;
using Newtonsoft.Json.Linq;


namespace MIROVIA.SView.JsonScript
{
    /// <summary>
    /// SSetPerspectiveViewTypeParser : 设置透视图
    /// </summary>
    public class SSetPerspectiveViewTypeParser : SActionParser
    {
        public SSetPerspectiveViewTypeParser()
        {
        }

        /// <summary>
        /// Both values go to the base constructor, and ExecuteParse later reads them as
        /// sviewControl and jsonObj.
        /// </summary>
        public SSetPerspectiveViewTypeParser(SViewControl sviewControl, JObject jsonObj)
            : base(sviewControl, jsonObj)
        {
        }

        public override SAction ExecuteParse()
        {
            if (jsonObj == null)
                return null;

            SSetPerspectiveViewTypeAction saction = new SSetPerspectiveViewTypeAction(sviewControl);
            // A missing "value" leaves ViewType as the action's constructor set it; {"value": 2}
            // sets it to 2.
            if (jsonObj["value"] != null)
                saction.ViewType = (int)jsonObj["value"];

            return saction;
        }
    }

    /// <summary>
    /// SRestoreViewParser : 恢复视角
    /// </summary>
    public class SRestoreViewParser : SActionParser
    {
        public SRestoreViewParser()
        {
        }

        public SRestoreViewParser(SViewControl sviewControl, JObject jsonObj)
            : base(sviewControl, jsonObj)
        {
        }

        public override SAction ExecuteParse()
        {
            // The JSON content is not read here, but a null object still yields no action.
            if (jsonObj == null)
                return null;

            return new SRestoreViewAction(sviewControl);
        }
    }

    /// <summary>
    /// SRefreshWindowParser : 刷新窗口
    /// </summary>
    public class SRefreshWindowParser : SActionParser
    {
        public SRefreshWindowParser()
        {
        }

        public SRefreshWindowParser(SViewControl sviewControl, JObject jsonObj)
            : base(sviewControl, jsonObj)
        {
        }

        public override SAction ExecuteParse()
        {
            if (jsonObj == null)
                return null;

            return new SRefreshWindowAction(sviewControl);
        }
    }

    /// <summary>
    /// SScreenToWorldPointParser : 屏幕坐标转世界坐标
    /// </summary>
    public class SScreenToWorldPointParser : SActionParser
    {
        public SScreenToWorldPointParser()
        {
        }

        public SScreenToWorldPointParser(SViewControl sviewControl, JObject jsonObj)
            : base(sviewControl, jsonObj)
        {
        }

        public override SAction ExecuteParse()
        {
            if (jsonObj == null)
                return null;

            SScreenToWorldPointAction saction = new SScreenToWorldPointAction(sviewControl);
            // Without "coordinate", the action keeps the ScreenPoint it was constructed with.
            if (jsonObj["coordinate"] != null)
            {
                // The cast expects a JSON array, and only its first two elements are read as x and
                // y, so [120, 45, 9] gives x 120 and y 45.
                JArray screenPoint = (JArray)jsonObj["coordinate"];
                Vector2 screen = new Vector2();
                screen.m_x = (float)screenPoint[0];
                screen.m_y = (float)screenPoint[1];
                saction.ScreenPoint = screen;
            }

            return saction;
        }
    }
}
