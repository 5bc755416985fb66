/*
 * Wraps host menu and editing operations as script commands, with one parser per command that
 * builds it around the base class's view control. Each command follows the same sequence: it
 * raises the before event with its name, passes one fixed command string to the plugin manager
 * singleton, raises the after event with whether the result was zero, then returns true only for
 * zero. The after event is raised on failure too, so each before event is matched once ExecuteCmd
 * returns. The open command and its parser are the only pair here that read JSON, using an integer
 * type to choose between two plugin commands.
 */
using System;

using MIROVIA.SView.PluginBase;
using MIROVIA.SView.Base;
using Newtonsoft.Json.Linq;

namespace MIROVIA.SView.JsonScript
{
    class SImportFileCommand : SCommand
    {
        public SImportFileCommand(SViewControl sviewControl)
            :base(sviewControl)
        {
        }

        /// <summary>
        /// ExecuteCmd returning zero counts as success; any other value, including a negative one,
        /// makes this method return false.
        /// </summary>
        public override bool ExecuteCommand()
        {
            SendBeforeEvent(this, CommandName);
            int iResult = PluginManager.GetInstance().ExecuteCmd("menu_Import");
            // This runs before the failure check, so the after event reports failures as well as
            // successes.
            SendAfterEvent(this, GetCommandInfo(iResult == 0));
            if (iResult != 0)
                return false;

            return true;
        }
    }

    class SExportFileCommand : SCommand
    {
        public SExportFileCommand(SViewControl sviewControl)
            : base(sviewControl)
        {
        }

        public override bool ExecuteCommand()
        {
            SendBeforeEvent(this, CommandName);
            int iResult = PluginManager.GetInstance().ExecuteCmd("menu_Export");
            SendAfterEvent(this, GetCommandInfo(iResult == 0));
            if (iResult != 0)
                return false;

            return true;
        }
    }

    class SSaveAsCommand : SCommand
    {
        public SSaveAsCommand(SViewControl sviewControl)
            : base(sviewControl)
        {
        }

        public override bool ExecuteCommand()
        {
            SendBeforeEvent(this, CommandName);
            int iResult = PluginManager.GetInstance().ExecuteCmd("menu_SaveAs");
            SendAfterEvent(this, GetCommandInfo(iResult == 0));
            if (iResult != 0)
                return false;

            return true;
        }
    }

    class SUndoCommand : SCommand
    {
        public SUndoCommand(SViewControl sviewControl)
            : base(sviewControl)
        {
        }

        public override bool ExecuteCommand()
        {
            SendBeforeEvent(this, CommandName);
            // Undo and Redo pass plain names rather than menu_ prefixed ones; each string goes to
            // ExecuteCmd unchanged, so it must match exactly the name the plugin manager
            // dispatches on.
            int iResult = PluginManager.GetInstance().ExecuteCmd("Undo");
            SendAfterEvent(this, GetCommandInfo(iResult == 0));
            if (iResult != 0)
                return false;

            return true;
        }
    }

    class SRedoCommand : SCommand
    {
        public SRedoCommand(SViewControl sviewControl)
            : base(sviewControl)
        {
        }

        public override bool ExecuteCommand()
        {
            SendBeforeEvent(this, CommandName);
            int iResult = PluginManager.GetInstance().ExecuteCmd("Redo");
            SendAfterEvent(this, GetCommandInfo(iResult == 0));
            if (iResult != 0)
                return false;

            return true;
        }
    }

    class SSaveCommand : SCommand
    {
        public SSaveCommand(SViewControl sviewControl)
            : base(sviewControl)
        {
        }

        public override bool ExecuteCommand()
        {
            SendBeforeEvent(this, CommandName);
            int iResult = PluginManager.GetInstance().ExecuteCmd("menu_Save");
            SendAfterEvent(this, GetCommandInfo(iResult == 0));
            if (iResult != 0)
                return false;

            return true;
        }
    }

    class SCloseCommand : SCommand
    {
        public SCloseCommand(SViewControl sviewControl)
            : base(sviewControl)
        {
        }

        public override bool ExecuteCommand()
        {
            SendBeforeEvent(this, CommandName);
            int iResult = PluginManager.GetInstance().ExecuteCmd("menu_Close");
            SendAfterEvent(this, GetCommandInfo(iResult == 0));
            if (iResult != 0)
                return false;

            return true;
        }
    }

    class SLicenseCommand : SCommand
    {
        public SLicenseCommand(SViewControl sviewControl)
            : base(sviewControl)
        {
        }

        public override bool ExecuteCommand()
        {
            SendBeforeEvent(this, CommandName);
            int iResult = PluginManager.GetInstance().ExecuteCmd("menu_License");
            SendAfterEvent(this, GetCommandInfo(iResult == 0));
            if (iResult != 0)
                return false;

            return true;
        }
    }

    class SOptionCommand : SCommand
    {
        public SOptionCommand(SViewControl sviewControl)
            : base(sviewControl)
        {
        }

