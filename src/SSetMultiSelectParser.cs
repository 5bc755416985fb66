/*
 * Builds an SSetMultiSelectAction whose MultiSelect flag comes from the boolean value parameter
 * and keeps its default when the key is absent.
 */
using Newtonsoft.Json.Linq;
using M3DSharp;

namespace MIROVIA.SView.JsonScript
{
    /// <summary>
    /// JsonScript解析动作:（设置多选状态）
    /// </summary>
    public class SSetMultiSelectParser: SActionParser
    {
        public SSetMultiSelectParser()
        { 
        }

        public SSetMultiSelectParser(MIROVIA.SView.Base.SViewControl sviewControl, JObject jsonObj)
            : base(sviewControl, jsonObj)
        {
        }

        public override SAction ExecuteParse()
        {
            if (jsonObj == null)
            {
                return null;
            }
            
            SSetMultiSelectAction retAction = new SSetMultiSelectAction(sviewControl);

            // The key "value" is also used by the FPS parser; each parser reads only its own
            // entry's Paras, so the two do not conflict.
            if (jsonObj["value"] != null)
                retAction.MultiSelect = (bool)jsonObj["value"];


            return retAction;
        }
    }
}
