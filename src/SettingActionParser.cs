/*
 * Turns JSON objects into view-setting actions and defines SActionParser, the base that every
 * action parser derives from. A parser gets its SViewControl and JObject either from the
 * two-argument constructor or from SetViewControl and SetJsonObject after the default one.
 * ExecuteParse then creates one new action bound to that control and copies typed keys into it.
 * Most settings read a single "value" key cast to bool or int, the background color reads "start"
 * and "end" arrays, and the image settings read a "path" string. A missing key leaves the action
 * property as constructed, and a null JObject makes ExecuteParse return null.
 */
using Newtonsoft.Json.Linq;

namespace MIROVIA.SView.JsonScript
{
    public class SSetMergeFaceStateParser : SActionParser
    {
        public SSetMergeFaceStateParser() : base() { }
        public SSetMergeFaceStateParser(MIROVIA.SView.Base.SViewControl sviewControl,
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
            SSetMergeFaceAction action = new SSetMergeFaceAction(sviewControl);
            // A JSON null under "value" passes this check, because the indexer returns a
            // null-typed token, and the bool cast then throws.
            if (jsonObj["value"] != null)
            {
                action.MergeFace = (bool)jsonObj["value"];
            }

            return action;
        }
    }

    public class SSetDrawModeParser : SActionParser
    {
        public SSetDrawModeParser() : base() { }
        public SSetDrawModeParser(MIROVIA.SView.Base.SViewControl sviewControl,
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
            SSetDrawModeAction action = new SSetDrawModeAction(sviewControl);
            if (jsonObj["value"] != null)
            {
                // The integer is stored without a range test, so out-of-range numbers reach the
                // action as given.
                action.DrawMode = (int)jsonObj["value"];
            }

            return action;
        }
    }

    public class SSetOrbitModeParser : SActionParser
    {
        public SSetOrbitModeParser() : base() { }
        public SSetOrbitModeParser(MIROVIA.SView.Base.SViewControl sviewControl,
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
            SSetOrbitModeAction action = new SSetOrbitModeAction(sviewControl);
            if (jsonObj["value"] != null)
            {
                // As with DrawMode, the number passes through unchecked; "value": 2 sets OrbitMode
                // to 2.
                action.OrbitMode = (int)jsonObj["value"];
            }

            return action;
        }
    }

    public class SSetHighPerformanceModeParser : SActionParser
    {
        public SSetHighPerformanceModeParser() : base() { }
        public SSetHighPerformanceModeParser(MIROVIA.SView.Base.SViewControl sviewControl,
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
            SSetHighPerformanceModeAction action = new SSetHighPerformanceModeAction(sviewControl);
            if (jsonObj["value"] != null)
            {
                // A missing "value" leaves HighPerformanceMode at the action's constructed default
                // rather than forcing false.
                action.HighPerformanceMode = (bool)jsonObj["value"];
            }

            return action;
        }
    }

    public class SSetCullerStyleParser : SActionParser
    {
        public SSetCullerStyleParser() : base() { }
        public SSetCullerStyleParser(MIROVIA.SView.Base.SViewControl sviewControl,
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
            SSetCullerStyleAction action = new SSetCullerStyleAction(sviewControl);
            if (jsonObj["value"] != null)
            {
                // CullerStyle is an integer code copied straight from "value"; a missing key
                // leaves the constructed style.
                action.CullerStyle = (int)jsonObj["value"];
            }

            return action;
        }
    }

    public class SSetLODParser : SActionParser
    {
        public SSetLODParser() : base() { }
        public SSetLODParser(MIROVIA.SView.Base.SViewControl sviewControl,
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
            // The action is built before the key is checked, so an object with no "value" still
            // yields an action.
            SSetLODAction action = new SSetLODAction(sviewControl);
            if (jsonObj["value"] != null)
            {
                // The property name differs from the key: the JSON "value" flag becomes UseLOD.
                action.UseLOD = (bool)jsonObj["value"];
            }

            return action;
        }
    }

    public class SSetCullerSizeParser : SActionParser
    {
        public SSetCullerSizeParser() : base() { }
        public SSetCullerSizeParser(MIROVIA.SView.Base.SViewControl sviewControl,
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
            SSetCullerSizeAction action = new SSetCullerSizeAction(sviewControl);
            if (jsonObj["value"] != null)
            {
                // CullerSize takes an int, so a fractional value is converted by the cast rather
                // than rejected.
                action.CullerSize = (int)jsonObj["value"];
            }

            return action;
        }
    }

