// A stand-in for the SView host: the plug-in manager that runs the viewer's commands, the action log and the
// string resources. Commands are journalled on the current SViewControl, not run.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MIROVIA.SView.Base;

namespace MIROVIA.SView.PluginBase
{
    public class PluginManager
    {
        private static readonly PluginManager instance = new PluginManager();

        /// <summary>Commands that the caller has told the stand-in to refuse: they answer 1 instead of 0.</summary>
        public readonly HashSet<string> Refused = new HashSet<string>();

        public static PluginManager GetInstance() { return instance; }

        public int ExecuteCmd(string name)
        {
            return ExecuteCmd(name, null);
        }

        public int ExecuteCmd(string name, Dictionary<string, object> parameters)
        {
            int result = Refused.Contains(name) ? 1 : 0;
            string args = parameters == null ? "" : ", " + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value));
            SViewControl.Current.Log("PluginManager.ExecuteCmd(" + name + args + ") -> " + result);
            return result;
        }
    }
}

namespace Log4N
{
    public static class LogHelper
    {
        public static void WriteActionLog(string message)
        {
            File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "JsonScript.log"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff ") + message + Environment.NewLine);
        }
    }
}

namespace MIROVIA.SView.Base.Utils
{
    public static class ControlResource
    {
        public static string FindString(string key) { return key; }
    }
}
