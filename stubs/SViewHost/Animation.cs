// A stand-in for the SView host: the viewer's animation manager (playback flags) and the animation designer's API
// (recording flags, behaviour actions and the key frames recorded into them). Nothing is rendered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using AnimationDesignerCLI;

namespace MIROVIA.SView.Base
{
    public class SAnimationManager
    {
        private readonly Action<string> log;
        private readonly CCLIAnimationCallBack callBack = new CCLIAnimationCallBack();
        public bool Playing, Paused, Loop, Reverse;
        public int Speed = 1;
        public CLIAnimationPlayMode PlayMode;

        public SAnimationManager(Action<string> log) { this.log = log; }

        public CCLIAnimationCallBack GetCLIAnimationCallBack() { return callBack; }
        public bool IsPlaying() { return Playing; }
        public bool GetReversePlay() { return Reverse; }
        public bool GetContinuousPlay() { return Loop; }
        public void SetContinuousPlay(bool loop) { Loop = loop; log("SetContinuousPlay(" + loop + ")"); }
        public void SetPlaySpeed(int speed) { Speed = speed; log("SetPlaySpeed(" + speed + ")"); }

        public void PlayAnimation(CLIAnimationPlayMode mode, bool reverse, bool fromStart)
        {
            PlayMode = mode;
            Playing = true;
            Paused = false;
            log("PlayAnimation(" + mode + ", " + reverse + ", " + fromStart + ")");
        }

        public void PauseAnimation() { Paused = Playing; log("PauseAnimation()"); }
        public void Continue() { Paused = false; log("Continue()"); }
        public void StopAnimation() { Playing = Paused = false; log("StopAnimation()"); }
    }

    public class SAManager
    {
        public readonly List<CLISBehaviorAction> Actions = new List<CLISBehaviorAction>();
        public int CurrentID;
        public void DeleteSimAni(CLISBehaviorAction action) { Actions.Remove(action); }
        public void SetCurSAByID(int id) { CurrentID = id; }
    }

    public class SAnimationAPI
    {
        private readonly Action<string> log;
        private readonly CCLIAnimationCallBack callBack;
        private readonly SAManager saManager = new SAManager();
        private int autoKeyFrameNum = 30, lastBehaviorActionId;
        private bool showRecUI, autoKey, recStatus;

        public SAnimationAPI(Action<string> log, CCLIAnimationCallBack callBack)
        {
            this.log = log;
            this.callBack = callBack;
        }

        public SAManager GetSAManager() { return saManager; }

        public CLISBehaviorAction GetNewBehaviorAction()
        {
            CLISBehaviorAction action = new CLISBehaviorAction(++lastBehaviorActionId, callBack, log);
            saManager.Actions.Add(action);
            return action;
        }

        public bool GetShowRecUI() { return showRecUI; }
        public void SetShowRecUI(bool value) { showRecUI = value; }
        public bool GetAutoKey() { return autoKey; }
        public void SetAutoKey(bool value) { autoKey = value; }
        public bool GetRecStatus() { return recStatus; }
        public void SetRecStatus(bool value) { recStatus = value; }
        public int GetAutoKeyFrameNum() { return autoKeyFrameNum; }
        public void SetAutoKeyFrameNum(int value) { autoKeyFrameNum = value; }

        public string ConvertPlcPathToSAPlcPath(string plcPath, int length, CLITargetObjectType type)
        {
            return type + ":" + plcPath.Replace("M3D|MAIN|", "");
        }

        public void AddInsPosRotKeyFrame(ArrayList paths, ArrayList names, ArrayList posStart, ArrayList posEnd, ArrayList rotStart, ArrayList rotEnd, ArrayList rotCenter, CLISBehaviorAction action)
        {
            Record(action, "PosRot", paths, names, i => new object[] { posStart[i], posEnd[i], rotStart[i], rotEnd[i], rotCenter[i] });
        }

        public void AddInsPosRotKeyFrame(ArrayList paths, ArrayList names, ArrayList pos, ArrayList rot, ArrayList center, CLISBehaviorAction action)
        {
            Record(action, "PosRot", paths, names, i => new object[] { pos[i], rot[i], center[i] });
        }

        public void AddVisibleFadeKeyFrame(ArrayList paths, ArrayList names, bool visible, CLISBehaviorAction action)
        {
            Record(action, "Visible", paths, names, i => new object[] { visible });
        }

        public void AddColorKeyFrame(ArrayList paths, ArrayList names, ArrayList colorStart, ArrayList colorEnd, CLISBehaviorAction action)
        {
            Record(action, "Color", paths, names, i => new object[] { colorStart[i], colorEnd[i] });
        }

        public void AddImageVisibleKeyFrame(string path, string name, CLIAniPoint pos, CLIAniPoint size, bool visible, CLISAnimation animation, CLISBehaviorAction action)
        {
            Record(action, "Image", new ArrayList { path }, new ArrayList { name }, i => new object[] { pos, size, visible });
        }

        /// <summary>Records one key frame an item, over the next AutoKeyFrameNum ticks after the action's last frame.</summary>
        private void Record(CLISBehaviorAction action, string kind, ArrayList paths, ArrayList names, Func<int, object[]> values)
        {
            int start = action.KeyFrames.Count == 0 ? 0 : action.KeyFrames.Max(f => f.End);
            for (int i = 0; i < paths.Count; i++)
            {
                CLIKeyFrame frame = new CLIKeyFrame { Kind = kind, Path = (string)paths[i], Name = (string)names[i], Start = start, End = start + autoKeyFrameNum, Values = values(i) };
                action.KeyFrames.Add(frame);
                log("AnimationAPI.Add" + kind + "KeyFrame(" + frame + ")");
            }
        }
    }
}
