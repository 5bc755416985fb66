/*
 * Creates an SFocusModelAction for the model whose path is given in the entry's plcPath parameter;
 * without plcPath the action keeps its default path.
 */
using Newtonsoft.Json.Linq;
using M3DSharp;

namespace MIROVIA.SView.JsonScript
{
    /// <summary>
    /// JsonScript解析动作:(聚焦模型）
    /// </summary>
    public class SFocusModelParser : SActionParser
    {
        public SFocusModelParser()
        { 
        }

        public SFocusModelParser(MIROVIA.SView.Base.SViewControl sviewControl, JObject jsonObj)
            : base(sviewControl, jsonObj)
        {
        }

        /// <summary>
        /// Returns null when no parameters were set, which SScriptManager treats as a rejected
        /// entry and skips.
        /// </summary>
        public override SAction ExecuteParse()
        {
            if (jsonObj == null)
            {
                return null;
            }
            
            SFocusModelAction retAction = new SFocusModelAction(sviewControl);
               
            //模型路径
            if (jsonObj["plcPath"] != null)
                retAction.ModelPath = (string)jsonObj["plcPath"];

            return retAction;
        }
    }
}
