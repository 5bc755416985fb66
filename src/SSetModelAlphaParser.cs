/*
 * Builds an SSetModelAlphaAction from the plcPath and alpha parameters; each is optional and keeps
 * the action's default when missing.
 */
using Newtonsoft.Json.Linq;
using M3DSharp;

namespace MIROVIA.SView.JsonScript
{
    /// <summary>
    /// JsonScript解析动作:（设置模型透明度）
    /// </summary>
    public class SSetModelAlphaParser : SActionParser
    {
        public SSetModelAlphaParser()
        { 
        }

        public SSetModelAlphaParser(MIROVIA.SView.Base.SViewControl sviewControl, JObject jsonObj)
            : base(sviewControl, jsonObj)
        {
        }

        public override SAction ExecuteParse()
        {
            if (jsonObj == null)
            {
                return null;
            }
            
            SSetModelAlphaAction retAction = new SSetModelAlphaAction(sviewControl);
               
            //模型路径和透明度
            if (jsonObj["plcPath"] != null)
                retAction.ModelPath = (string)jsonObj["plcPath"];
            // alpha can be any JSON number, such as 0.5 or 1; a value that does not convert to
            // float throws, and ActionFromJson drops the entry.
            if (jsonObj["alpha"] != null)
                retAction.Alpha = (float)jsonObj["alpha"];

            return retAction;
        }
    }
}
