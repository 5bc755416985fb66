/*
 * Holds the parsers for playback control and animation settings. Play, pause, stop and continue
 * control playback. The other parsers each copy one "value" key onto one setting of a new action:
 * camera, loop, clip, image, color, visibility, position use, and speed. Every ExecuteParse
 * returns null without a JSON object. Pause, stop and continue read no keys, so any non-null
 * object gives an action. A missing "value" leaves the setting's default.
 */
using MIROVIA.SView.Base;
using Newtonsoft.Json.Linq;
using System;

namespace MIROVIA.SView.JsonScript
{
    public class SPlayAnimationParser : SActionParser
    {
        public SPlayAnimationParser()
            :base()
        {
        }

        public SPlayAnimationParser(SViewControl sviewControl, JObject jsonObj)
            :base(sviewControl, jsonObj)
        {
        }

        public override SAction ExecuteParse()
        {
            if (jsonObj == null)
            {
                return null;
            }

            SPlayAction action = new SPlayAction(sviewControl);

            // "type" is copied into PlayMode as an integer with no range check. Without the key,
            // the action's default mode stays.
            if (jsonObj["type"] != null)
            {
                action.PlayMode = (int)jsonObj["type"];
            }

            return action;
        }
    }

    public class SPauseAnimationParser : SActionParser
    {
        public SPauseAnimationParser()
            : base()
        {
        }

        public SPauseAnimationParser(SViewControl sviewControl, JObject jsonObj)
            : base(sviewControl, jsonObj)
        {
        }

        public override SAction ExecuteParse()
        {
            if (jsonObj == null)
            {
                return null;
            }

            // No key is read. The null check above is the only condition, so {} and an object with
            // unrelated keys both give a pause action.
            return new SPauseAction(sviewControl);
        }
    }

    public class SStopAnimationParser : SActionParser
    {
        public SStopAnimationParser()
            : base()
        {
        }

        public SStopAnimationParser(SViewControl sviewControl, JObject jsonObj)
            : base(sviewControl, jsonObj)
        {
        }

        public override SAction ExecuteParse()
        {
            if (jsonObj == null)
            {
                return null;
            }

            // Like pause, stop takes nothing from the JSON; any non-null object gives a new
            // SStopAction.
            return new SStopAction(sviewControl);
        }
    }

    public class SContinueAnimationParser : SActionParser
    {
        public SContinueAnimationParser()
            : base()
        {
        }

        public SContinueAnimationParser(SViewControl sviewControl, JObject jsonObj)
            : base(sviewControl, jsonObj)
        {
        }

        public override SAction ExecuteParse()
        {
            if (jsonObj == null)
            {
                return null;
            }

            // Like pause and stop, continue reads no key and only needs a non-null object.
            return new SContinueAction(sviewControl);
        }
    }

    public class SSetAnimationUseCameraParser : SActionParser
    {
        public SSetAnimationUseCameraParser()
            : base()
        {
        }

        public SSetAnimationUseCameraParser(SViewControl sviewControl, JObject jsonObj)
            : base(sviewControl, jsonObj)
        {
        }

        public override SAction ExecuteParse()
        {
            if (jsonObj == null)
            {
                return null;
            }

            SSetAnimationUseCameraAction action = new SSetAnimationUseCameraAction(sviewControl);

            // "value" must be convertible to a boolean. A JSON null passes the null check above,
            // because the token itself exists, but then fails this cast.
            if (jsonObj["value"] != null)
            {
                action.UseCamera = (Boolean)jsonObj["value"];
            }

            return action;
        }
    }

    public class SSetAnimationLoopParser : SActionParser
    {
        public SSetAnimationLoopParser()
            : base()
        {
        }

        public SSetAnimationLoopParser(SViewControl sviewControl, JObject jsonObj)
            : base(sviewControl, jsonObj)
        {
        }

        public override SAction ExecuteParse()
        {
            if (jsonObj == null)
            {
                return null;
            }

            SSetAnimationLoopAction action = new SSetAnimationLoopAction(sviewControl);

            if (jsonObj["value"] != null)
            {
                // The same rule applies as for the camera setting: "value" must convert to a
                // boolean, and a missing key leaves Loop at its default.
                action.Loop = (Boolean)jsonObj["value"];
            }

            return action;
        }
    }

