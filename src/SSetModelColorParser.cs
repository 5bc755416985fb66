/*
 * Builds an SSetModelColorAction from plcPath and a color array that is read in r, g, b, a order
 * into an M3DSharp Color.
 */
using Newtonsoft.Json.Linq;
using M3DSharp;

namespace MIROVIA.SView.JsonScript
{
    /// <summary>
    /// JsonScript解析动作:(设置模型颜色）
    /// </summary>
    public class SSetModelColorParser : SActionParser
    {
        public SSetModelColorParser()
        { 
        }

        public SSetModelColorParser(MIROVIA.SView.Base.SViewControl sviewControl, JObject jsonObj)
            : base(sviewControl, jsonObj)
        {
        }

        public override SAction ExecuteParse()
        {
            if (jsonObj == null)
            {
                return null;
            }
            
            SSetModelColorAction retAction = new SSetModelColorAction(sviewControl);
               
            //模型路径
            if (jsonObj["plcPath"] != null)
                retAction.ModelPath = (string)jsonObj["plcPath"];
            if(jsonObj["color"]!=null)
            {
                // The array must hold at least four numbers; [1, 0, 0, 1] gives m_r 1, m_g 0, m_b
                // 0 and m_a 1. A shorter array makes indexing throw, and ActionFromJson drops the
                // whole entry; extra elements are ignored.
                JArray jsonArray = (JArray)jsonObj["color"];
                Color color = new Color();
                color.m_r = (float)jsonArray[0];
                color.m_g = (float)jsonArray[1];
                color.m_b = (float)jsonArray[2];
                color.m_a = (float)jsonArray[3];

                retAction.Color = color;
            }
            return retAction;
        }
    }
}
