/*
 * Wraps four interactive creation tools as script commands that all run the same sequence. Each
 * raises the before event with the command name, asks the PluginManager singleton to run one named
 * plugin command, then raises the after event and returns. A plugin result of 0 counts as finished
 * and any other result as cancelled. The same test decides both the success flag in the after
 * event and the returned bool. The after event fires on either result, so listeners can pair it
 * with the before event.
 */
using MIROVIA.SView.Base;
using M3DCLI;
using M3DSharp;
using MIROVIA.SView.PluginBase;

namespace MIROVIA.SView.JsonScript
{
    class SCreateAnnotationCommand : SCommand
    {
        public SCreateAnnotationCommand(SViewControl sviewControl)
            : base(sviewControl)
        {
        }

        public override bool ExecuteCommand()
        {
            SendBeforeEvent(this, this.CommandName);
            int ret = PluginManager.GetInstance().ExecuteCmd("Annotation");
            // cmdRet only re-encodes ret as a command state. The comparison in the SendAfterEvent
            // call turns it back into a flag that is true exactly when ret was 0.
            int cmdRet;
            if (ret == 0)
            {
                cmdRet = (int)ECmdState.CmdEnd;
            }
            else
            {
                cmdRet = (int)ECmdState.CmdCancel;
            }
            SendAfterEvent(this, this.GetCommandInfo(cmdRet == (int)ECmdState.CmdEnd));

            // The result is read from ret rather than cmdRet. The two agree, so a non-zero plugin
            // result such as -1 gives false.
            if(ret != 0)
            {
                return false;
            }
            return true;
        }
    }

    class SCreateHotspotCommand : SCommand
    {
        public SCreateHotspotCommand(SViewControl sviewControl)
            : base(sviewControl)
        {
        }

        public override bool ExecuteCommand()
        {
            SendBeforeEvent(this, this.CommandName);
            // Same sequence as the annotation command, differing only in the plugin command name.
            int ret = PluginManager.GetInstance().ExecuteCmd("CreateHotSpot");
            int cmdRet;
            if (ret == 0)
            {
                cmdRet = (int)ECmdState.CmdEnd;
            }
            else
            {
                cmdRet = (int)ECmdState.CmdCancel;
            }
            SendAfterEvent(this, this.GetCommandInfo(cmdRet == (int)ECmdState.CmdEnd));

            if (ret != 0)
            {
                return false;
            }
            return true;
        }
    }

    class SCreateClipCommand : SCommand
    {
        public SCreateClipCommand(SViewControl sviewControl)
            : base(sviewControl)
        {
        }

        public override bool ExecuteCommand()
        {
            SendBeforeEvent(this, this.CommandName);
            int ret = PluginManager.GetInstance().ExecuteCmd("ClipPlaneCreate");
            int cmdRet;
            if (ret == 0)
            {
                cmdRet = (int)ECmdState.CmdEnd;
            }
            else
            {
                cmdRet = (int)ECmdState.CmdCancel;
            }
            SendAfterEvent(this, this.GetCommandInfo(cmdRet == (int)ECmdState.CmdEnd));

            if (ret != 0)
            {
                return false;
            }
            return true;
        }
    }

    class SCreateClipByThreePointsCommand : SCommand
    {
        public SCreateClipByThreePointsCommand(SViewControl sviewControl)
            : base(sviewControl)
        {
        }

        public override bool ExecuteCommand()
        {
            SendBeforeEvent(this, this.CommandName);
            // The three-point clip command differs from the clip command above only in this plugin
            // command name.
            int ret = PluginManager.GetInstance().ExecuteCmd("ThreePointClipPlane");
            int cmdRet;
            if (ret == 0)
            {
                cmdRet = (int)ECmdState.CmdEnd;
            }
            else
            {
                cmdRet = (int)ECmdState.CmdCancel;
            }
            SendAfterEvent(this, this.GetCommandInfo(cmdRet == (int)ECmdState.CmdEnd));

            if (ret != 0)
            {
                return false;
            }
            return true;
        }
    }
}
