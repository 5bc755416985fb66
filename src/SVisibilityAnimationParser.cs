/*
 * Builds a visibility action. It takes a model path, measurement IDs and annotation IDs, a visible
 * flag, and an interval. Both ID lists are read as single strings rather than JSON arrays. Each
 * key is optional.
 */
using MIROVIA.SView.Base;
using Newtonsoft.Json.Linq;
using System;
using M3DCLI;

namespace MIROVIA.SView.JsonScript
{
    public class SVisibilityAnimationParser : SActionParser
    {
        public SVisibilityAnimationParser()
            : base()
        {
        }

        public SVisibilityAnimationParser(SViewControl sviewControl, JObject jsonObj)
            : base(sviewControl, jsonObj)
        {
        }

        public override SAction ExecuteParse()
        {
            if (jsonObj == null)
            {
                return null;
            }

            SVisibilityAnimationAction action = new SVisibilityAnimationAction(sviewControl);

            if (jsonObj["plcPath"] != null)
            {
                action.ModelPath = (String)jsonObj["plcPath"];
            }
            if (jsonObj["measureIDs"] != null)
            {
                // The IDs are copied as one string with no splitting or checking here. A JSON
                // array in this key makes the string cast throw.
                action.MeasureIDs = (String)jsonObj["measureIDs"];
            }
            if (jsonObj["annotationIDs"] != null)
            {
                action.AnnotationIDs = (String)jsonObj["annotationIDs"];
            }
            if (jsonObj["visible"] != null)
            {
                // "visible" must convert to a boolean; when it is missing, the action keeps its
                // default.
                action.Visible = (bool)jsonObj["visible"];
            }
            if (jsonObj["interval"] != null)
            {
                action.Interval = (int)jsonObj["interval"];
            }

            return action;
        }
    }
}
