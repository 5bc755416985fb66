/*
 * Runs a scripted animation step and reports when it finishes. ExecuteAction clears the shared
 * static PlayState, registers a play-end callback, raises the before event, then runs Animation on
 * a worker thread and joins it, so models are resolved and the subclass's RecKeyFrame has recorded
 * key frames before the method goes on. Animation rewinds and plays the behavior action obtained
 * at construction. A 500 ms DispatcherTimer then polls until PlayState turns true or its tick
 * count runs out, and either ending removes the callbacks and sends the after event.
 */
using System;
using System.Collections;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using AnimationDesignerCLI;
using M3DSharp;
using M3DCLI;
using MIROVIA.SView.Base;
using MIROVIA.SView.Base.Utils;

namespace MIROVIA.SView.JsonScript
{
    public abstract class SAnimationAction : SAction
    {
        /// <summary>
        /// Polls for completion every 500 ms once ExecuteAction starts it; see PlayAnimationTimer.
        /// </summary>
        protected DispatcherTimer playAnimationTimer = new DispatcherTimer();

        /// <summary>
        /// Fetched once in the constructor, so every recording and playback of this instance goes
        /// into the same behavior action; it stays null without an AnimationAPI, and Animation then
        /// returns early.
        /// </summary>
        protected CLISBehaviorAction newBehaviorAction;
        protected CLIPlayBeginCB _playBeginCB;
        protected CLIPlayEndCB _playEndCB;

        /// <summary>
        /// Set true by Animation only after playback has started, and reported through
        /// GetActionInfo when PlayState ends the timer.
        /// </summary>
        private bool bStartPlay;

        /// <summary>
        /// Count of timer ticks, compared with Interval for the timeout.
        /// </summary>
        protected int Time;

        private delegate void UpdateView(CLISBehaviorAction iBehaviorActionID);

        public string ModelPath { get; set; }
        /// <summary>
        /// Static, so every animation action shares one completion flag, and a play-end or failure
        /// in one instance is seen by all running timers.
        /// </summary>
        public static bool PlayState { get; set; }

        public bool Undo { get; set; }

        public int Interval { get; set; }

        protected SAnimationAction(SViewControl sviewControl)
            : base(sviewControl)
        {
            this.newBehaviorAction = GetNewBehaviorAction();
            PlayState = false;
            Undo = false;

            playAnimationTimer.Interval = TimeSpan.FromMilliseconds(500);
            playAnimationTimer.Tick += PlayAnimationTimer;
        }

        /// <summary>
        /// Registers the play-end handler at most once per instance. The delegate is kept in
        /// _playEndCB so the same instance can be passed to RemovePlayEndCB later. Returns silently
        /// when the manager has no callback object.
        /// </summary>
        protected void AddPlayEvent()
        {
            CCLIAnimationCallBack animationCallBack = this.sviewControl.GetAnimationManager().GetCLIAnimationCallBack();
            if (animationCallBack == null)
            {
                return;
            }
            if (_playEndCB == null)
            {
                _playEndCB = new CLIPlayEndCB(AnimationPlayEnd);
                animationCallBack.AddPlayEndCB(_playEndCB);
            }
        }

        protected void RemovePlayEvent()
        {
            CCLIAnimationCallBack animationCallBack = this.sviewControl.GetAnimationManager().GetCLIAnimationCallBack();
            if (animationCallBack == null)
            {
                return;
            }
            if (_playBeginCB != null)
            {
                animationCallBack.RemovePlayBeginCB(_playBeginCB);
            }
            if (_playEndCB != null)
            {
                animationCallBack.RemovePlayEndCB(_playEndCB);
            }
        }

