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
            return new SSetMaterialCommand(sviewControl);
        }
    }
}
