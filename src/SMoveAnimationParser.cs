/*
 * Builds a move-animation action. "plcPath" gives the model path, and "referenceObject" and
 * "direction" are integer codes copied as given. "offset" is read as a float and "interval" sets
 * Interval. Each key is optional; a missing key leaves the action's default.
 */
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

            SMoveAnimationAction action = new SMoveAnimationAction(sviewControl);
            if (jsonObj["plcPath"] != null)
            {
                action.ModelPath = (String)jsonObj["plcPath"];
            }
            if (jsonObj["referenceObject"] != null)
            {
                // Integer codes are copied without any range check; their meaning is defined by
                // the action.
                action.RefObject = (int)jsonObj["referenceObject"];
            }
            if (jsonObj["direction"] != null)
            {
                action.Axis = (int)jsonObj["direction"];
            }
            if (jsonObj["offset"] != null)
            {
                // The float cast also accepts an integer JSON number, so 10 becomes 10.0f.
                action.Offset = (float)jsonObj["offset"];
            }
            if (jsonObj["interval"] != null)
            {
                action.Interval = (int)jsonObj["interval"];
            }

            return action;
        }
    }
}
