/*
 * Turns script JSON into clip and measurement command objects, and each parser builds its command
 * around the view control held by the parser base class. The two clip parsers read no JSON and
 * always build their command. The length, angle and measure parsers return null when the JSON
 * object is missing, then copy an optional integer "type" field onto the command.
 */
using System;
using Newtonsoft.Json.Linq;

using MIROVIA.SView.Base;

namespace MIROVIA.SView.JsonScript
{
    class SCreateClipCommandParser : SCommandParser
    {
        public SCreateClipCommandParser()
        {
        }

        public override SCommand ExecuteParse()
        {
            return new SCreateClipCommand(sviewControl);
        }
    }

    class SCreateClipByThreePointsCommandParser: SCommandParser
    {
        public SCreateClipByThreePointsCommandParser()
        {
        }

        public override SCommand ExecuteParse()
        {
            return new SCreateClipByThreePointsCommand(sviewControl);
        }
    }

    class SMarkLengthCommandParser : SCommandParser
    {
        public SMarkLengthCommandParser()
        {
        }

        public override SCommand ExecuteParse()
        {
            // A null here means no command is produced, whereas the clip parsers above ignore the
            // JSON.
            if (jsonObj == null)
                return null;

            SMarkLengthCommand smarkLengthCommand = new SMarkLengthCommand(sviewControl);
            // An absent "type" key leaves Type as the command's constructor set it; for example
            // {"type": 1} sets Type to 1 before the command is returned.
            if (jsonObj["type"] != null)
                smarkLengthCommand.Type = (int)jsonObj["type"];
            return smarkLengthCommand;
        }
    }

    class SMarkAngleCommandParser : SCommandParser
    {
        public SMarkAngleCommandParser()
        {
        }

        public override SCommand ExecuteParse()
        {
            if (jsonObj == null)
                return null;

            SMarkAngleCommand smarkAngleCommand = new SMarkAngleCommand(sviewControl);
            if (jsonObj["type"] != null)
                smarkAngleCommand.Type = (int)jsonObj["type"];
            return smarkAngleCommand;
        }
    }

    class SCreateMeasureCommandParser : SCommandParser
    {
        public SCreateMeasureCommandParser()
        {
        }

        public override SCommand ExecuteParse()
        {
            if (jsonObj == null)
                return null;

            SCreateMeasureCommand smeasureCommand = new SCreateMeasureCommand(sviewControl);
            if (jsonObj["type"] != null)
                smeasureCommand.Type = (int)jsonObj["type"];
            return smeasureCommand;
        }
    }
}
