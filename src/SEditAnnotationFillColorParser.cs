/*
 * Builds an action that changes the fill color of the annotation numbered by "id". The color is
 * read from a three-element "fillColor" array into a new Color. Either key may be missing, which
 * leaves the action's default for that property.
 */
using MIROVIA.SView.Base;
using Newtonsoft.Json.Linq;
using M3DSharp;

namespace MIROVIA.SView.JsonScript
{
    // 编辑批注填充颜色
    public class SEditAnnotationFillColorParser : SActionParser
    {
        public SEditAnnotationFillColorParser()
            : base()
        {
        }

        public SEditAnnotationFillColorParser(SViewControl sviewControl, JObject jsonObj)
            : base(sviewControl, jsonObj)
        {
        }

        public override SAction ExecuteParse()
        {
            if (jsonObj == null)
            {
                return null;
            }

            SEditAnnotationFillColorAction action = new SEditAnnotationFillColorAction(sviewControl);

            if (jsonObj["id"] != null)
            {
                action.ID = (int)jsonObj["id"];
            }
            if (jsonObj["fillColor"] != null)
            {
                // A fresh Color is filled and then assigned as a whole. For example, [0.2, 0.4,
                // 0.6] gives r=0.2, g=0.4, b=0.6. Fewer than three elements throw.
                Color color = new Color();
                JArray c = (JArray)jsonObj["fillColor"];
                color.m_r = (float)c[0];
                color.m_g = (float)c[1];
                color.m_b = (float)c[2];
                action.FillColor = color;
            }

            return action;
        }
    }
}
