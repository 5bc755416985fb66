using System.IO;
using System.Linq;
using AnimationDesignerCLI;
using M3DSharp;
using MIROVIA.SView.Base;
using Xunit;
using static JsonScript.Tests.ScriptRun;

namespace JsonScript.Tests
{
    public class AnimationTests
    {
        /// <summary>
        /// Reads a key frame value as a point. This only works for frame kinds whose values hold
        /// CLIAniPoint.
        /// </summary>
        private static CLIAniPoint Point(CLIKeyFrame frame, int index) { return (CLIAniPoint)frame.Values[index]; }

        [Fact]
        public void RecordedAnimationsComputeKeyFramesFromTheModels()
        {
            ScriptRun run = new ScriptRun();
            // Gives part 1 a box centred on (10, 0, 0). SDraggerManager returns this world-box
            // centre as the point the rotation turns about.
            run.Part(1).SetBoundingBox(new Vector3(9, -1, -1), new Vector3(11, 1, 1));
            string image = Path.GetTempFileName();

            run.RunActions(Actions(
                Action("CreateAnnotation", "{'text':'Note'}"),
                Action("MoveAnimation", "{'plcPath':'PATH|0|2','direction':1,'offset':40,'interval':0}"),
                Action("RotationAnimation", "{'plcPath':'PATH|0|1','direction':2,'angle':90,'interval':0}"),
                Action("UnscrewAnimation", "{'plcPath':'PATH|0|0','direction':2,'offset':30,'round':1,'interval':0}"),
                Action("VisibilityAnimation", "{'plcPath':'PATH|0|1','measureIDs':'7','annotationIDs':'1','visible':false,'interval':0}"),
                Action("ColorAnimation", "{'plcPath':'PATH|0|2','color':[255,0,0],'interval':0}"),
                Action("TwinkleAnimation", "{'plcPath':'PATH|0|0','color':[0,255,0],'count':2,'interval':0}"),
                Action("ImageAnimation", "{'imageFilePath':'" + image + "','firstPickPoint':[100,100],'secondPickPoint':[300,200]}"),
                Action("UnscrewAnimation", "{'plcPath':'PATH|0|2','direction':0,'offset':30,'round':1,'fadeout':false,'interval':0}"),
                Action("UnscrewAnimation", "{'plcPath':'PATH|0|1','round':0,'fadeout':false,'interval':0}")), 12);

            CLIKeyFrame move = Assert.Single(run.KeyFrames(1));
            Assert.Equal("CLI_SAT_Direct:PATH|0|2", move.Path);
            // Moving part 2 by 40 along direction 1 must end at y 140, 40 past where the frame
            // starts.
            Assert.Equal(140.0f, Point(move, 1).Y);

            CLIAniPoint turned = Point(Assert.Single(run.KeyFrames(2)), 1);
            Assert.Equal(10.0f, turned.X, 3);
            Assert.Equal(40.0f, turned.Y, 3);

            CLIKeyFrame[] unscrew = run.KeyFrames(3).ToArray();
            Assert.Equal(6, unscrew.Length);
            // An unscrew with a fadeout is expected to give six frames, the last of kind Visible.
            // Its fifth frame must sit 30 along Z, matching the offset for direction 2.
            Assert.Equal(30.0f, Point(unscrew[4], 0).Z, 3);
            Assert.Equal("Visible", unscrew[5].Kind);
            // CopyMaterial names its copy after the source plus " copy". This shows part 0 got its
            // own material for the fade.
            Assert.Equal("Default copy", run.Part(0).GetMaterial().Name);
            Assert.Equal(30.0f, Point(run.KeyFrames(8)[4], 0).X, 3);
            Assert.Equal(2, run.KeyFrames(9).Count);
            Assert.False(run.Control.AnimationAPI.GetShowRecUI());

            // A visibility animation adds one frame for the part, one for each measure id and one
            // for each note id. Each frame is set to the requested false.
            Assert.Equal(new[] { "CLI_SAT_Direct:PATH|0|1", "CLI_SAT_Direct:MEASURE|7", "CLI_SAT_Direct:NOTE|1" }, run.KeyFrames(4).Select(f => f.Path));
            Assert.All(run.KeyFrames(4), f => Assert.Equal(false, f.Values[0]));

            CLIKeyFrame colour = Assert.Single(run.KeyFrames(5));
            // The colour frame runs from the default grey's 0.8 in red to 255. Script colours are
            // taken on a 0 to 255 scale, not normalised.
            Assert.Equal(0.8f, Point(colour, 0).X);
            Assert.Equal(255.0f, Point(colour, 1).X);

            // A count of 2 alternates green between the requested 255 and the original 0.8, twice,
            // giving four frames.
            Assert.Equal(new[] { 255.0f, 0.8f, 255.0f, 0.8f }, run.KeyFrames(6).Select(f => Point(f, 1).Y));

            CLIKeyFrame picture = Assert.Single(run.KeyFrames(7));
            Assert.Equal("Image", picture.Kind);
            // The image frame sits at the midpoint of the two pick points: (100 + 300) / 2 = 200
            // and (100 + 200) / 2 = 150.
            Assert.Equal(200.0f, Point(picture, 0).X);
            Assert.Equal(150.0f, Point(picture, 0).Y);
            Assert.Single(run.Control.ScreenUILayerManager.Huds);

            Assert.All(run.Control.AnimationAPI.GetSAManager().Actions, a => Assert.True(a.Played));
            // Ten actions ran, so each one has exactly one outcome.
            Assert.Equal(10, run.After.Count);
            Assert.True(run.Journalled("CLIPlayEndCB failed"));
            File.Delete(image);
        }

