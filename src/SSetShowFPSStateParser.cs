/*
 * Builds an SSetShowFPSAction and sets ShowFPS from the boolean value parameter; without it the
 * action keeps its default flag.
 */
using Newtonsoft.Json.Linq;
using M3DSharp;

namespace MIROVIA.SView.JsonScript
{
    /// <summary>
    /// JsonScript解析动作:（设置显示FPS状态）
    /// </summary>
    public class SSetShowFPSStateParser: SActionParser
    {
        public SSetShowFPSStateParser()
        { 
        }

        public SSetShowFPSStateParser(MIROVIA.SView.Base.SViewControl sviewControl, JObject jsonObj)
            : base(sviewControl, jsonObj)
        {
        }

        public override SAction ExecuteParse()
        {
            if (jsonObj == null)
            {
                return null;
            }
            
            // A value that cannot convert to bool throws inside ExecuteParse, and ActionFromJson
            // then drops the entry.
            SSetShowFPSAction retAction = new SSetShowFPSAction(sviewControl);

            if (jsonObj["value"] != null)
                retAction.ShowFPS = (bool)jsonObj["value"];


            return retAction;
        }
    }
}
