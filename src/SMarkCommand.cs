/*
 * Wraps four interactive marking tools as script commands that share one sequence. Each raises the
 * before event, runs one named command through the PluginManager singleton, raises the after event
 * with a success flag, and returns that flag. A plugin result of 0 is success, and anything else
 * is reported as a cancel. The diameter and radius commands also pass a parameter dictionary whose
 * "MeasureType" entry is fixed per command. The SignComponentName and SignSerialNumber commands
 * send no parameters.
 */
using System.Collections.Generic;
using MIROVIA.SView.Base;
using M3DCLI;
using M3DSharp;
using MIROVIA.SView.PluginBase;

namespace MIROVIA.SView.JsonScript
{
    class SMarkDiametreCommand : SCommand
    {
        public SMarkDiametreCommand(SViewControl sviewControl)
            : base(sviewControl)
        {

        }

        public override bool ExecuteCommand()
        {
            SendBeforeEvent(this, this.CommandName);
            // A new dictionary is built on each call and handed to ExecuteCmd together with the
            // command name.
            Dictionary<string, object> param = new Dictionary<string, object>();
            // The value is boxed as an int, since the dictionary stores object.
            param.Add("MeasureType", 60);
            int ret = PluginManager.GetInstance().ExecuteCmd("DiametreCommand", param);
            int cmdRet;
            if (ret == 0)
            {
                cmdRet = (int)ECmdState.CmdEnd;
            }
            else
            {
                cmdRet = (int)ECmdState.CmdCancel;
            }
            // The after event fires whatever the plugin returned, carrying true only for a 0
            // result.
            SendAfterEvent(this, this.GetCommandInfo(cmdRet == (int)ECmdState.CmdEnd));

            if (ret != 0)
            {
                return false;
            }
            return true;
        }
    }

    class SMarkRadiusCommand : SCommand
    {
        public SMarkRadiusCommand(SViewControl sviewControl)
            : base(sviewControl)
        {

        }

        public override bool ExecuteCommand()
        {
            SendBeforeEvent(this, this.CommandName);
            Dictionary<string, object> param = new Dictionary<string, object>();
            // Same request shape as the diameter command, with its own fixed MeasureType value and
            // command name.
            param.Add("MeasureType", 61);           
            int ret = PluginManager.GetInstance().ExecuteCmd("RadiusCommand", param);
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

    class SMarkModelCommand : SCommand
    {
        public SMarkModelCommand(SViewControl sviewControl)
            : base(sviewControl)
        {

        }

        public override bool ExecuteCommand()
        {
            SendBeforeEvent(this, this.CommandName);
            // No parameter dictionary is used here; the overload that takes only a command name is
            // called.
            int ret = PluginManager.GetInstance().ExecuteCmd("SignComponentName");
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

    class SMarkOrderNumberCommand : SCommand
    {
        public SMarkOrderNumberCommand(SViewControl sviewControl)
            : base(sviewControl)
        {

        }

        public override bool ExecuteCommand()
        {
            SendBeforeEvent(this, this.CommandName);
            int ret = PluginManager.GetInstance().ExecuteCmd("SignSerialNumber");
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

            // A non-zero result such as 1 is reported as a cancel and returns false.
            if (ret != 0)
            {
                return false;
            }
            return true;
        }
    }
}
