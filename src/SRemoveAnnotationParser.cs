/*
 * Builds an action that removes the annotation numbered by "id". Without that key, the action
 * keeps its default ID.
 */
using MIROVIA.SView.Base;
using Newtonsoft.Json.Linq;

namespace MIROVIA.SView.JsonScript
{
    // 移除批注
    public class SRemoveAnnotationParser : SActionParser
    {
        public SRemoveAnnotationParser()
            : base()
        {
        }

        public SRemoveAnnotationParser(SViewControl sviewControl, JObject jsonObj)
            : base(sviewControl, jsonObj)
        {
        }

        public override SAction ExecuteParse()
        {
            if (jsonObj == null)
            {
                return null;
            }

            SRemoveAnnotationAction action = new SRemoveAnnotationAction(sviewControl);

            if (jsonObj["id"] != null)
            {
                // The id is copied as an integer and is not checked here against any existing
                // annotation.
                action.ID = (int)jsonObj["id"];
            }

            return action;
        }
    }
}