    public class SSetMeasureUnitParser : SActionParser
    {
        public SSetMeasureUnitParser() : base() { }
        public SSetMeasureUnitParser(MIROVIA.SView.Base.SViewControl sviewControl,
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
            SSetMeasureUnitAction action = new SSetMeasureUnitAction(sviewControl);
            if (jsonObj["value"] != null)
            {
                // The unit is kept as a raw integer code; no enum is applied at this point.
                action.MeasureUnit = (int)jsonObj["value"];
            }

            return action;
        }
    }

    public class SSetShowPMIStateParser : SActionParser
    {
        public SSetShowPMIStateParser() : base() { }
        public SSetShowPMIStateParser(MIROVIA.SView.Base.SViewControl sviewControl,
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
            SSetShowPMIAction action = new SSetShowPMIAction(sviewControl);
            if (jsonObj["value"] != null)
            {
                // ShowPMI is set only when the key exists, so {} yields an action with its
                // constructed default.
                action.ShowPMI = (bool)jsonObj["value"];
            }

            return action;
        }
    }

    public class SSetGLESVersionParser : SActionParser
    {
        public SSetGLESVersionParser() : base() { }
        public SSetGLESVersionParser(MIROVIA.SView.Base.SViewControl sviewControl,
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
            SSetGLESVersionAction action = new SSetGLESVersionAction(sviewControl);
            if (jsonObj["value"] != null)
            {
                // The version arrives as a plain int; "value": 3 sets GLESVersion to 3.
                action.GLESVersion = (int)jsonObj["value"];
            }

            return action;
        }
    }

    public class SSetShowAxisStateParser : SActionParser
    {
        public SSetShowAxisStateParser() : base() { }
        public SSetShowAxisStateParser(MIROVIA.SView.Base.SViewControl sviewControl,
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
            SSetShowAxisAction action = new SSetShowAxisAction(sviewControl);
            if (jsonObj["value"] != null)
            {
                // ShowAxis and ShowAxisSymbol are set by separate parsers, so a script toggles
                // each with its own entry.
                action.ShowAxis = (bool)jsonObj["value"];
            }

            return action;
        }
    }

    public class SSetShowAxisSymbolStateParser : SActionParser
    {
        public SSetShowAxisSymbolStateParser() : base() { }
        public SSetShowAxisSymbolStateParser(MIROVIA.SView.Base.SViewControl sviewControl,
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
            SSetShowAxisSymbolAction action = new SSetShowAxisSymbolAction(sviewControl);
            if (jsonObj["value"] != null)
            {
                action.ShowAxisSymbol = (bool)jsonObj["value"];
            }

            return action;
        }
    }

    public class SSetShowHotSpotStateParser : SActionParser
    {
        public SSetShowHotSpotStateParser() : base() { }
        public SSetShowHotSpotStateParser(MIROVIA.SView.Base.SViewControl sviewControl,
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
            SSetShowHotSpotAction action = new SSetShowHotSpotAction(sviewControl);
            if (jsonObj["value"] != null)
            {
                // The value is cast directly to bool; "value": false is a real setting, distinct
                // from leaving the key out.
                action.ShowHotSpot = (bool)jsonObj["value"];
            }

            return action;
        }
    }

    public class SSetSelectionStyleParser : SActionParser
    {
        public SSetSelectionStyleParser() : base() { }
        public SSetSelectionStyleParser(MIROVIA.SView.Base.SViewControl sviewControl,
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
            // Builds an SSetHighlightStyleAction, and the integer "value" becomes its
            // HighlightStyle.
            SSetHighlightStyleAction action = new SSetHighlightStyleAction(sviewControl);
            if (jsonObj["value"] != null)
            {
                action.HighlightStyle = (int)jsonObj["value"];
            }

            return action;
        }
    }

    public class SSetBackgroundTypeParser : SActionParser
    {
        public SSetBackgroundTypeParser() : base() { }
        public SSetBackgroundTypeParser(MIROVIA.SView.Base.SViewControl sviewControl,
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
            SSetBackgroundTypeAction action = new SSetBackgroundTypeAction(sviewControl);
            if (jsonObj["value"] != null)
            {
                // Only the type code is set here; colors and image paths come from the separate
                // parsers below.
                action.BackgroundType = (int)jsonObj["value"];
            }

            return action;
        }
    }

    public class SGetBackgroundTypeParser : SActionParser
    {
        public SGetBackgroundTypeParser() : base() { }
        public SGetBackgroundTypeParser(MIROVIA.SView.Base.SViewControl sviewControl,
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
            // A query action with no inputs: the JSON content is not read, but a null JObject
            // still returns null.
            return new SGetBackgroundTypeAction(sviewControl);
        }
    }