        /// <summary>
        /// Converts the native behavior-action pointer to a managed CLISBehaviorAction with
        /// Marshal.PtrToStructure, then posts UpdateView_PlayBegin to the WPF application
        /// dispatcher without waiting.
        /// </summary>
        protected void AnimationPlayBegin(IntPtr pBehaviorAction, IntPtr pInstance)
        {
            CLISBehaviorAction behaviorAction = (CLISBehaviorAction)Marshal.PtrToStructure(pBehaviorAction, typeof(CLISBehaviorAction));
            if (behaviorAction == null)
            {
                return;
            }
            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new UpdateView(UpdateView_PlayBegin), behaviorAction);
        }

        /// <summary>
        /// Posts asynchronously through the application dispatcher so UpdateView_PlayEnd runs on
        /// the UI thread, not on the caller's thread.
        /// </summary>
        protected void AnimationPlayEnd(CLISBehaviorAction pBehaviorAction, IntPtr pInstance)
        {
            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new UpdateView(UpdateView_PlayEnd), pBehaviorAction);
        }

        protected void UpdateView_PlayBegin(CLISBehaviorAction behaviorAction)
        {

        }

        protected void UpdateView_PlayEnd(CLISBehaviorAction behaviorAction)
        {
            // The recorded action is deleted only when the finished action has this instance's ID.
            // PlayState is set either way, so the end of any animation lets the timer finish.
            if (this.newBehaviorAction != null && behaviorAction != null && this.newBehaviorAction.GetID() == behaviorAction.GetID())
            {
                this.DeleteBehaviorAction(this.newBehaviorAction);
            }
            PlayState = true;
        }

        public override bool ExecuteAction()
        {
            if (!base.ExecuteAction())
            {
                return false;
            }
            // Cleared before the worker runs so a true value left by an earlier action does not
            // end this one's timer at once.
            PlayState = false;

            AddPlayEvent();

            SendBeforeEvent(this, this.ActionName);

            // Join blocks until Animation returns, so recording is done, and PlayState may already
            // be true, before the timer starts.
            Thread pThread = new Thread(new ParameterizedThreadStart(Animation));
            pThread.Start(this);
            pThread.Join();

            playAnimationTimer.Start();

            return true;
        }

        protected void DeleteBehaviorAction(CLISBehaviorAction behaviorAction)
        {
            if (this.sviewControl == null || this.sviewControl.AnimationAPI == null)
            {
                return;
            }
            this.sviewControl.AnimationAPI.GetSAManager().DeleteSimAni(behaviorAction);
        }

        private CLISBehaviorAction GetNewBehaviorAction()
        {
            if (this.sviewControl == null || this.sviewControl.AnimationAPI == null)
            {
                return null;
            }
            return this.sviewControl.AnimationAPI.GetNewBehaviorAction();
        } 
        protected void PlayAnimationTimer(Object sender, EventArgs e)
        {
            Time++;

            // The timeout is checked before PlayState, so on a tick where both hold the action
            // reports false. Time / 2 is integer division: with Interval 2 the test first passes
            // at Time 8, after 4 seconds of 500 ms ticks; with Interval 0 it passes on the first
            // tick.
            if (Time / 2 >= Interval * 2)
            {
                RemovePlayEvent();

                this.playAnimationTimer.Stop();

                SendAfterEvent(this, GetActionInfo(false));
                return;
            }

            if (PlayState)
            {
                // Closes the undo record that a subclass's RecKeyFrame opened when Undo is set.
                if (Undo)
                {
                    this.sviewControl.GetUnDoRecorder().EndRecord(true);
                }
                RemovePlayEvent();

                this.playAnimationTimer.Stop();

                SendAfterEvent(this, GetActionInfo(bStartPlay));
            }
        }

        protected void Animation(object obj)
        {
            // ExecuteAction passes this instance as obj.
            SAnimationAction action = (SAnimationAction)obj;

            if (action.sviewControl == null)
            {
                return;
            }

            try
            {
                // A null ModelPath makes the split in GetModelList throw, and the catch below
                // turns that into PlayState true.
                ArrayList modelList = action.GetModelList();

                // This return and the next one leave PlayState false, so the timer then finishes
                // only through its timeout.
                if (modelList == null || modelList.Count <= 0)
                {
                    return;
                }

                if (action.newBehaviorAction == null)
                {
                    return;
                }
                // Saved because RecKeyFrame overwrites the auto key frame number; it is restored
                // after playback starts.
                Int32 nInterval = action.sviewControl.AnimationAPI.GetAutoKeyFrameNum();
                if (!action.RecKeyFrame(ref modelList, action.newBehaviorAction))
                {
                    // A failed recording sets PlayState so the timer ends on its next tick,
                    // reporting bStartPlay, which is false unless set earlier.
                    PlayState = true;
                    return;
                }
                // Rewinds to tick 0 before Continue so playback starts at the first key frame,
                // then makes this action the current one in the manager.
                action.newBehaviorAction.SetCurrentTick(0);
                action.newBehaviorAction.Continue();
                action.sviewControl.AnimationAPI.GetSAManager().SetCurSAByID(action.newBehaviorAction.GetID());
                action.sviewControl.AnimationAPI.SetAutoKeyFrameNum(nInterval);
                this.bStartPlay = true;
            }
            catch (System.Exception)
            {
                PlayState = true;
            }
        }

        protected abstract bool RecKeyFrame(ref ArrayList modelList, CLISBehaviorAction newBehaviorAction);

        // 模型的路径、名称、当前颜色与目标颜色
        protected void GetColorKeys(ArrayList modelList, CLIAniPoint targetColor, ArrayList ppModelPath, ArrayList ppInstanceName, ArrayList p_colorNow, ArrayList p_colorTarget)
        {
            // Each model adds one entry to each of the four lists at the same index, so the lists
            // stay parallel. The same targetColor object goes in for every model, and the current
            // r, g, b go into X, Y, Z.
            foreach (SModel p_model in modelList)
            {
                string strModelPath = sviewControl.AnimationAPI.ConvertPlcPathToSAPlcPath(p_model.GetPath(), 16, CLITargetObjectType.CLI_SAT_Direct);
                ppModelPath.Add(strModelPath);
                ppInstanceName.Add(p_model.GetName());
                Color color = p_model.GetColor();
                CLIAniPoint p_color = new CLIAniPoint();
                p_color.X = color.m_r;
                p_color.Y = color.m_g;
                p_color.Z = color.m_b;
                p_colorNow.Add(p_color);
                p_colorTarget.Add(targetColor);
            }
        }

        protected virtual ArrayList GetModelList()
        {
            // Entries are separated by ';'. Any entry that is not longer than nine characters and
            // starting with "M3D|MAIN|" gets that prefix, so "PATH|0" becomes "M3D|MAIN|PATH|0".
            // An empty entry from a trailing ';' becomes just the prefix.
            string[] str = System.Text.RegularExpressions.Regex.Split(this.ModelPath, ";", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            if (str.Count() > 0)
            {
                ArrayList tempList = new ArrayList();
                foreach (string s in str)
                {
                    String strPath = "";
                    if (s.Length > 9 && s.Substring(0, 9) == "M3D|MAIN|")
                    {
                        strPath = s;
                    }
                    else
                    {
                        strPath = "M3D|MAIN|" + s;
                    }
                    SModel pTarget = null;
                    // A match on the top model adds it and stops, skipping later entries.
                    // Otherwise GetModel searches under the top model, unresolved entries are left
                    // out, and the list can end up empty.
                    if (this.sviewControl.GetTopModel().GetPath() == strPath)
                    {
                        pTarget = this.sviewControl.GetTopModel();
                        tempList.Add(pTarget);
                        break;
                    }
                    GetModel(this.sviewControl.GetTopModel(), ref strPath, ref pTarget);
                    if (pTarget != null)
                    {
                        tempList.Add(pTarget);
                    }
                }
                return tempList;
            }
            else
            {
                return null;
            }
        }
    }
}
