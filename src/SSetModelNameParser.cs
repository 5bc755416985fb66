/*
 * Builds an SSetModelNameAction and sets its ModelPath and Name from the plcPath and name
 * parameters; a missing key leaves that property at its default.
 */
using Newtonsoft.Json.Linq;
using M3DSharp;

namespace MIROVIA.SView.JsonScript
{
    /// <summary>
    /// JsonScript解析动作:（设置模型名称）
    /// </summary>
    public class SSetModelNameParser : SActionParser
    {
        public SSetModelNameParser()
        { 
        }

        public SSetModelNameParser(MIROVIA.SView.Base.SViewControl sviewControl, JObject jsonObj)
            : base(sviewControl, jsonObj)
        {
        }

        public override SAction ExecuteParse()
        {
            if (jsonObj == null)
            {
                return null;
            }
            
            // Both values go through Json.NET's string conversion, so a key holding JSON null
            // assigns a null string instead of skipping the assignment.
            SSetModelNameAction retAction = new SSetModelNameAction(sviewControl);
               
            //模型路径和名称
            if (jsonObj["plcPath"] != null)
                retAction.ModelPath = (string)jsonObj["plcPath"];
            if (jsonObj["name"] != null)
                retAction.Name = (string)jsonObj["name"];


            return retAction;
        }
    }
}
