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

            SAction action = new STwinkleAnimationAction(sviewControl);

            if (jsonObj["plcPath"] != null)
            {
                ((STwinkleAnimationAction)action).ModelPath = (String)jsonObj["plcPath"];
            }
            if (jsonObj["color"] != null)
            {
                CLIAniPoint ap = new CLIAniPoint();
                JArray color = (JArray)jsonObj["color"];
                ap.X = (int)color[0];
                ap.Y = (int)color[1];
                ap.Z = (int)color[2];
                ((STwinkleAnimationAction)action).SetTargetColor(ap);
            }
            if (jsonObj["interval"] != null)
            {
                ((STwinkleAnimationAction)action).Interval = (int)jsonObj["interval"];
            }
            if (jsonObj["count"] != null)
            {
                ((STwinkleAnimationAction)action).Count = (int)jsonObj["count"];
            }
            return action;
        }
    }
}
