/*
 * Maps a script command to a new SSetMaterialLibraryCommand for the view control and ignores the
 * parameters object.
 */
using Newtonsoft.Json.Linq;


namespace MIROVIA.SView.JsonScript
{
    /// <summary>
    /// JsonScript解析命令:SSetMaterialLibrary
    /// </summary>
    class SSetMaterialLibraryCommandParser : SCommandParser
    {
        public SSetMaterialLibraryCommandParser()
        { 
        }
        public override SCommand ExecuteParse()
        {
            return new SSetMaterialLibraryCommand(sviewControl);
        }
    }
}
