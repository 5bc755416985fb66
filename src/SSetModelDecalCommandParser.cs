/*
 * Maps a script command to a new SSetModelDecalCommand for the view control; the parameters are
 * not read.
 */
using Newtonsoft.Json.Linq;


namespace MIROVIA.SView.JsonScript
{
    /// <summary>
    /// JsonScript解析命令:SSetModelDecal
    /// </summary>
    class SSetModelDecalCommandParser : SCommandParser
    {
        public SSetModelDecalCommandParser()
        { 
        }
        public override SCommand ExecuteParse()
        {
            return new SSetModelDecalCommand(sviewControl);
        }
    }
}
