/*
 * Builds an SResetModelAlphaAction that targets the model named by the plcPath parameter; the
 * action receives no other settings.
 */
using Newtonsoft.Json.Linq;
using M3DSharp;

namespace MIROVIA.SView.JsonScript
{
    /// <summary>
    /// JsonScript解析动作:（重置模型透明度）
    /// </summary>
    public class SResetModelAlphaParser : SActionParser
    {
        public SResetModelAlphaParser()
        { 
        }

        public SResetModelAlphaParser(MIROVIA.SView.Base.SViewControl sviewControl, JObject jsonObj)
            : base(sviewControl, jsonObj)
        {
        }

        public override SAction ExecuteParse()
        {
            if (jsonObj == null)
            {
                return null;
            }
            
            // plcPath is optional at parse time; when it is absent the action keeps the ModelPath
            // it was constructed with.
            SResetModelAlphaAction retAction = new SResetModelAlphaAction(sviewControl);
               
            //模型路径
            if (jsonObj["plcPath"] != null)
                retAction.ModelPath = (string)jsonObj["plcPath"];

            return retAction;
        }
    }
}
