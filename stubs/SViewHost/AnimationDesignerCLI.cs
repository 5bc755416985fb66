// A stand-in for the SView host: the AnimationDesignerCLI types of the viewer's animation designer (behaviour actions,
// key-frame values, play callbacks). Key frames are recorded, not rendered.
using System;
using System.Collections.Generic;
using System.IO;

namespace AnimationDesignerCLI
{
    public class CLIAniPoint
    {
        public float X, Y, Z;
        public override string ToString() { return "(" + X + ", " + Y + ", " + Z + ")"; }
    }

    public class CLIAniQuat
    {
        public float X, Y, Z, W;
        public override string ToString() { return "(" + X + ", " + Y + ", " + Z + ", " + W + ")"; }
    }

    public class CLISAnimation { }

    public enum CLITargetObjectType { CLI_SAT_Direct = 0, INSTANCE = 1 }

    public enum CLIAnimationPlayMode { CLI_PLAY_ALL = 0, CLI_PLAY_PROCESS = 1, CLI_PLAY_STEP = 2 }

    public delegate void CLIPlayBeginCB(IntPtr pBehaviorAction, IntPtr pInstance);

    public delegate void CLIPlayEndCB(CLISBehaviorAction pBehaviorAction, IntPtr pInstance);

    /// <summary>One recorded key frame: what it sets (Kind), on which object, from tick Start to tick End, and its values.</summary>
    public class CLIKeyFrame
    {
        public string Kind, Path, Name;
        public int Start, End;
        public object[] Values;
        public override string ToString() { return Kind + " " + Path + " [" + Start + "-" + End + "] " + string.Join(" ", Values); }
    }

    public class CCLIAnimationCallBack
    {
        public readonly List<CLIPlayBeginCB> PlayBegin = new List<CLIPlayBeginCB>();
        public readonly List<CLIPlayEndCB> PlayEnd = new List<CLIPlayEndCB>();
        public void AddPlayEndCB(CLIPlayEndCB cb) { PlayEnd.Add(cb); }
        public void RemovePlayBeginCB(CLIPlayBeginCB cb) { PlayBegin.Remove(cb); }
        public void RemovePlayEndCB(CLIPlayEndCB cb) { PlayEnd.Remove(cb); }
    }

    /// <summary>A behaviour action: the key frames recorded into it, and its playback.</summary>
    public class CLISBehaviorAction
    {
        private readonly int id;
        private readonly CCLIAnimationCallBack callBack;
        private readonly Action<string> journal;
        public readonly List<CLIKeyFrame> KeyFrames = new List<CLIKeyFrame>();
        public int CurrentTick;
        public bool Played;

        public CLISBehaviorAction(int id, CCLIAnimationCallBack callBack, Action<string> journal)
        {
            this.id = id;
            this.callBack = callBack;
            this.journal = journal;
        }

        public int GetID() { return id; }
        public int GetTicksPerSecond() { return 30; }
        public string GetTempFilePath() { return Path.Combine(Path.GetTempPath(), "SViewHost") + Path.DirectorySeparatorChar; }
        public string GetSAFilePath() { return GetTempFilePath() + "Animation" + id + ".xml"; }
        public void SetCurrentTick(int tick) { CurrentTick = tick; }

        /// <summary>Plays the action to its last key frame, then tells every play-end callback.</summary>
        public void Continue()
        {
            journal("CLISBehaviorAction.Continue(" + id + ", " + KeyFrames.Count + " key frames)");
            foreach (CLIKeyFrame frame in KeyFrames)
            {
                CurrentTick = Math.Max(CurrentTick, frame.End);
            }
            Played = true;
            foreach (CLIPlayEndCB cb in callBack.PlayEnd.ToArray())
            {
                try
                {
                    cb(this, IntPtr.Zero);
                }
                catch (Exception e)
                {
                    journal("CLIPlayEndCB failed: " + e.GetType().Name + ": " + e.Message);
                }
            }
        }
    }
}
