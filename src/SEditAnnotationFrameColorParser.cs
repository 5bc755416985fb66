/*
 * Builds an action that changes the frame color of the annotation numbered by "id". The color is
 * read from a three-element "frameColor" array into a new Color. Either key may be missing, which
 * leaves the action's default for that property.
 */
using MIROVIA.SView.Base;
using Newtonsoft.Json.Linq;
using M3DSharp;

namespace MIROVIA.SView.JsonScript
{
    // 编辑批注边框颜色
    public class SEditAnnotationFrameColorParser : SActionParser
    {
        public SEditAnnotationFrameColorParser()
            : base()
        {
        }

        public SEditAnnotationFrameColorParser(SViewControl sviewControl, JObject jsonObj)
            : base(sviewControl, jsonObj)
        {
        }

        public override SAction ExecuteParse()
        {
            if (jsonObj == null)
            {
                return null;
            }

            SEditAnnotationFrameColorAction action = new SEditAnnotationFrameColorAction(sviewControl);

            if (jsonObj["id"] != null)
            {
                action.ID = (int)jsonObj["id"];
            }
            if (jsonObj["frameColor"] != null)
            {
                // Elements 0, 1 and 2 become r, g and b. For example, [0, 0, 1] gives r=0, g=0,
                // b=1. Fewer than three elements throw.
                Color color = new Color();
                JArray c = (JArray)jsonObj["frameColor"];
                color.m_r = (float)c[0];
                color.m_g = (float)c[1];
                color.m_b = (float)c[2];
                action.FrameColor = color;
            }

            return action;
        }
    }
}
