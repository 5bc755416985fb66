using MIROVIA.SView.Base;
using Newtonsoft.Json.Linq;
using System;
using M3DSharp;

namespace MIROVIA.SView.JsonScript
{
    public class SUnscrewAnimationParser : SActionParser
    {
        public SUnscrewAnimationParser()
            : base()
        {
        }

        public SUnscrewAnimationParser(SViewControl sviewControl, JObject jsonObj)
            : base(sviewControl, jsonObj)
        {
        }

        public override SAction ExecuteParse()
        {
            if (jsonObj == null)
            {
                return null;
            }

            SAction action = new SUnscrewAnimationAction(sviewControl);
            if (jsonObj["plcPath"] != null)
            {
                ((SUnscrewAnimationAction)action).ModelPath = (String)jsonObj["plcPath"];
            }
            if (jsonObj["referenceObject"] != null)
            {
                ((SUnscrewAnimationAction)action).RefObject = (int)jsonObj["referenceObject"];
            }
            if (jsonObj["direction"] != null)
            {
                ((SUnscrewAnimationAction)action).Axis = (int)jsonObj["direction"];
            }
            if (jsonObj["offset"] != null)
            {
                ((SUnscrewAnimationAction)action).Offset = (float)(float)jsonObj["offset"];
            }
            if (jsonObj["round"] != null)
            {
                ((SUnscrewAnimationAction)action).Round = (int)jsonObj["round"];
            }
            if (jsonObj["fadeout"] != null)
            {
                ((SUnscrewAnimationAction)action).Fadeout = (bool)jsonObj["fadeout"];
            }
            if (jsonObj["interval"] != null)
            {
                ((SUnscrewAnimationAction)action).Interval = (int)jsonObj["interval"];
            }

            return action;
        }
    }
}