    public class SSetAnimationUseClipParser : SActionParser
    {
        public SSetAnimationUseClipParser()
            : base()
        {
        }

        public SSetAnimationUseClipParser(SViewControl sviewControl, JObject jsonObj)
            : base(sviewControl, jsonObj)
        {
        }

        public override SAction ExecuteParse()
        {
            if (jsonObj == null)
            {
                return null;
            }

            SSetAnimationUseClipAction action = new SSetAnimationUseClipAction(sviewControl);

            if (jsonObj["value"] != null)
            {
                // "value" sets UseClip. A non-boolean token such as "abc" makes the cast throw,
                // and nothing is caught inside this parser.
                action.UseClip = (Boolean)jsonObj["value"];
            }

            return action;
        }
    }

    public class SSetAnimationUseImageParser : SActionParser
    {
        public SSetAnimationUseImageParser()
            : base()
        {
        }

        public SSetAnimationUseImageParser(SViewControl sviewControl, JObject jsonObj)
            : base(sviewControl, jsonObj)
        {
        }

        public override SAction ExecuteParse()
        {
            if (jsonObj == null)
            {
                return null;
            }

            SSetAnimationUseImageAction action = new SSetAnimationUseImageAction(sviewControl);

            if (jsonObj["value"] != null)
            {
                // "value" sets UseImage under the same boolean rule; the key is optional.
                action.UseImage = (Boolean)jsonObj["value"];
            }

            return action;
        }
    }

    public class SSetAnimationUseColorParser : SActionParser
    {
        public SSetAnimationUseColorParser()
            : base()
        {
        }

        public SSetAnimationUseColorParser(SViewControl sviewControl, JObject jsonObj)
            : base(sviewControl, jsonObj)
        {
        }

        public override SAction ExecuteParse()
        {
            if (jsonObj == null)
            {
                return null;
            }

            SSetAnimationUseColorAction action = new SSetAnimationUseColorAction(sviewControl);

            if (jsonObj["value"] != null)
            {
                // "value" sets UseColor; an absent key leaves the action's default color setting.
                action.UseColor = (Boolean)jsonObj["value"];
            }

            return action;
        }
    }

    public class SSetAnimationUseVisibilityParser : SActionParser
    {
        public SSetAnimationUseVisibilityParser()
            : base()
        {
        }

        public SSetAnimationUseVisibilityParser(SViewControl sviewControl, JObject jsonObj)
            : base(sviewControl, jsonObj)
        {
        }

        public override SAction ExecuteParse()
        {
            if (jsonObj == null)
            {
                return null;
            }

            SSetAnimationUseVisibilityAction action = new SSetAnimationUseVisibilityAction(sviewControl);

            if (jsonObj["value"] != null)
            {
                // "value" sets UseVisibility; it must convert to a boolean.
                action.UseVisibility = (Boolean)jsonObj["value"];
            }

            return action;
        }
    }

    public class SSetAnimationUsePositionParser : SActionParser
    {
        public SSetAnimationUsePositionParser()
            : base()
        {
        }

        public SSetAnimationUsePositionParser(SViewControl sviewControl, JObject jsonObj)
            : base(sviewControl, jsonObj)
        {
        }

        public override SAction ExecuteParse()
        {
            if (jsonObj == null)
            {
                return null;
            }

            SSetAnimationUsePositionAction action = new SSetAnimationUsePositionAction(sviewControl);

            if (jsonObj["value"] != null)
            {
                // "value" sets UsePosition; the same boolean rule and the same default when the
                // key is missing.
                action.UsePosition = (Boolean)jsonObj["value"];
            }

            return action;
        }
    }

    public class SSetAnimationSpeedParser : SActionParser
    {
        public SSetAnimationSpeedParser()
            : base()
        {
        }

        public SSetAnimationSpeedParser(SViewControl sviewControl, JObject jsonObj)
            : base(sviewControl, jsonObj)
        {
        }

        public override SAction ExecuteParse()
        {
            if (jsonObj == null)
            {
                return null;
            }

            SSetAnimationSpeedAction action = new SSetAnimationSpeedAction(sviewControl);

            if (jsonObj["value"] != null)
            {
                // Speed is read as an integer, unlike the boolean parsers above. A JSON number is
                // converted by the cast, and no range check is made here.
                action.Speed = (int)jsonObj["value"];
            }

            return action;
        }
    }
}
