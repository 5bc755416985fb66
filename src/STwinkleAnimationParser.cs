/*
 * Builds a twinkle action. It reads a model path, a three-integer color packed into a CLIAniPoint,
 * an interval and a "count" value. It follows the same layout as the color-animation parser, with
 * "count" added. Each key is optional.
 */
using MIROVIA.SView.Base;
using Newtonsoft.Json.Linq;
using System;
using AnimationDesignerCLI;

namespace MIROVIA.SView.JsonScript
{
    public class STwinkleAnimationParser : SActionParser
    {
        public STwinkleAnimationParser()
            : base()
        {
        }

        public STwinkleAnimationParser(SViewControl sviewControl, JObject jsonObj)
            : base(sviewControl, jsonObj)
        {
        }

        public override SAction ExecuteParse()
        {
            if (jsonObj == null)
            {
                return null;
            }

            STwinkleAnimationAction action = new STwinkleAnimationAction(sviewControl);

            if (jsonObj["plcPath"] != null)
            {
                action.ModelPath = (String)jsonObj["plcPath"];
            }
            if (jsonObj["color"] != null)
            {
                CLIAniPoint ap = new CLIAniPoint();
                JArray color = (JArray)jsonObj["color"];
                // Elements 0, 1 and 2 become X, Y and Z. For example, [0, 255, 0] gives X=0,
                // Y=255, Z=0. Fewer than three elements throw.
                ap.X = (int)color[0];
                ap.Y = (int)color[1];
                ap.Z = (int)color[2];
                action.SetTargetColor(ap);
            }
            if (jsonObj["interval"] != null)
            {
                action.Interval = (int)jsonObj["interval"];
            }
            if (jsonObj["count"] != null)
            {
                // "count" is copied as an integer; zero or a negative number is not rejected here.
                action.Count = (int)jsonObj["count"];
            }
            return action;
        }
    }
}
