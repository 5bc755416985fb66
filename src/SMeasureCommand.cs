/*
 * Runs interactive measurements from script. Each command picks one plugin command name by its
 * integer Type, then follows the shared sequence: before event, PluginManager call, after event
 * with a success flag, and a bool result. Type starts at 0 in each constructor and must be set
 * before ExecuteCommand to choose another tool. Any Type outside the listed values falls back to
 * the same tool as 0 rather than failing. A plugin result of 0 counts as success.
 */
using System;
using MIROVIA.SView.Base;
using MIROVIA.SView.PluginBase;

namespace MIROVIA.SView.JsonScript
{
    class SMarkLengthCommand : SCommand
    {
        /// <summary>
        /// Type is read only when ExecuteCommand runs, so changing it between runs switches tools;
        /// for example, 1 picks "ArcLength".
        /// </summary>
        public int Type { get; set; }
        public SMarkLengthCommand(SViewControl sviewControl)
            : base(sviewControl)
        {
            Type = 0;
        }

        public override bool ExecuteCommand()
        {
            SendBeforeEvent(this, this.CommandName);
            PluginManager pluginMgr = PluginManager.GetInstance();
            // The initial 0 is always overwritten, since every branch below assigns ret.
            int ret = 0;
            if(Type == 0)
            {
                ret = pluginMgr.ExecuteCmd("LineLength");
            }
            else if (Type == 1)
            {
                ret = pluginMgr.ExecuteCmd("ArcLength");
            }
            else
            {
                ret = pluginMgr.ExecuteCmd("LineLength");
            }

            int cmdRet;
            if (ret == 0)
            {
                cmdRet = (int)ECmdState.CmdEnd;
            }
            else
            {
                cmdRet = (int)ECmdState.CmdCancel;
            }
            // Sent after the plugin call on either result, so the before and after events come in
            // pairs.
            SendAfterEvent(this, this.GetCommandInfo(cmdRet == (int)ECmdState.CmdEnd));

            if (ret != 0)
            {
                return false;
            }
            return true;

        }
    }

    class SCreateMeasureCommand : SCommand
    {
        /// <summary>
        /// Values 0 through 7 each map to one distance tool in the chain below.
        /// </summary>
        public int Type { get; set; }
        public SCreateMeasureCommand(SViewControl sviewControl)
            : base(sviewControl)
        {
            Type = 0;
        }

        public override bool ExecuteCommand()
        {
            SendBeforeEvent(this, this.CommandName);
            PluginManager pluginMgr = PluginManager.GetInstance();
            int ret = 0;
            if (Type == 0)
            {
                ret = pluginMgr.ExecuteCmd("Pnt2PntDistance");
            }
            else if (Type == 1)
            {
                ret = pluginMgr.ExecuteCmd("Pnt2LineDistance");
            }
            else if (Type == 2)
            {
                ret = pluginMgr.ExecuteCmd("Pnt2FaceDistance");
            }
            else if (Type == 3)
            {
                ret = pluginMgr.ExecuteCmd("Line2LineDistance");
            }
            else if (Type == 4)
            {
                ret = pluginMgr.ExecuteCmd("Line2FaceDistance");
            }
            else if (Type == 5)
            {
                ret = pluginMgr.ExecuteCmd("Face2FaceDistance");
            }
            else if(Type == 6)
            {
                ret = pluginMgr.ExecuteCmd("Axis2AxisDistance");
            }
            else if (Type == 7)
            {
                ret = pluginMgr.ExecuteCmd("Center2CenterDistance");
            }
            else
            {
                ret = pluginMgr.ExecuteCmd("Pnt2PntDistance");
            }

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

    class SMarkAngleCommand : SCommand
    {
        /// <summary>
        /// Values 0, 1 and 2 choose among the three angle tools; other values behave as 0.
        /// </summary>
        public int Type { get; set; }
        public SMarkAngleCommand(SViewControl sviewControl)
            : base(sviewControl)
        {
            Type = 0;
        }

        public override bool ExecuteCommand()
        {
            SendBeforeEvent(this, this.CommandName);
            PluginManager pluginMgr = PluginManager.GetInstance();
            int ret = 0;
            if (Type == 0)
            {
                ret = pluginMgr.ExecuteCmd("Line2LineAngle");
            }
            else if (Type == 1)
            {
                ret = pluginMgr.ExecuteCmd("Face2FaceAngle");
            }
            else if (Type == 2)
            {
                ret = pluginMgr.ExecuteCmd("Line2FaceAngle");
            }
            else
            {
                ret = pluginMgr.ExecuteCmd("Line2LineAngle");
            }

            int cmdRet;
            if (ret == 0)
            {
                cmdRet = (int)ECmdState.CmdEnd;
            }
            else
            {
                cmdRet = (int)ECmdState.CmdCancel;
            }
            // Reported as success only when the plugin returned 0; the cancel state covers every
            // other result.
            SendAfterEvent(this, this.GetCommandInfo(cmdRet == (int)ECmdState.CmdEnd));

            if (ret != 0)
            {
                return false;
            }
            return true;

        }
    }
}
