/*
 * Each instance clears PluginManager's shared refusal set, builds the document that PATH|0|n
 * addresses, and then collects what scripts do to it. RunActions and RunCommands parse a JSON
 * script and attach the before/after handlers only after a successful parse. They then store the
 * code from ExecuteAction or ExecuteCommand in Result and pump the dispatcher so that after-events
 * posted to it can arrive. Before and After accumulate over every run on the same instance, while
 * Result holds only the last run's code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Threading;
using AnimationDesignerCLI;
using M3DCLI;
using M3DSharp;
using MIROVIA.SView.Base;
using MIROVIA.SView.JsonScript;
using MIROVIA.SView.PluginBase;

namespace JsonScript.Tests
{
    /// <summary>
    /// Runs a script through SScriptManager as the host does, over a stand-in viewer that holds what an opened
    /// document gives: a top model with three parts (Base at the origin, Shaft at y 50, Nut at y 100) and measure 7.
    /// </summary>
    public class ScriptRun
    {
        public readonly SViewControl Control = new SViewControl();
        public readonly List<string> Before = new List<string>();
        public readonly List<string> After = new List<string>();
        public int Result;
        /// <summary>
        /// Set by each before-event and cleared by the matching after-event; Pump keeps running
        /// while it is true.
        /// </summary>
        private bool started;

        public ScriptRun()
        {
            // PluginManager.GetInstance is shared by all tests, so refusals left by an earlier
            // test are dropped here; tests add their own after construction.
            PluginManager.GetInstance().Refused.Clear();
            SModel top = Control.SetTopModel("Assembly");
            // Children are added in order, so Part(0) is Base, Part(1) is Shaft and Part(2) is
            // Nut.
            top.AddChild("Base", Matrix3x4.FromTranslation(0, 0, 0));
            top.AddChild("Shaft", Matrix3x4.FromTranslation(0, 50, 0));
            top.AddChild("Nut", Matrix3x4.FromTranslation(0, 100, 0));
            Control.GetMeasureManager().AddMeasure(7, "Shaft length");
        }

        /// <summary>
        /// The paras text is pasted in unquoted, so it must itself be JSON text such as "{}"; names
        /// are not escaped.
        /// </summary>
        public static string Action(string name, string paras) { return "{'Action':{'Name':'" + name + "','Paras':" + paras + "}}"; }
        public static string Command(string name, string paras) { return "{'Command':{'Name':'" + name + "','Paras':" + paras + "}}"; }
        public static string Actions(params string[] entries) { return "{'Actions':[" + string.Join(",", entries) + "]}"; }
        public static string Commands(params string[] entries) { return "{'Commands':[" + string.Join(",", entries) + "]}"; }

        public SModel Part(int index) { return Control.GetTopModel().GetChildren()[index]; }
        public object Setting(string name) { return Control.Settings[name]; }
        public bool Journalled(string text) { return Control.Journal.Any(line => line.Contains(text)); }
        /// <summary>
        /// Single throws unless exactly one behavior action has the given ID.
        /// </summary>
        public List<CLIKeyFrame> KeyFrames(int behaviorActionId) { return Control.AnimationAPI.GetSAManager().Actions.Single(a => a.GetID() == behaviorActionId).KeyFrames; }

        /// <summary>Parses and runs the script's actions; false when ParseAction fails (ExecuteAction's code is then in Result).</summary>
        public bool RunActions(string json, double waitSeconds = 3)
        {
            SScriptManager manager = new SScriptManager(Control, json);
            bool parsed = manager.ParseAction();
            if (parsed)
            {
                manager.AddBeforeEvents(new Action_ExecuteBefore(OnBefore));
                manager.AddAfterEvents(new Action_ExecuteAfter(OnAfter));
            }
            Result = manager.ExecuteAction();
            Pump(waitSeconds);
            return parsed;
        }

        public bool RunCommands(string json, double waitSeconds = 3)
        {
            SScriptManager manager = new SScriptManager(Control, json);
            bool parsed = manager.ParseCommand();
            if (parsed)
            {
                manager.AddBeforeEvents(new Command_ExecuteBefore(OnBefore));
                manager.AddAfterEvents(new Command_ExecuteAfter(OnAfter));
            }
            Result = manager.ExecuteCommand();
            Pump(waitSeconds);
            return parsed;
        }

        private void OnBefore(object sender, string info)
        {
            started = true;
            Before.Add(info);
        }

        private void OnAfter(object sender, string info)
        {
            started = false;
            After.Add(info);
        }

        /// <summary>Runs this thread's dispatcher, as the viewer does, until the item started last has sent its after-event.</summary>
        private void Pump(double waitSeconds)
        {
            DateTime deadline = DateTime.Now.AddSeconds(waitSeconds);
            DispatcherFrame frame = new DispatcherFrame();
            DispatcherTimer poll = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(50) };
            // Every 50 ms tick decides whether the frame keeps running. The frame ends at the
            // first tick where no item is in progress, or once the deadline passes. A run that
            // started nothing returns after about one tick, and with the default 3 seconds at most
            // about 60 ticks occur.
            poll.Tick += (s, e) => frame.Continue = started && DateTime.Now < deadline;
            poll.Start();
            // PushFrame returns once a tick sets Continue to false.
            Dispatcher.PushFrame(frame);
            // The timer is stopped so it does not keep ticking after this frame ends.
            poll.Stop();
        }
    }
}
