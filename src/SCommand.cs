/*
 * Holds a shared SViewControl, a command name and two subscribable events that report progress.
 * ExecuteCommand checks only that a control was supplied. The protected helpers build result text
 * from CommandName and raise the before and after events, so a derived command can bracket its
 * work with them.
 */
using System;

using MIROVIA.SView.Base;

namespace MIROVIA.SView.JsonScript
{
    public delegate void Command_ExecuteBefore(object obj, string strInfo);
    public delegate void Command_ExecuteAfter(object obj, string strInfo);

    public class SCommand
    {
        public SViewControl sviewControl;

        public string CommandName { get; set; }

        public event Command_ExecuteBefore commandExecuteBeforeEvent;
        public event Command_ExecuteAfter commandExecuteAfterEvent;

        public SCommand(SViewControl sviewControl)
        {
            this.sviewControl = sviewControl;
        }

        public virtual bool ExecuteCommand()
        {
            // Returns false when no control was given, so an override that calls this first can
            // stop before it uses the control.
            if (sviewControl == null)
            {
                return false;
            }

            return true;
        }

        protected string GetCommandInfo(bool bFlag)
        {
            // Example: CommandName "Open" with bFlag true gives "Open: Command Success". A null
            // name concatenates as empty, which gives ": Command Success".
            string strInfo = CommandName;

            if (!bFlag)
            {
                strInfo += ": Command Failure";
            }
            else
            {
                strInfo += ": Command Success";
            }

            return strInfo;
        }

        protected void SendBeforeEvent(Object obj, string strInfo)
        {
            // Raising is skipped when nobody has subscribed, because invoking a null event would
            // throw NullReferenceException.
            if (commandExecuteBeforeEvent != null)
            {
                commandExecuteBeforeEvent(obj, strInfo);
            }
        }

        protected void SendAfterEvent(Object obj, string strInfo)
        {
            if (commandExecuteAfterEvent != null)
            {
                commandExecuteAfterEvent(obj, strInfo);
            }
        }
    }
}
