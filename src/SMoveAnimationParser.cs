using MIROVIA.SView.Base;
using Newtonsoft.Json.Linq;
using System;
using M3DSharp;

namespace MIROVIA.SView.JsonScript
{
    public class SMoveAnimationParser : SActionParser
    {
        public SMoveAnimationParser()
            : base()
        {
        }

        public SMoveAnimationParser(SViewControl sviewControl, JObject jsonObj)
            : base(sviewControl, jsonObj)
        {
        }

        public override SAction ExecuteParse()
        {
            if (jsonObj == null)
            {
                return null;
            }

            SAction action = new SMoveAnimationAction(sviewControl);
            if (jsonObj["plcPath"] != null)
            {
                ((SMoveAnimationAction)action).ModelPath = (String)jsonObj["plcPath"];
            }
            if (jsonObj["referenceObject"] != null)
            {
                ((SMoveAnimationAction)action).RefObject = (int)jsonObj["referenceObject"];
            }
            if (jsonObj["direction"] != null)
            {
                ((SMoveAnimationAction)action).Axis = (int)jsonObj["direction"];
            }
            if (jsonObj["offset"] != null)
            {
                ((SMoveAnimationAction)action).Offset = (float)(float)jsonObj["offset"];
            }
            if (jsonObj["interval"] != null)
            {
                ((SMoveAnimationAction)action).Interval = (int)jsonObj["interval"];
            }

            return action;
        }
    }
}
