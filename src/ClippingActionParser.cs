/*
 * Turns JSON instructions about section clipping into action objects bound to the viewer control.
 * There is one parser each for creating a single clip, creating a multi-axis clip, cancelling
 * clipping and removing clips by ID. Each ExecuteParse returns null when no JSON object was
 * supplied. Otherwise it builds a fresh action and copies across only the keys that are present,
 * so a key left out keeps whatever default the action class sets. Key presence is tested with the
 * indexer, which yields null for a missing key; a present key is cast straight to its target type,
 * so a value of the wrong shape throws instead of being skipped.
 */
using MIROVIA.SView.Base;
using Newtonsoft.Json.Linq;
using System.Collections;
using M3DSharp;

namespace MIROVIA.SView.JsonScript
{
    /// <summary>
    /// 创建剖切操作，解析JSON指令。
    /// </summary>
    public class SCreateClipParser : SActionParser
    {
        /// <summary>
        /// 构造函数。
        /// </summary>
        public SCreateClipParser()
        {
        }

        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="sviewControl">视景器</param>
        /// <param name="jsonObj">JSON对象</param>
        public SCreateClipParser(SViewControl sviewControl, JObject jsonObj)
            :base(sviewControl, jsonObj)
        {
        }

        /// <summary>
        /// 解析指令数据。
        /// </summary>
        /// <returns>解析后的指令数据</returns>
        public override SAction ExecuteParse()
        {
            // A null object yields no action rather than an empty one, so the caller receives
            // null.
            if (jsonObj == null)
            {
                return null;
            }

            SCreateClipAction action = new SCreateClipAction(sviewControl);

            if (jsonObj["name"] != null)
            {
                action.Name = (string)jsonObj["name"];
            }

            // direction is read as a three-element array in x, y, z order. Elements past index 2
            // are ignored, and an array shorter than three throws when the absent index is read;
            // for example [0, 0, 1] gives a direction with m_z = 1.
            if (jsonObj["direction"] != null)
            {
                JArray dirArray = (JArray)jsonObj["direction"];
                Vector3 dir = new Vector3();
                dir.m_x = (float)dirArray[0];
                dir.m_y = (float)dirArray[1];
                dir.m_z = (float)dirArray[2];
                action.Direction = dir;
            }

            // Uses the same x, y, z layout as direction; each element is cast to float, so integer
            // JSON values such as 5 are accepted.
            if (jsonObj["position"] != null)
            {
                JArray posArray = (JArray)jsonObj["position"];
                Vector3 pos = new Vector3();
                pos.m_x = (float)posArray[0];
                pos.m_y = (float)posArray[1];
                pos.m_z = (float)posArray[2];
                action.Position = pos;
            }

            // showClipPlane and showCutPlane are independent flags, and each is set only when its
            // own key is present.
            if (jsonObj["showClipPlane"] != null)
            {
                action.ShowClipPlane = (bool)jsonObj["showClipPlane"];
            }

            if (jsonObj["showCutPlane"] != null)
            {
                action.ShowCutPlane = (bool)jsonObj["showCutPlane"];
            }

            return action;
        }
    }

    /// <summary>
    /// 创建多重剖切操作，解析JSON指令。
    /// </summary>
    public class SMultiClipParser : SActionParser
    {
        /// <summary>
        /// 构造函数。
        /// </summary>
        public SMultiClipParser()
        {
        }

        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="sviewControl">视景器</param>
        /// <param name="jsonObj">JSON对象</param>
        public SMultiClipParser(SViewControl sviewControl, JObject jsonObj)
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

            // Unlike the single clip, the multi-clip takes each axis as a separate integer key
            // rather than a vector, and it adds a reverseClip flag.
            SCreateMultiClipAction action = new SCreateMultiClipAction(sviewControl);

            // Each direction and position component is cast to int, so a value that cannot convert
            // to an integer makes the cast throw.
            if (jsonObj["directionX"] != null)
            {
                action.DirectionX = (int)jsonObj["directionX"];
            }

            if (jsonObj["directionY"] != null)
            {
                action.DirectionY = (int)jsonObj["directionY"];
            }

            if (jsonObj["directionZ"] != null)
            {
                action.DirectionZ = (int)jsonObj["directionZ"];
            }

            if (jsonObj["positionX"] != null)
            {
                action.PositionX = (int)jsonObj["positionX"];
            }

            if (jsonObj["positionY"] != null)
            {
                action.PositionY = (int)jsonObj["positionY"];
            }

            if (jsonObj["positionZ"] != null)
            {
                action.PositionZ = (int)jsonObj["positionZ"];
            }

            if (jsonObj["showClipPlane"] != null)
            {
                action.ShowClipPlane = (bool)jsonObj["showClipPlane"];
            }

            if (jsonObj["showCutPlane"] != null)
            {
                action.ShowCutPlane = (bool)jsonObj["showCutPlane"];
            }

            if (jsonObj["reverseClip"] != null)
            {
                action.ReverseClip = (bool)jsonObj["reverseClip"];
            }

            return action;
        }
    }

    /// <summary>
    /// 取消剖切操作，解析JSON指令。
    /// </summary>
    public class SCancelClipParser : SActionParser
    {
        /// <summary>
        /// 构造函数。
        /// </summary>
        public SCancelClipParser()
        {
        }

        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="sviewControl">视景器</param>
        /// <param name="jsonObj">JSON对象</param>
        public SCancelClipParser(SViewControl sviewControl, JObject jsonObj)
            : base(sviewControl, jsonObj)
        {
        }

        /// <summary>
        /// 解析指令数据。
        /// </summary>
        /// <returns>解析后的指令数据</returns>
        public override SAction ExecuteParse()
        {
            // Cancelling carries no parameters: any non-null JSON object, even an empty one,
            // produces the same action.
            if (jsonObj == null)
            {
                return null;
            }

            return new SCancelClipAction(sviewControl);
        }
    }

    /// <summary>
    /// 移除剖切操作，解析JSON指令。
    /// </summary>
    public class SRemoveClipParser : SActionParser
    {
        /// <summary>
        /// 构造函数。
        /// </summary>
        public SRemoveClipParser()
        {
        }

        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="sviewControl">视景器</param>
        /// <param name="jsonObj">JSON对象</param>
        public SRemoveClipParser(SViewControl sviewControl, JObject jsonObj)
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

            SRemoveClipAction action = new SRemoveClipAction(sviewControl);

            // Without an ids key, ClipIDList is not touched at all and keeps the action's default.
            if (jsonObj["ids"] != null)
            {
                JArray array = (JArray)jsonObj["ids"];
                JToken obj = array.First;
                // The list is created only once the array has a first element, so "ids": []
                // assigns null to ClipIDList instead of an empty list.
                ArrayList ids = null;
                if (obj != null)
                {
                    ids = new ArrayList();
                }
                // Walks the siblings from First through Next. For "ids": [3, 5] the loop adds the
                // boxed ints 3 and then 5, keeping the array order and any duplicates.
                while (obj != null)
                {
                    ids.Add((int)obj);
                    obj = obj.Next;
                }
                action.ClipIDList = ids;
            }

            return action;
        }
    }
}
