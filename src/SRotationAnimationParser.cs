using MIROVIA.SView.Base;
using Newtonsoft.Json.Linq;
using System;
using M3DSharp;

namespace MIROVIA.SView.JsonScript
{
    public class SRotationAnimationParser : SActionParser
    {
        public SRotationAnimationParser()
            : base()
        {
        }

        public SRotationAnimationParser(SViewControl sviewControl, JObject jsonObj)
            : base(sviewControl, jsonObj)
        {
        }

        public override SAction ExecuteParse()
        {
            if (jsonObj == null)
            {
                return null;
            }

            SAction action = new SRotationAnimationAction(sviewControl);
            if (jsonObj["plcPath"] != null)
            {
                ((SRotationAnimationAction)action).ModelPath = (String)jsonObj["plcPath"];
            }
            if (jsonObj["referenceObject"] != null)
            {
                ((SRotationAnimationAction)action).RefObject = (int)jsonObj["referenceObject"];
            }
            if (jsonObj["direction"] != null)
            {
                ((SRotationAnimationAction)action).Axis = (int)jsonObj["direction"];
            }
            if (jsonObj["angle"] != null)
            {
                ((SRotationAnimationAction)action).Angle = (float)(float)jsonObj["angle"];
            }
            if (jsonObj["interval"] != null)
            {
                ((SRotationAnimationAction)action).Interval = (int)jsonObj["interval"];
            }

            return action;
        }
    }
}
