/*
 * Builds an SRemoveModelViewAction, taking the view point ID from the integer id parameter; a
 * missing id leaves the action's default.
 */
using Newtonsoft.Json.Linq;
using M3DSharp;

namespace MIROVIA.SView.JsonScript
{
    /// <summary>
    /// JsonScript解析动作:（删除模型观察点）
    /// </summary>
    public class SRemoveModelViewParser : SActionParser
    {
        public SRemoveModelViewParser()
        { 
        }

        public SRemoveModelViewParser(MIROVIA.SView.Base.SViewControl sviewControl, JObject jsonObj)
            : base(sviewControl, jsonObj)
        {
        }

        public override SAction ExecuteParse()
        {
            if (jsonObj == null)
            {
                return null;
            }
            
            // This parser reads the ID from "id", while the show-view parser reads "modelViewID",
            // so each script entry must use the key its parser expects.
            SRemoveModelViewAction retAction = new SRemoveModelViewAction(sviewControl);
               
            //观察点ID
            if (jsonObj["id"] != null)
                retAction.ModelViewID = (int)jsonObj["id"];

            return retAction;
        }
    }
}
