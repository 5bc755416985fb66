/*
 * Builds an unscrew action from optional keys: a model path, integer reference and direction
 * codes, a float offset, an integer "round", a "fadeout" flag, and an interval. Absent keys leave
 * the action's defaults. A value that cannot convert to the expected type makes its cast throw.
 */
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

            SUnscrewAnimationAction action = new SUnscrewAnimationAction(sviewControl);
            if (jsonObj["plcPath"] != null)
            {
                action.ModelPath = (String)jsonObj["plcPath"];
            }
            if (jsonObj["referenceObject"] != null)
            {
                action.RefObject = (int)jsonObj["referenceObject"];
            }
            if (jsonObj["direction"] != null)
            {
                action.Axis = (int)jsonObj["direction"];
            }
            if (jsonObj["offset"] != null)
            {
                // The float cast also accepts an integer JSON number, so 5 becomes 5.0f.
                action.Offset = (float)jsonObj["offset"];
            }
            if (jsonObj["round"] != null)
            {
                // "round" is copied as an integer with no range check.
                action.Round = (int)jsonObj["round"];
            }
            if (jsonObj["fadeout"] != null)
            {
                // "fadeout" must convert to a boolean; a JSON null passes the null check above but
                // fails this cast.
                action.Fadeout = (bool)jsonObj["fadeout"];
            }
            if (jsonObj["interval"] != null)
            {
                action.Interval = (int)jsonObj["interval"];
            }

            return action;
        }
    }
}
