/*
 * Runs the viewer's background, light and texture tools by passing a fixed command string to the
 * shared PluginManager. Each command raises its before event, runs the plugin command, and raises
 * the after event with whether the result code was zero. It then returns that same flag.
 */
using MIROVIA.SView.PluginBase;

namespace MIROVIA.SView.JsonScript
{
    class SSetBackgroundCommand : SCommand
    {
        public SSetBackgroundCommand(MIROVIA.SView.Base.SViewControl sviewControl)
            : base(sviewControl) { }

        public override bool ExecuteCommand()
        {
            SendBeforeEvent(this, this.CommandName);
            int hr = MIROVIA.SView.PluginBase.PluginManager.GetInstance().ExecuteCmd("ViewportBackgroundCommand");
            SendAfterEvent(this, this.GetCommandInfo(hr == 0));

            // Any nonzero code from ExecuteCmd means failure. The after event has already carried
            // the same outcome, so callers and listeners agree.
            if (hr != 0)
                return false;

            return true;
        }
    }

    class SCreateLightCommand : SCommand
    {
        public SCreateLightCommand(MIROVIA.SView.Base.SViewControl sviewControl)
            : base(sviewControl) { }

        public override bool ExecuteCommand()
        {
            SendBeforeEvent(this, this.CommandName);
            // The string goes to ExecuteCmd exactly as written. Editing the spelling here changes
            // which plugin command is requested.
            int hr = MIROVIA.SView.PluginBase.PluginManager.GetInstance().ExecuteCmd("DerectionalLight");
            SendAfterEvent(this, this.GetCommandInfo(hr == 0));

            if (hr != 0)
                return false;

            return true;
        }
    }

    class SSetModelTextureCommand : SCommand
    {
        public SSetModelTextureCommand(MIROVIA.SView.Base.SViewControl sviewControl)
            : base(sviewControl) { }

        public override bool ExecuteCommand()
        {
            SendBeforeEvent(this, this.CommandName);
            int hr = MIROVIA.SView.PluginBase.PluginManager.GetInstance().ExecuteCmd("MaterialTexture");
            SendAfterEvent(this, this.GetCommandInfo(hr == 0));

            if (hr != 0)
                return false;

            return true;
        }
    }
}
