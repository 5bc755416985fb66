/*
 * Builds an action that replaces an annotation's text. The target number comes from "id" and the
 * new text from "text"; either key may be absent and then keeps the action's default.
 */
using MIROVIA.SView.Base;
using Newtonsoft.Json.Linq;

namespace MIROVIA.SView.JsonScript
{
    // 编辑批注文本
    public class SEditAnnotationTextParser : SActionParser
    {
        public SEditAnnotationTextParser()
            : base()
        {
        }

        public SEditAnnotationTextParser(SViewControl sviewControl, JObject jsonObj)
            : base(sviewControl, jsonObj)
        {
        }

        public override SAction ExecuteParse()
        {
            if (jsonObj == null)
            {
                return null;
            }

            SEditAnnotationTextAction action = new SEditAnnotationTextAction(sviewControl);

            if (jsonObj["id"] != null)
            {
                // The id is copied as an integer with no check here that such an annotation
                // exists.
                action.ID = (int)jsonObj["id"];
            }
            if (jsonObj["text"] != null)
            {
                // A JSON null passes the check above, and the cast then gives a null string.
                action.Text = (string)jsonObj["text"];
            }

            return action;
        }
    }
}
