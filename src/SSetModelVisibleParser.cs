/*
 * Builds an SSetModelVisibleAction from plcPath and the boolean visible parameter; absent keys
 * leave the action's defaults.
 */
using Newtonsoft.Json.Linq;
using M3DSharp;

namespace MIROVIA.SView.JsonScript
{
    /// <summary>
    /// JsonScript解析动作:（设置模型可见性）
    /// </summary>
    public class SSetModelVisibleParser : SActionParser
    {
        public SSetModelVisibleParser()
        { 
        }

        public SSetModelVisibleParser(MIROVIA.SView.Base.SViewControl sviewControl, JObject jsonObj)
            : base(sviewControl, jsonObj)
        {
        }

        public override SAction ExecuteParse()
        {
            if (jsonObj == null)
            {
                return null;
            }
            
            SSetModelVisibleAction retAction = new SSetModelVisibleAction(sviewControl);
               
            //模型路径和可见性
            if (jsonObj["plcPath"] != null)
                retAction.ModelPath = (string)jsonObj["plcPath"];
            // visible is converted to bool, so true or false sets it directly; a value that cannot
            // convert throws, and ActionFromJson drops the entry.
            if (jsonObj["visible"] != null)
                retAction.Visible = (bool)jsonObj["visible"];


            return retAction;
        }
    }
}
