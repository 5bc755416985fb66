/*
 * Produces an SRandomColorAction for the view control; the entry's parameters are not read, but
 * they must still be present.
 */
using Newtonsoft.Json.Linq;
using M3DSharp;

namespace MIROVIA.SView.JsonScript
{
    /// <summary>
    /// JsonScript解析动作:(随机颜色）
    /// </summary>
    public class SRandomColorParser : SActionParser
    {
        public SRandomColorParser()
        { 
        }

        public SRandomColorParser(MIROVIA.SView.Base.SViewControl sviewControl, JObject jsonObj)
            : base(sviewControl, jsonObj)
        {
        }

        public override SAction ExecuteParse()
        {
            // A null parameter object yields null, so the entry is dropped even though nothing is
            // read from it.
            if (jsonObj == null)
            {
                return null;
            }
            return new SRandomColorAction(sviewControl);
        }
    }
}
