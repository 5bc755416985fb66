/*
 * Maps script entries to creation commands. Each parser ignores any JSON input and returns a new
 * command bound to the sviewControl it inherits from SCommandParser, so every call gives a
 * separate command object.
 */
using M3DSharp;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using MIROVIA.SView.Base;
using MIROVIA.SView.PluginBase;

namespace MIROVIA.SView.JsonScript
{
    class SCreateAnnotationCommandParser : SCommandParser
    {
        public SCreateAnnotationCommandParser() : base() { }
        public override SCommand ExecuteParse()
        {
            return new SCreateAnnotationCommand(sviewControl);
        }
    }

    class SCreateHotSpotCommandParser : SCommandParser
    {
        public SCreateHotSpotCommandParser() : base() { }
        public override SCommand ExecuteParse()
        {
            return new SCreateHotspotCommand(sviewControl);
        }
    }
}
