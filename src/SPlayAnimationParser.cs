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

            SAction action = new SPlayAction(sviewControl);

            if (jsonObj["type"] != null)
            {
                ((SPlayAction)action).PlayMode = (int)jsonObj["type"];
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

            SAction action = new SPauseAction(sviewControl);
            return action;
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

            SAction action = new SStopAction(sviewControl);
            return action;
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

            SAction action = new SContinueAction(sviewControl);
            return action;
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

            SAction action = new SSetAnimationUseCameraAction(sviewControl);

            if (jsonObj["value"] != null)
            {
                ((SSetAnimationUseCameraAction)action).UseCamera = (Boolean)jsonObj["value"];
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

            SAction action = new SSetAnimationLoopAction(sviewControl);

            if (jsonObj["value"] != null)
            {
                ((SSetAnimationLoopAction)action).Loop = (Boolean)jsonObj["value"];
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

            SAction action = new SSetAnimationUseClipAction(sviewControl);

            if (jsonObj["value"] != null)
            {
                ((SSetAnimationUseClipAction)action).UseClip = (Boolean)jsonObj["value"];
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

            SAction action = new SSetAnimationUseImageAction(sviewControl);

            if (jsonObj["value"] != null)
            {
                ((SSetAnimationUseImageAction)action).UseImage = (Boolean)jsonObj["value"];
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

            SAction action = new SSetAnimationUseColorAction(sviewControl);

            if (jsonObj["value"] != null)
            {
                ((SSetAnimationUseColorAction)action).UseColor = (Boolean)jsonObj["value"];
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

            SAction action = new SSetAnimationUseVisibilityAction(sviewControl);

            if (jsonObj["value"] != null)
            {
                ((SSetAnimationUseVisibilityAction)action).UseVisibility = (Boolean)jsonObj["value"];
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

            SAction action = new SSetAnimationUsePositionAction(sviewControl);

            if (jsonObj["value"] != null)
            {
                ((SSetAnimationUsePositionAction)action).UsePosition = (Boolean)jsonObj["value"];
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

            SAction action = new SSetAnimationSpeedAction(sviewControl);

            if (jsonObj["value"] != null)
            {
                ((SSetAnimationSpeedAction)action).Speed = (int)jsonObj["value"];
            }

            return action;
        }
    }
}
