/*
 * Builds an SResetModelColorAction for the model at the plcPath parameter; it has the same shape
 * as the alpha reset parser.
 */
using Newtonsoft.Json.Linq;
using M3DSharp;

namespace MIROVIA.SView.JsonScript
{
    /// <summary>
    /// JsonScript解析动作:(重置模型颜色）
    /// </summary>
    public class SResetModelColorParser : SActionParser
    {
        public SResetModelColorParser()
        { 
        }

        public SResetModelColorParser(MIROVIA.SView.Base.SViewControl sviewControl, JObject jsonObj)
            : base(sviewControl, jsonObj)
        {
        }

        public override SAction ExecuteParse()
        {
            if (jsonObj == null)
            {
                return null;
            }
            
            // Only plcPath is read, so any other keys in the parameters are ignored; a missing
            // plcPath leaves ModelPath at its default.
            SResetModelColorAction retAction = new SResetModelColorAction(sviewControl);
               
            //模型路径
            if (jsonObj["plcPath"] != null)
                retAction.ModelPath = (string)jsonObj["plcPath"];

            return retAction;
        }
    }
}