        [Fact]
        public void AnAnimationWithoutItsDataRecordsNothingAndEndsAsAFailure()
        {
            ScriptRun run = new ScriptRun();

            // The batch holds a colour with no colour given, a twinkle with no count, and a move
            // of a part that does not exist. Each must record no frames and fail.
            run.RunActions(Actions(
                Action("ColorAnimation", "{'plcPath':'PATH|0|2','interval':1}"),
                Action("TwinkleAnimation", "{'plcPath':'PATH|0|2','color':[1,1,1],'interval':1}"),
                Action("MoveAnimation", "{'plcPath':'PATH|0|9','interval':1}"),
                Action("ColorAnimation", "{'plcPath':'PATH|0|2','interval':0}")), 6);

            Assert.All(run.Control.AnimationAPI.GetSAManager().Actions, a => Assert.Empty(a.KeyFrames));
            Assert.Equal(new[] { "ColorAnimation: Action Failure", "TwinkleAnimation: Action Failure", "MoveAnimation: Action Failure", "ColorAnimation: Action Failure" }, run.After);

            run = new ScriptRun();
            run.RunActions(Actions(Action("MoveAnimation", "{'interval':1}")), 1);
            Assert.Equal("MoveAnimation: Action Failure", Assert.Single(run.After));
        }

        [Fact]
        public void AnimationPlayback()
        {
            ScriptRun run = new ScriptRun();

            // PlayAnimation is expected to be still playing when the run ends. That is why only
            // the eleven earlier actions report an outcome while Before ends with PlayAnimation.
            run.RunActions(Actions(
                Action("SetAnimationSpeed", "{'value':2}"),
                Action("SetAnimationLoop", "{'value':true}"),
                Action("SetAnimationUseCamera", "{'value':false}"),
                Action("SetAnimationUseClip", "{'value':true}"),
                Action("SetAnimationUseImage", "{'value':false}"),
                Action("SetAnimationUseColor", "{'value':true}"),
                Action("SetAnimationUseVisibility", "{'value':false}"),
                Action("SetAnimationUsePosition", "{'value':true}"),
                Action("PauseAnimation", "{}"),
                Action("ContinueAnimation", "{}"),
                Action("StopAnimation", "{}"),
                Action("PlayAnimation", "{'type':1}")), 0.5);

            Assert.Equal(11, run.After.Count);
            Assert.All(run.After, info => Assert.EndsWith(": Action Success", info));
            Assert.Equal("PlayAnimation", run.Before.Last());
            SAnimationManager manager = run.Control.GetAnimationManager();
            Assert.True(manager.IsPlaying());
            Assert.Equal(CLIAnimationPlayMode.CLI_PLAY_PROCESS, manager.PlayMode);
            Assert.Equal(2, manager.Speed);
            Assert.True(manager.Loop);
            Assert.Equal(false, run.Setting("OcxHelper.SetPlayScene"));
            Assert.Equal(true, run.Setting("OcxHelper.SetPlayClip"));
            Assert.Equal(false, run.Setting("OcxHelper.SetPlayImage"));
            Assert.Equal(true, run.Setting("OcxHelper.SetPlayColor"));
            Assert.Equal(false, run.Setting("OcxHelper.SetPlayVisibility"));
            Assert.Equal(true, run.Setting("OcxHelper.SetPlayPosition"));
            Assert.True(run.Journalled("PauseAnimation()"));
            Assert.True(run.Journalled("StopAnimation()"));
        }

        [Fact]
        public void ASpeedWithoutAValueIsAFailure()
        {
            ScriptRun run = new ScriptRun();

            run.RunActions(Actions(Action("SetAnimationSpeed", "{}")));

            Assert.Equal("SetAnimationSpeed: Action Failure", Assert.Single(run.After));
            // The failed call must not touch the speed, which stays at its starting 1.
            Assert.Equal(1, run.Control.GetAnimationManager().Speed);
        }
    }
}
