/*
 * Builds a rotation-animation action. "plcPath" gives the model path, "referenceObject" and
 * "direction" are integer codes, "angle" is read as a float, and "interval" sets Interval. Each
 * key is optional; a missing key leaves the action's default.
 */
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

            SRotationAnimationAction action = new SRotationAnimationAction(sviewControl);
            if (jsonObj["plcPath"] != null)
            {
                action.ModelPath = (String)jsonObj["plcPath"];
            }
            if (jsonObj["referenceObject"] != null)
            {
                // Both codes are copied without a range check.
                action.RefObject = (int)jsonObj["referenceObject"];
            }
            if (jsonObj["direction"] != null)
            {
                action.Axis = (int)jsonObj["direction"];
            }
            if (jsonObj["angle"] != null)
            {
                // The angle is stored with no unit conversion or range check here, so 90 becomes
                // 90.0f.
                action.Angle = (float)jsonObj["angle"];
            }
            if (jsonObj["interval"] != null)
            {
                action.Interval = (int)jsonObj["interval"];
            }

            return action;
        }
    }
}
