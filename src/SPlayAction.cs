/*
 * Starts animation playback and reports its end asynchronously. ExecuteAction registers a play-end
 * callback with the animation manager, raises the before event, starts playing and returns true at
 * once. When the callback fires, the handler is queued on the WPF dispatcher. If nothing is still
 * playing by then, the handler unregisters the callback and raises the after event as a success.
 */
using System;
using System.Collections.Generic;
using System.Windows.Threading;
using System.Windows;

using AnimationDesignerCLI;
using MIROVIA.SView.Base;
using MIROVIA.SViewDesigner.Frame;

namespace MIROVIA.SView.JsonScript
{
    public class SPlayAction : SAction
    {
        /// <summary>
        /// Play casts this directly to CLIAnimationPlayMode without checking it.
        /// </summary>
        public int PlayMode { get; set; }

        /// <summary>
        /// This delegate lets UpdateView_PlayEnd be passed to Dispatcher.BeginInvoke with the
        /// finished behavior action as its argument.
        /// </summary>
        private delegate void UpdateView(CLISBehaviorAction iBehaviorActionID);
        private CLIPlayBeginCB _playBeginCB;
        private CLIPlayEndCB _playEndCB;

        private List<float> speed = new List<float> { 0.5f, 1.0f, 2.0f, 4.0f };

        public SPlayAction(SViewControl sviewControl)
            : base(sviewControl)
        {
        }

        public override bool ExecuteAction()
        {
            if (!base.ExecuteAction())
                return false;

            AddPlayEvent();

            SendBeforeEvent(this, ActionName);
            Play();

            return true;
        }

        protected void RemovePlayEvent()
        {
            CCLIAnimationCallBack animationCallBack = sviewControl.GetAnimationManager().GetCLIAnimationCallBack();
            if (animationCallBack == null)
                return;

            if (_playBeginCB != null)
                animationCallBack.RemovePlayBeginCB(_playBeginCB);

            if (_playEndCB != null)
                animationCallBack.RemovePlayEndCB(_playEndCB);
            _playEndCB = null;
        }

        private void AddPlayEvent()
        {
            CCLIAnimationCallBack animationCallBack = sviewControl.GetAnimationManager().GetCLIAnimationCallBack();
            if (animationCallBack == null)
                return;

            // The callback is registered only while none is held, so running the action again
            // before playback ends adds no second callback.
            if (_playEndCB == null)
            {
                _playEndCB = new CLIPlayEndCB(AnimationPlayEnd);
                animationCallBack.AddPlayEndCB(_playEndCB);
            }
        }

        private void Play()
        {
            // Playback direction comes from the manager's current reverse setting.
            sviewControl.GetAnimationManager().PlayAnimation((CLIAnimationPlayMode)PlayMode, sviewControl.GetAnimationManager().GetReversePlay(), true);
        }

        private void AnimationPlayEnd(CLISBehaviorAction pBehaviorAction, IntPtr pInstance)
        {
            // The work is queued on the application dispatcher, so the view check and the after
            // event run there rather than inside the callback.
            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new UpdateView(UpdateView_PlayEnd), pBehaviorAction);
        }

        private void UpdateView_PlayEnd(CLISBehaviorAction behaviorAction)
        {
            // While playback is still running, the callback stays registered and no after event is
            // sent yet.
            if (sviewControl.GetAnimationManager().IsPlaying())
                return;
            
            // Clearing _playEndCB here lets a later ExecuteAction register a new callback.
            RemovePlayEvent();
            SendAfterEvent(this, GetActionInfo(true));
        }
    }
}
