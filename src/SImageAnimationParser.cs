/*
 * Builds an image-animation action. "imageFilePath" sets the image path. "firstPickPoint" and
 * "secondPickPoint" each give an [x, y] pair that becomes a Vector3 with z set to 0. Absent keys
 * leave the action's defaults.
 */
using MIROVIA.SView.Base;
using Newtonsoft.Json.Linq;
using System;
using M3DSharp;

namespace MIROVIA.SView.JsonScript
{
    public class SImageAnimationParser : SActionParser
    {
        public SImageAnimationParser()
            : base()
        {
        }

        public SImageAnimationParser(SViewControl sviewControl, JObject jsonObj)
            : base(sviewControl, jsonObj)
        {
        }

        public override SAction ExecuteParse()
        {
            if (jsonObj == null)
            {
                return null;
            }

            SImageAnimationAction action = new SImageAnimationAction(sviewControl);
            if (jsonObj["imageFilePath"] != null)
            {
                action.ImagePath = (String)jsonObj["imageFilePath"];
            }
            if (jsonObj["firstPickPoint"] != null)
            {
                JArray pick = (JArray)jsonObj["firstPickPoint"];
                Vector3 pickPoint = new Vector3();
                // z is always 0. Only the first two elements are read, so [120, 45] becomes (120,
                // 45, 0) and a third element is ignored. Fewer than two elements throw.
                pickPoint.m_z = 0.0f;
                pickPoint.m_x = (float)pick[0];
                pickPoint.m_y = (float)pick[1];
                action.SetFirstPickPoint(pickPoint);
            }
            if (jsonObj["secondPickPoint"] != null)
            {
                JArray pick = (JArray)jsonObj["secondPickPoint"];
                Vector3 pickPoint = new Vector3();
                pickPoint.m_z = 0.0f;
                pickPoint.m_x = (float)pick[0];
                pickPoint.m_y = (float)pick[1];
                // The second point is built the same way as the first, with its own Vector3.
                action.SetSecondPickPoint(pickPoint);
            }

            return action;
        }
    }
}
