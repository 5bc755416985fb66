/*
 * Builds an SSetMaterialCommand and copies the optional integer type parameter into its Type.
 */
using Newtonsoft.Json.Linq;


namespace MIROVIA.SView.JsonScript
{
    /// <summary>
    /// JsonScript解析命令:SSetMaterial
    /// </summary>
    class SSetMaterialCommandParser : SCommandParser
    {
        public SSetMaterialCommandParser()
        { 
        }
        public override SCommand ExecuteParse()
        {
            // Unlike the other command parsers shown, this one returns null when there are no
            // parameters, so the entry is dropped.
            if (jsonObj == null)
                return null;
            SSetMaterialCommand ssetMaterialCommand = new SSetMaterialCommand(sviewControl);
            if (jsonObj["type"] != null)
                ssetMaterialCommand.Type = (int)jsonObj["type"];
            return ssetMaterialCommand;
        }
    }
}
