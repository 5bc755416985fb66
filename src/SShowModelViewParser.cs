/*
 * Builds an SShowModelViewAction whose ModelViewID comes from the integer modelViewID parameter.
 */
using Newtonsoft.Json.Linq;
using M3DSharp;

namespace MIROVIA.SView.JsonScript
{
    /// <summary>
    /// JsonScript解析动作:（应用模型观察点）
    /// </summary>
    public class SShowModelViewParser : SActionParser
    {
        public SShowModelViewParser()
        { 
        }

        public SShowModelViewParser(MIROVIA.SView.Base.SViewControl sviewControl, JObject jsonObj)
            : base(sviewControl, jsonObj)
        {
        }

        public override SAction ExecuteParse()
        {
            if (jsonObj == null)
            {
                return null;
            }
            
            // The key is modelViewID, not the id that the remove-view parser reads; a missing key
            // leaves the action's default ID.
            SShowModelViewAction retAction = new SShowModelViewAction(sviewControl);
               
            //观察点ID
            if (jsonObj["modelViewID"] != null)
                retAction.ModelViewID = (int)jsonObj["modelViewID"];

            return retAction;
        }
    }
}
