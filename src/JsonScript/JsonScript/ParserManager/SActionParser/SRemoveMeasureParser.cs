using Newtonsoft.Json.Linq;
using M3DSharp;

namespace MIROVIA.SView.JsonScript
{
    /// <summary>
    /// JsonScript解析动作:(编辑标注填充颜色）
    /// </summary>
    class SRemoveMeasureParser : SActionParser
    {
        public SRemoveMeasureParser()
        { 
        }

        public SRemoveMeasureParser(MIROVIA.SView.Base.SViewControl sviewControl, JObject jsonObj)
            : base(sviewControl, jsonObj)
        {
        }

        public override SAction ExecuteParse()
        {
            if (jsonObj == null)
            {
                return null;
            }

            SAction retAction = new SEditAnnotationFillColorAction(sviewControl);

            //测量的ID
            if (jsonObj["id"] != null)
                ((SEditAnnotationFillColorAction)retAction).ID = (int)jsonObj["id"];            
            //填充颜色
            if (jsonObj["fillColor"] != null)
            {
                JArray jsonArray = (JArray)jsonObj["fillColor"];
                Color color = new Color();
                color.m_r = (float)jsonArray[0];
                color.m_g = (float)jsonArray[1];
                color.m_b = (float)jsonArray[2];

                ((SEditAnnotationFillColorAction)retAction).FillColor = color;
            }
 
            return retAction;
        }
    }
}
