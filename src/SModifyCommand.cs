/*
 * Exposes model manipulation operations as script commands (free move, move-rotate, zoom, restore
 * location, assemble and explode), and each is paired with a parser that builds it from the base
 * class's view control. Each command raises a before event and hands a fixed command name to the
 * plugin manager singleton. It then raises an after event with whether the result was zero, and
 * returns true only on zero. The explode command also fills a parameter dictionary chosen by its
 * integer Type, and its parser is the only one here that reads JSON.
 */
using System;
using System.Collections.Generic;

using MIROVIA.SView.Base;
using MIROVIA.SView.PluginBase;

namespace MIROVIA.SView.JsonScript
{
    class SFreeMoveCommand : SCommand
    {
        public SFreeMoveCommand(SViewControl sviewControl)
            :base(sviewControl)
        {
        }

        public override bool ExecuteCommand()
        {
            SendBeforeEvent(this, CommandName);
            // Only a zero return from the plugin manager counts as success; the after event
            // carries that flag before the method returns it.
            int iResult = PluginManager.GetInstance().ExecuteCmd("FreeMove");
            SendAfterEvent(this, GetCommandInfo(iResult == 0));
            if (iResult != 0)
                return false;

            return true;
        }
    }

    class SMoveRotationCommand : SCommand
    {
        public SMoveRotationCommand(SViewControl sviewControl)
            : base(sviewControl)
        {
        }

        public override bool ExecuteCommand()
        {
            SendBeforeEvent(this, CommandName);
            int iResult = PluginManager.GetInstance().ExecuteCmd("MoveRotation");
            SendAfterEvent(this, GetCommandInfo(iResult == 0));
            if (iResult != 0)
                return false;

            return true;
        }
    }

    class SZoomModelCommand : SCommand
    {
        public SZoomModelCommand(SViewControl sviewControl)
            : base(sviewControl)
        {
        }

        public override bool ExecuteCommand()
        {
            SendBeforeEvent(this, CommandName);
            int iResult = PluginManager.GetInstance().ExecuteCmd("Zoom");
            SendAfterEvent(this, GetCommandInfo(iResult == 0));
            if (iResult != 0)
                return false;

            return true;
        }
    }

    class SRestoreLocationCommand : SCommand
    {
        public SRestoreLocationCommand(SViewControl sviewControl)
            : base(sviewControl)
        {
        }

        public override bool ExecuteCommand()
        {
            SendBeforeEvent(this, CommandName);
            int iResult = PluginManager.GetInstance().ExecuteCmd("RestoreLocation");
            SendAfterEvent(this, GetCommandInfo(iResult == 0));
            if (iResult != 0)
                return false;

            return true;
        }
    }

    class SAssembleModelsCommand : SCommand
    {
        public SAssembleModelsCommand(SViewControl sviewControl)
            : base(sviewControl)
        {
        }

        public override bool ExecuteCommand()
        {
            SendBeforeEvent(this, CommandName);
            int iResult = PluginManager.GetInstance().ExecuteCmd("Assembling");
            SendAfterEvent(this, GetCommandInfo(iResult == 0));
            if (iResult != 0)
                return false;

            return true;
        }
    }

    class SExplodeCommand : SCommand
    {
        /// <summary>
        /// ExecuteCommand uses this to choose among five explode calls; the default 0 and any
        /// unknown value lead to the same call.
        /// </summary>
        public int Type { get; set; }

        public SExplodeCommand(SViewControl sviewControl)
            : base(sviewControl)
        {
            Type = 0;
        }

        public override bool ExecuteCommand()
        {
            SendBeforeEvent(this, CommandName);
            // A new dictionary is built on each run, so each branch adds its keys to an empty
            // dictionary and Add never meets a duplicate key.
            Dictionary<string, object> paramDic = new Dictionary<string, object>();
            PluginManager pluginManager = PluginManager.GetInstance();
            int iResult = 0;
            if (Type == 0) // 0-PRLine
            {
                paramDic.Add("ExpType", 1);
                iResult = pluginManager.ExecuteCmd("ExpStandardLine", paramDic);
            }
            else if (Type == 1) // 1-PPLine
            {
                // Types 1 and 2 add VectorType next to ExpType, with values 1 and 2 respectively,
                // and they call different plugin commands.
                paramDic.Add("ExpType", 1);
                paramDic.Add("VectorType", 1);
                iResult = pluginManager.ExecuteCmd("ExpLineByThrPoint", paramDic);
            }
            else if (Type == 2) // 2-PVLine
            {
                paramDic.Add("ExpType", 1);
                paramDic.Add("VectorType", 2);
                iResult = pluginManager.ExecuteCmd("ExpLineByGeoPro", paramDic);
            }
            else if (Type == 3) // 3-HOR
            {
                // Types 3 and 4 both call ExpStandardSphere and differ only in the ExpType value
                // passed, 0 versus 2.
                paramDic.Add("ExpType", 0);
                iResult = pluginManager.ExecuteCmd("ExpStandardSphere", paramDic);
            }
            else if (Type == 4) // 4-PRS
            {
                paramDic.Add("ExpType", 2);
                iResult = pluginManager.ExecuteCmd("ExpStandardSphere", paramDic);
            }
            else
            {
                // This repeats the Type 0 call, so for example Type 7 behaves exactly like Type 0.
                paramDic.Add("ExpType", 1);
                iResult = pluginManager.ExecuteCmd("ExpStandardLine", paramDic);
            }
            // This is reached from every branch, including the fallback, before the result is
            // checked.
            SendAfterEvent(this, GetCommandInfo(iResult == 0));
            if (iResult != 0)
                return false;
            return true;
        }
    }

    class SFreeMoveCommandParser : SCommandParser
    {
        public SFreeMoveCommandParser()
        {
        }

        public override SCommand ExecuteParse()
        {
            // The command is built regardless of jsonObj, because free move takes no parameters.
            return new SFreeMoveCommand(sviewControl);
        }
    }

    class SMoveRotationCommandParser : SCommandParser
    {
        public SMoveRotationCommandParser()
        {
        }

        public override SCommand ExecuteParse()
        {
            return new SMoveRotationCommand(sviewControl);
        }
    }

    class SZoomModelCommandParser : SCommandParser
    {
        public SZoomModelCommandParser()
        {
        }

        public override SCommand ExecuteParse()
        {
            return new SZoomModelCommand(sviewControl);
        }
    }

    class SRestoreLocationCommandParser : SCommandParser
    {
        public SRestoreLocationCommandParser()
        {
        }

        public override SCommand ExecuteParse()
        {
            return new SRestoreLocationCommand(sviewControl);
        }
    }

    class SAssembleModelsCommandParser : SCommandParser
    {
        public SAssembleModelsCommandParser()
        {
        }

        public override SCommand ExecuteParse()
        {
            return new SAssembleModelsCommand(sviewControl);
        }
    }

    class SExplodeCommandParser : SCommandParser
    {
        public SExplodeCommandParser()
        {
        }

        public override SCommand ExecuteParse()
        {
            // No JSON means no command. When "type" is missing, the command keeps Type 0, and
            // {"type": 4} selects the sphere call with ExpType 2.
            if (jsonObj == null)
                return null;

            SExplodeCommand sexplodeCommand = new SExplodeCommand(sviewControl);
            if (jsonObj["type"] != null)
                sexplodeCommand.Type = (int)jsonObj["type"];
            return sexplodeCommand;
        }
    }
}
