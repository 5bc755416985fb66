/*
 * Maps a script command to a new SCreateLightCommand for the view control and does not read the
 * command's parameters.
 */
using Newtonsoft.Json.Linq;


namespace MIROVIA.SView.JsonScript
{
    /// <summary>
    /// JsonScript解析命令:SCreateLight
    /// </summary>
    class SCreateLightCommandParser : SCommandParser
    {
        public SCreateLightCommandParser()
        { 
        }
        public override SCommand ExecuteParse()
        {
            return new SCreateLightCommand(sviewControl);
        }
    }
}
