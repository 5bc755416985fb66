/*
 * Builds an SSetModelWorldPositionAction from plcPath and a position array that is copied into an
 * M3DSharp Vector3.
 */
using Newtonsoft.Json.Linq;
using M3DSharp;

namespace MIROVIA.SView.JsonScript
{
    /// <summary>
    /// JsonScript解析动作:(设置模型世界位置）
    /// </summary>
    public class SSetModelWorldPositionParser : SActionParser
    {
        public SSetModelWorldPositionParser()
        { 
        }

        public SSetModelWorldPositionParser(MIROVIA.SView.Base.SViewControl sviewControl, JObject jsonObj)
            : base(sviewControl, jsonObj)
        {
        }

        public override SAction ExecuteParse()
        {
            if (jsonObj == null)
            {
                return null;
            }
            
            SSetModelWorldPositionAction retAction = new SSetModelWorldPositionAction(sviewControl);
               
            //模型路径
            if (jsonObj["plcPath"] != null)
                retAction.ModelPath = (string)jsonObj["plcPath"];
            if(jsonObj["position"]!=null)
            {
                // The elements are taken as x, y, z; [10, 0, -5] gives m_x 10, m_y 0 and m_z -5.
                // Fewer than three elements make indexing throw, which drops the entry in
                // ActionFromJson; extra elements are ignored.
                JArray jsonArray = (JArray)jsonObj["position"];
                Vector3 position = new Vector3();
                position.m_x = (float)jsonArray[0];
                position.m_y = (float)jsonArray[1];
                position.m_z = (float)jsonArray[2];

                retAction.Position = position;
            }

            return retAction;
        }
    }
}
