/*
 * Builds an SCreateModelViewAction from a script entry's parameters, copying the optional name and
 * status values onto it; a missing key leaves the action's own default in place.
 */
using Newtonsoft.Json.Linq;
using M3DSharp;

namespace MIROVIA.SView.JsonScript
{
    /// <summary>
    /// JsonScript解析动作:（创建观察点）
    /// </summary>
    public class SCreateModelViewParser : SActionParser
    {
        /// <summary>
        /// SScriptManager creates parsers through Activator.CreateInstance, which needs this public
        /// parameterless constructor; the view control and JSON arrive later through the setters.
        /// </summary>
        public SCreateModelViewParser()
        { 
        }

        public SCreateModelViewParser(MIROVIA.SView.Base.SViewControl sviewControl, JObject jsonObj)
            : base(sviewControl, jsonObj)
        {
        }

        public override SAction ExecuteParse()
        {
            if (jsonObj == null)
            {
                return null;
            }
            
            SCreateModelViewAction retAction = new SCreateModelViewAction(sviewControl);
               
            //观察点名称和状态
            if (jsonObj["name"] != null)
                retAction.Name = (string)jsonObj["name"];
            if (jsonObj["status"] !=null)
                retAction.Status = (int)jsonObj["status"];

            return retAction;
        }
    }
}
