/*
 * Builds an SRemoveMeasureAction and sets its MeasureID from the integer id parameter, leaving the
 * default when id is absent.
 */
using Newtonsoft.Json.Linq;
using M3DSharp;

namespace MIROVIA.SView.JsonScript
{
    /// <summary>
    /// JsonScript解析动作:(编辑标注填充颜色）
    /// </summary>
    class SRemoveMeasureParser : SActionParser
    {
        public SRemoveMeasureParser()
        { 
        }

        public SRemoveMeasureParser(MIROVIA.SView.Base.SViewControl sviewControl, JObject jsonObj)
            : base(sviewControl, jsonObj)
        {
        }

        public override SAction ExecuteParse()
        {
            if (jsonObj == null)
            {
                return null;
            }

            // A non-numeric id makes the int conversion throw, and ActionFromJson catches it and
            // drops the entry; "id": 5 sets 5.
            SRemoveMeasureAction retAction = new SRemoveMeasureAction(sviewControl);

            //测量的ID
            if (jsonObj["id"] != null)
                retAction.MeasureID = (int)jsonObj["id"];            
 
            return retAction;
        }
    }
}