    public class SSetBackgroundColorParser : SActionParser
    {
        public SSetBackgroundColorParser() : base() { }
        public SSetBackgroundColorParser(MIROVIA.SView.Base.SViewControl sviewControl,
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
            // Both colors are built as new M3DSharp.Color values, field by field, before being
            // assigned.
            SSetBackgroundColorAction action = new SSetBackgroundColorAction(sviewControl);
            // "start" and "end" are each optional and handled alone, so a script may change one
            // color and leave the other as constructed.
            if (jsonObj["start"] != null)
            {
                // Elements 0 to 3 are read as red, green, blue and alpha, for example [1, 0, 0,
                // 1]. An array with fewer than four elements makes the indexer throw, and extra
                // elements are ignored.
                JArray startColorArray = (JArray)jsonObj["start"];
                M3DSharp.Color startColor = new M3DSharp.Color();
                startColor.m_r = (float)startColorArray[0];
                startColor.m_g = (float)startColorArray[1];
                startColor.m_b = (float)startColorArray[2];
                startColor.m_a = (float)startColorArray[3];
                action.StartColor = startColor;
            }
            if (jsonObj["end"] != null)
            {
                // Same layout as the start color: four floats in r, g, b, a order.
                JArray endColorArray = (JArray)jsonObj["end"];
                M3DSharp.Color endColor = new M3DSharp.Color();
                endColor.m_r = (float)endColorArray[0];
                endColor.m_g = (float)endColorArray[1];
                endColor.m_b = (float)endColorArray[2];
                endColor.m_a = (float)endColorArray[3];
                action.EndColor = endColor;
            }

            return action;
        }
    }

    public class SSetBackgroundSkyBoxParser : SActionParser
    {
        public SSetBackgroundSkyBoxParser() : base() { }
        public SSetBackgroundSkyBoxParser(MIROVIA.SView.Base.SViewControl sviewControl,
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
            // The sky box is given as one path string under "path", not under "value" like most
            // settings.
            SSetBackgroundSkyBoxAction action = new SSetBackgroundSkyBoxAction(sviewControl);
            if (jsonObj["path"] != null)
            {
                // A JSON null here casts to a null string instead of throwing, unlike the numeric
                // and bool casts.
                action.FilePath = (string)jsonObj["path"];
            }

            return action;
        }
    }

    public class SSetBackgroundImageParser : SActionParser
    {
        public SSetBackgroundImageParser() : base() { }
        public SSetBackgroundImageParser(MIROVIA.SView.Base.SViewControl sviewControl,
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

            SSetBackgroundImageAction action = new SSetBackgroundImageAction(sviewControl);
            if (jsonObj["path"] != null)
            {
                // The path is stored as given; nothing here checks that the file exists.
                action.FilePath = (string)jsonObj["path"];
            }

            return action;
        }
    }

    public class SSetBackgroundWaterMarkImageParser : SActionParser
    {
        public SSetBackgroundWaterMarkImageParser() : base() { }
        public SSetBackgroundWaterMarkImageParser(MIROVIA.SView.Base.SViewControl sviewControl,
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
            // Reads the same "path" key as the background image parser but builds the watermark
            // action.
            SSetBackgroundWaterMarkImageAction action = new SSetBackgroundWaterMarkImageAction(sviewControl);
            if (jsonObj["path"] != null)
            {
                // Same handling as the image path: the value is copied unchanged and may be null.
                action.FilePath = (string)jsonObj["path"];
            }

            return action;
        }
    }

    public abstract class SActionParser
    {
        /// <summary>
        /// Handed to each new action's constructor without a null test.
        /// </summary>
        protected MIROVIA.SView.Base.SViewControl sviewControl;
        /// <summary>
        /// Each ExecuteParse here returns null while this is null, so it must be set before
        /// parsing.
        /// </summary>
        protected JObject jsonObj;
        /// <summary>
        /// Called once both fields are set; each override builds a new action rather than reusing
        /// one.
        /// </summary>
        public abstract SAction ExecuteParse();

        /// <summary>
        /// Leaves both fields null, so SetViewControl and SetJsonObject must follow before
        /// ExecuteParse yields an action.
        /// </summary>
        public SActionParser() { }

        public SActionParser(MIROVIA.SView.Base.SViewControl sviewControl, JObject jsonObj)
        {
            // Both references are stored as given; neither is checked here.
            this.sviewControl = sviewControl;
            this.jsonObj = jsonObj;
        }

        public void SetViewControl(MIROVIA.SView.Base.SViewControl sviewControl)
        {
            // Replaces the control used by later ExecuteParse calls, letting one parser instance
            // be reused.
            this.sviewControl = sviewControl;
        }

        public void SetJsonObject(JObject jsonObj)
        {
            // Swapping the JSON object lets the same parser produce a new action for each script
            // entry. Passing null makes the next ExecuteParse return null.
            this.jsonObj = jsonObj;
        }
    }
}
