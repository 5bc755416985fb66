/*
 * Maps a script command to a new SSetBackgroundCommand for the view control; the command's
 * parameters are not read.
 */
using Newtonsoft.Json.Linq;


namespace MIROVIA.SView.JsonScript
{
    /// <summary>
    /// JsonScript解析命令:SSetBackground
    /// </summary>
    class SSetBackgroundCommandParser : SCommandParser
    {
        public SSetBackgroundCommandParser()
        { 
        }
        public override SCommand ExecuteParse()
        {
            return new SSetBackgroundCommand(sviewControl);
        }
    }
}
