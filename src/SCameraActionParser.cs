/*
 * Turns JSON objects into camera actions. Each parser holds the SViewControl and JObject it was
 * given, either through its constructor or through the base-class setters, and ExecuteParse builds
 * a new action bound to that control. Where a "value" key is present, it is cast to the action's
 * speed, up direction or field of view. Where the key is absent, the action keeps whatever its
 * constructor set. A null JSON object yields null instead of an action, so callers must check the
 * result before running it.
 */
using MIROVIA.SView.Base;
using MIROVIA.SView.PluginBase;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MIROVIA.SView.JsonScript
{
    public class SSetWalkThroughSpeedParser : SActionParser
    {
        public SSetWalkThroughSpeedParser() : base() { }
        public SSetWalkThroughSpeedParser(MIROVIA.SView.Base.SViewControl sviewControl,
            JObject jsonObj)
            : base(sviewControl, jsonObj)
        {
        }

        public override SAction ExecuteParse()
        {
            if (jsonObj == null)
            {
                return null;
            }
            SSetWalkThroughSpeedAction action = new SSetWalkThroughSpeedAction(sviewControl);
            // The indexer returns C# null only when the key is missing. A JSON null is a token of
            // null type, so it passes this check and makes the float cast below throw
            // ArgumentException.
            if (jsonObj["value"] != null)
            {
                // Integer tokens convert as well, so "value": 2 yields a speed of 2.0f.
                action.Speed = (float)jsonObj["value"];
            }

            return action;
        }
    }

    public class SSetBirdEyeSpeedParser : SActionParser
    {
        public SSetBirdEyeSpeedParser() : base() { }
        public SSetBirdEyeSpeedParser(MIROVIA.SView.Base.SViewControl sviewControl,
            JObject jsonObj)
            : base(sviewControl, jsonObj)
        {
        }

        public override SAction ExecuteParse()
        {
            if (jsonObj == null)
            {
                return null;
            }
            SSetBirdEyeSpeedAction action = new SSetBirdEyeSpeedAction(sviewControl);
            if (jsonObj["value"] != null)
            {
                action.Speed = (float)jsonObj["value"];
            }

            return action;
        }
    }

    public class SSetUpDirectionParser : SActionParser
    {
        public SSetUpDirectionParser() : base() { }
        public SSetUpDirectionParser(MIROVIA.SView.Base.SViewControl sviewControl,
            JObject jsonObj)
            : base(sviewControl, jsonObj)
        {
        }

        public override SAction ExecuteParse()
        {
            if (jsonObj == null)
            {
                return null;
            }
            // Unlike the speed and field-of-view parsers, this one reads "value" as an int.
            SSetUpDirectionAction action = new SSetUpDirectionAction(sviewControl);
            if (jsonObj["value"] != null)
            {
                action.UpDirection = (int)jsonObj["value"];
            }

            return action;
        }
    }

    public class SSetCameraFovParser : SActionParser
    {
        public SSetCameraFovParser() : base() { }
        public SSetCameraFovParser(MIROVIA.SView.Base.SViewControl sviewControl,
            JObject jsonObj)
            : base(sviewControl, jsonObj)
        {
        }

        public override SAction ExecuteParse()
        {
            if (jsonObj == null)
            {
                return null;
            }
            SSetCameraFovAction action = new SSetCameraFovAction(sviewControl);
            if (jsonObj["value"] != null)
            {
                // The value is written to CameraFov as is, with no range test here, so 0 or a
                // negative number reaches the action unchanged.
                action.CameraFov = (float)jsonObj["value"];
            }

            return action;
        }
    }

    public class SCancelWalkThroughParser : SActionParser
    {
        public SCancelWalkThroughParser() : base() { }
        public SCancelWalkThroughParser(MIROVIA.SView.Base.SViewControl sviewControl,
            JObject jsonObj)
            : base(sviewControl, jsonObj)
        {
        }

        public override SAction ExecuteParse()
        {
            // The JSON body carries no fields for this action, but a null JSON object still yields
            // null rather than an action.
            if (jsonObj == null)
            {
                return null;
            }
            return new SCancelWalkThroughAction(sviewControl);
        }
    }
}