        public override bool ExecuteCommand()
        {
            SendBeforeEvent(this, CommandName);
            int iResult = PluginManager.GetInstance().ExecuteCmd("menu_Option");
            SendAfterEvent(this, GetCommandInfo(iResult == 0));
            if (iResult != 0)
                return false;

            return true;
        }
    }

    class SDocumentOptionCommand : SCommand
    {
        public SDocumentOptionCommand(SViewControl sviewControl)
            : base(sviewControl)
        {
        }

        public override bool ExecuteCommand()
        {
            SendBeforeEvent(this, CommandName);
            // This command runs menu_DocumentProperties, a name that differs from the class name.
            int iResult = PluginManager.GetInstance().ExecuteCmd("menu_DocumentProperties");
            SendAfterEvent(this, GetCommandInfo(iResult == 0));
            if (iResult != 0)
                return false;

            return true;
        }
    }

    class SOpenCommand : SCommand
    {
        /// <summary>
        /// ExecuteCommand uses this to pick the plugin command; any value other than 0 and 1 falls
        /// back to the same command as 0.
        /// </summary>
        public int Type { get; set; }

        public SOpenCommand(SViewControl sviewControl)
            : base(sviewControl)
        {
            Type = 0; // 0-FileOpen 1-Sample
        }

        public override bool ExecuteCommand()
        {
            SendBeforeEvent(this, CommandName);
            PluginManager pluginManager = PluginManager.GetInstance();
            // Every branch below assigns iResult, so this initial zero is never the value that
            // gets reported.
            int iResult = 0;
            // For example, Type 1 dispatches menu_Sample, while Type 0, 2 or -5 all dispatch
            // menu_FileOpen.
            if (Type == 0)
                iResult = pluginManager.ExecuteCmd("menu_FileOpen");
            else if (Type == 1)
                iResult = pluginManager.ExecuteCmd("menu_Sample");
            else
                iResult = pluginManager.ExecuteCmd("menu_FileOpen");
            SendAfterEvent(this, GetCommandInfo(iResult == 0));
            if (iResult != 0)
                return false;

            return true;
        }
    }

    class SImportFileCommandParser: SCommandParser
    {
        public SImportFileCommandParser()
        {
        }

        /// <summary>
        /// This parser needs no JSON, so it builds the command even when jsonObj is null, unlike
        /// the open parser below.
        /// </summary>
        public override SCommand ExecuteParse()
        {
            return new SImportFileCommand(sviewControl);
        }
    }

    class SExportFileCommandParser : SCommandParser
    {
        public SExportFileCommandParser()
        {
        }

        public override SCommand ExecuteParse()
        {
            return new SExportFileCommand(sviewControl);
        }
    }

    class SSaveAsCommandParser : SCommandParser
    {
        public SSaveAsCommandParser()
        {
        }

        public override SCommand ExecuteParse()
        {
            return new SSaveAsCommand(sviewControl);
        }
    }

    class SUndoCommandParser : SCommandParser
    {
        public SUndoCommandParser()
        {
        }

        public override SCommand ExecuteParse()
        {
            return new SUndoCommand(sviewControl);
        }
    }

    class SRedoCommandParser : SCommandParser
    {
        public SRedoCommandParser()
        {
        }

        public override SCommand ExecuteParse()
        {
            return new SRedoCommand(sviewControl);
        }
    }

    class SSaveCommandParser : SCommandParser
    {
        public SSaveCommandParser()
        {
        }

        public override SCommand ExecuteParse()
        {
            return new SSaveCommand(sviewControl);
        }
    }

    class SCloseCommandParser : SCommandParser
    {
        public SCloseCommandParser()
        {
        }

        public override SCommand ExecuteParse()
        {
            return new SCloseCommand(sviewControl);
        }
    }

    class SLicenseCommandParser : SCommandParser
    {
        public SLicenseCommandParser()
        {
        }

        public override SCommand ExecuteParse()
        {
            return new SLicenseCommand(sviewControl);
        }
    }

    class SOptionCommandParser : SCommandParser
    {
        public SOptionCommandParser()
        {
        }

        public override SCommand ExecuteParse()
        {
            return new SOptionCommand(sviewControl);
        }
    }

    class SDocumentOptionCommandParser : SCommandParser
    {
        public SDocumentOptionCommandParser()
        {
        }

        public override SCommand ExecuteParse()
        {
            return new SDocumentOptionCommand(sviewControl);
        }
    }

    class SOpenCommandParser : SCommandParser
    {
        public SOpenCommandParser()
        {
        }

        public override SCommand ExecuteParse()
        {
            // With no JSON object the caller receives null rather than a default file-open
            // command.
            if (jsonObj == null)
                return null;

            SOpenCommand sopenCommand = new SOpenCommand(sviewControl);
            // When "type" is absent, Type stays 0, which is the file-open path; {"type": 1}
            // selects the sample command instead.
            if (jsonObj["type"] != null)
                sopenCommand.Type = (int)jsonObj["type"];
            return sopenCommand;
        }
    }
}
