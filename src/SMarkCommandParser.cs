/*
 * Maps script entries to the four marking commands. Each ExecuteParse ignores JSON input and
 * returns a new command bound to the inherited sviewControl, so any per-run setup lives in the
 * command and not in the parser.
 */
using M3DSharp;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using MIROVIA.SView.Base;
using MIROVIA.SView.PluginBase;

namespace MIROVIA.SView.JsonScript
{
    class SMarkDiametreCommandParser : SCommandParser
    {
        public SMarkDiametreCommandParser() : base() { }
        /// <summary>
        /// A new command object is built on every call, so repeated parses never share a command.
        /// </summary>
        public override SCommand ExecuteParse()
        {
            return new SMarkDiametreCommand(sviewControl);
        }
    }

    class SMarkRadiusCommandParser : SCommandParser
    {
        public SMarkRadiusCommandParser() : base() { }
        public override SCommand ExecuteParse()
        {
            return new SMarkRadiusCommand(sviewControl);
        }
    }

    class SMarkModelCommandParser : SCommandParser
    {
        public SMarkModelCommandParser() : base() { }
        public override SCommand ExecuteParse()
        {
            return new SMarkModelCommand(sviewControl);
        }
    }

    class SMarkOrderNumberCommandParser : SCommandParser
    {
        public SMarkOrderNumberCommandParser() : base() { }
        public override SCommand ExecuteParse()
        {
            return new SMarkOrderNumberCommand(sviewControl);
        }
    }
}
