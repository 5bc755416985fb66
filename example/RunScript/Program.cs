// The host's part, in short: what the SView viewer does to run a JsonScript script, done against the host
// stand-in in stubs/SViewHost. Usage: mono RunScript.exe <script.json>
using System;
using System.IO;
using System.Windows.Threading;
using M3DCLI;
using M3DSharp;
using MIROVIA.SView.Base;
using MIROVIA.SView.JsonScript;

namespace RunScript
{
    public static class Program
    {
        private static bool started;
        private static DateTime lastEvent;

        public static int Main(string[] args)
        {
            if (args.Length != 1 || !File.Exists(args[0]))
            {
                Console.Error.WriteLine("usage: mono RunScript.exe <script.json> (the file must exist)");
                return 2;
            }

            // What opening a document gives the viewer: a top model with three parts, and one measure.
            SViewControl control = new SViewControl();
            SModel top = control.SetTopModel("Assembly");
            top.AddChild("Base", Matrix3x4.FromTranslation(0, 0, 0));
            top.AddChild("Shaft", Matrix3x4.FromTranslation(0, 50, 0));
            top.AddChild("Nut", Matrix3x4.FromTranslation(0, 100, 0));
            control.GetMeasureManager().AddMeasure(1, "Shaft length");

            SScriptManager manager = new SScriptManager(control, File.ReadAllText(args[0]));
            bool parsed = false;
            if (manager.ParseAction())
            {
                parsed = true;
                manager.AddBeforeEvents(new Action_ExecuteBefore(OnBefore));
                manager.AddAfterEvents(new Action_ExecuteAfter(OnAfter));
                Console.WriteLine("ExecuteAction() -> " + manager.ExecuteAction());
                WaitForAfterEvents();
            }
            if (manager.ParseCommand())
            {
                parsed = true;
                manager.AddBeforeEvents(new Command_ExecuteBefore(OnBefore));
                manager.AddAfterEvents(new Command_ExecuteAfter(OnAfter));
                Console.WriteLine("ExecuteCommand() -> " + manager.ExecuteCommand());
                WaitForAfterEvents();
            }
            if (!parsed)
            {
                Console.Error.WriteLine("the script has no Actions or Commands list that could be parsed");
                return 1;
            }

            Console.WriteLine("What the script asked of the viewer:");
            foreach (string line in control.Journal)
            {
                Console.WriteLine("  " + line);
            }
            return 0;
        }

        private static void OnBefore(object sender, string info)
        {
            started = true;
            lastEvent = DateTime.Now;
            Console.WriteLine("before: " + info);
        }

        private static void OnAfter(object sender, string info)
        {
            started = false;
            lastEvent = DateTime.Now;
            Console.WriteLine("after:  " + info);
        }

        // Keeps this thread's dispatcher running, as the viewer's would, until the item started last has sent its
        // after-event, or ten seconds have passed since the last before- or after-event.
        private static void WaitForAfterEvents()
        {
            DispatcherFrame frame = new DispatcherFrame();
            DispatcherTimer poll = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(100) };
            poll.Tick += (s, e) => frame.Continue = started && DateTime.Now < lastEvent.AddSeconds(10);
            poll.Start();
            Dispatcher.PushFrame(frame);
            poll.Stop();
        }
    }
}
