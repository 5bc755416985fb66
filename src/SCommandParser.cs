/*
 * Abstract base for parsers that build an SCommand. The owner stores the view control, script
 * manager and JSON object through the setters, then calls ExecuteParse, which subclasses implement
 * using those fields.
 */
using MIROVIA.SView.Base;

namespace MIROVIA.SView.JsonScript
{
    public abstract class SCommandParser
    {
        protected SViewControl sviewControl;
        protected SScriptManager scriptManager;
        protected Newtonsoft.Json.Linq.JObject jsonObj;

        public SCommandParser()
        {
        }

        public void SetViewControl(SViewControl sviewControl)
        {
            this.sviewControl = sviewControl;
        }

        public void SetScriptManager(SScriptManager scriptManager)
        {
            this.scriptManager = scriptManager;
        }

        public void SetJsonObject(Newtonsoft.Json.Linq.JObject jsonObj)
        {
            this.jsonObj = jsonObj;
        }

        public abstract SCommand ExecuteParse();
    }
}
