/*
 * Maps a script command to a new SSetModelTextureCommand for the view control and does not read
 * the parameters object.
 */
using Newtonsoft.Json.Linq;


namespace MIROVIA.SView.JsonScript
{
    /// <summary>
    /// JsonScript解析命令:SSetModelTexture
    /// </summary>
    class SSetModelTextureCommandParser : SCommandParser
    {
        public SSetModelTextureCommandParser()
        { 
        }
        public override SCommand ExecuteParse()
        {
            return new SSetModelTextureCommand(sviewControl);
        }
    }
}
