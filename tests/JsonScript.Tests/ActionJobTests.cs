using System.Linq;
using M3DSharp;
using MIROVIA.SViewDesigner.Frame;
using Xunit;
using static JsonScript.Tests.ScriptRun;

namespace JsonScript.Tests
{
    public class ActionJobTests
    {
        /// <summary>
        /// Succeeds only if the script result is 0 and there are exactly count outcomes. Each
        /// outcome's name, the text before its first colon, must match Before in the same order,
        /// and every outcome must read "Action Success".
        /// </summary>
        private static void AssertAllSucceeded(ScriptRun run, int count)
        {
            Assert.Equal(0, run.Result);
            Assert.Equal(count, run.After.Count);
            Assert.Equal(run.After.Select(info => info.Substring(0, info.IndexOf(':'))), run.Before);
            Assert.All(run.After, info => Assert.EndsWith(": Action Success", info));
        }

        /// <summary>
        /// Each entry runs in its own fresh ScriptRun, so one failure cannot leave state that makes
        /// the next one fail. Each run must give exactly one After entry, and that entry must end
        /// in "Action Failure".
        /// </summary>
        private static void AssertEachFailsAlone(params string[] entries)
        {
            foreach (string entry in entries)
            {
                ScriptRun run = new ScriptRun();
                run.RunActions(Actions(entry));
                Assert.EndsWith(": Action Failure", Assert.Single(run.After));
            }
        }

        [Fact]
        public void ModelAppearanceAndPlacement()
        {
            ScriptRun run = new ScriptRun();

            // Part 2 is set to blue and then reset, so its blue channel must fall back to the 0.8
            // of the top model's grey rather than staying 1. Part 0's alpha is likewise expected
            // back at 1 after its reset. A script path such as PATH|0|1 is expected to reach the
            // model whose path carries the M3D|MAIN| prefix.
            run.RunActions(Actions(
                Action("RandomColor", "{}"),
                Action("SetModelColor", "{'plcPath':'PATH|0|1','color':[1,0,0,1]}"),
                Action("SetModelColor", "{'plcPath':'PATH|0|2','color':[0,0,1,1]}"),
                Action("ResetModelColor", "{'plcPath':'PATH|0|2'}"),
                Action("SetModelAlpha", "{'plcPath':'PATH|0|1','alpha':0.3}"),
                Action("SetModelAlpha", "{'plcPath':'PATH|0|0','alpha':0.6}"),
                Action("ResetModelAlpha", "{'plcPath':'PATH|0|0'}"),
                Action("SetModelVisible", "{'plcPath':'PATH|0|2','visible':false}"),
                Action("SetModelName", "{'plcPath':'PATH|0|0','name':'Plate'}"),
                Action("SetModelWorldPosition", "{'plcPath':'PATH|0|2','position':[10,20,30]}"),
                Action("FocusModel", "{'plcPath':'PATH|0|1'}")));

            AssertAllSucceeded(run, 11);
            Assert.True(run.Journalled("OcxHelper.RandomColor() -> True"));
            Assert.Equal(1.0f, run.Part(1).GetColor().m_r);
            Assert.Equal(0.8f, run.Part(2).GetColor().m_b);
            Assert.Equal(0.3f, run.Part(1).Alpha);
            Assert.Equal(1.0f, run.Part(0).Alpha);
            Assert.False(run.Part(2).Visible);
            Assert.Equal("Plate", run.Part(0).GetName());
            Assert.Equal(20.0f, run.Part(2).GetWorldTransform().Translation().m_y);
            Assert.Equal("M3D|MAIN|PATH|0|1", run.Setting("FocusModel"));
        }

        [Fact]
        public void AnUnknownPartOrAMissingKeyIsAFailure()
        {
            // PATH|0|9 names no part in the scene. The position and visibility entries lack a
            // required key: position in one, plcPath in the other.
            AssertEachFailsAlone(
                Action("ResetModelColor", "{'plcPath':'PATH|0|9'}"),
                Action("ResetModelAlpha", "{'plcPath':'PATH|0|9'}"),
                Action("SetModelWorldPosition", "{'plcPath':'PATH|0|1'}"),
                Action("FocusModel", "{'plcPath':'PATH|0|9'}"),
                Action("SetModelVisible", "{'visible':false}"));
        }

        [Fact]
        public void ModelViews()
        {
            ScriptRun run = new ScriptRun();

            // Removing view 2 drops Side, so only Front, the view with id 1, may remain. Its
            // creation is journalled with the flag False for status 0.
            run.RunActions(Actions(
                Action("CreateModelView", "{'name':'Front','status':0}"),
                Action("CreateModelView", "{'name':'Side','status':1}"),
                Action("ShowModelView", "{'modelViewID':1}"),
                Action("RemoveModelView", "{'id':2}"),
                Action("RestoreView", "{}"),
                Action("RefreshWindow", "{}")));

            AssertAllSucceeded(run, 6);
            Assert.Equal("Front", Assert.Single(run.Control.ModelViews).Value);
            Assert.True(run.Journalled("OcxHelper.ModelViewCreateView(1, Front, False) -> 1"));
            Assert.True(run.Journalled("OcxHelper.SetModelViewByID(1) -> True"));
            Assert.True(run.Journalled("OcxHelper.RestoreView()"));
            Assert.True(run.Journalled("OcxHelper.RefreshView()"));
        }

        [Fact]
        public void AViewWithoutAnIdIsNotShownNorRemoved()
        {
            ScriptRun run = new ScriptRun();

            // Missing ids here are expected to make the whole script return 3001 before any action
            // starts, which is why Before stays empty instead of listing two failures.
            run.RunActions(Actions(Action("ShowModelView", "{}"), Action("RemoveModelView", "{}")));

            Assert.Equal((int)MIROVIA.SView.Base.SViewReturnType.SView_RT_ERROR_AC_EXECUTE_ACTION, run.Result);
            Assert.Empty(run.Before);
        }

        [Fact]
        public void Clipping()
        {
            ScriptRun run = new ScriptRun();

            // MultiClip sets only the X direction, the X position and reverse. The other direction
            // and position values are expected to come out 0 and both show flags true, as the
            // stored array shows.
            run.RunActions(Actions(
                Action("CreateClip", "{'name':'A','direction':[0,0,1],'position':[0,0,5],'showCutPlane':false}"),
                Action("MultiClip", "{'directionX':1,'positionX':4,'reverseClip':true}"),
                Action("RemoveClip", "{'ids':[1]}")));

            AssertAllSucceeded(run, 3);
            Assert.True(run.Journalled("CreateClipPlane(A, (0, 0, 1), (0, 0, 5), True, False) id 1"));
            // The multi plane is the only entry left after RemoveClip of id 1. CancelClip then
            // empties ClipPlanes through ClearClipPlane, so a later RemoveClip of id 2 finds
            // nothing and fails.
            Assert.Equal(new object[] { "multi", 1, 0, 0, 4, 0, 0, true, true, true }, Assert.Single(run.Control.ClipPlanes).Value);

            run.RunActions(Actions(Action("CancelClip", "{}"), Action("RemoveClip", "{'ids':[2]}")));
            Assert.Empty(run.Control.ClipPlanes);
            Assert.Equal(new[] { "CancelClip: Action Success", "RemoveClip: Action Failure" }, run.After.Skip(3));
        }

        [Fact]
        public void AnnotationsAndMeasures()
        {
            ScriptRun run = new ScriptRun();

            // The two notes are expected to get ids 1 and 2. Every edit targets note 1 and note 2
            // is removed, so only the edited note remains.
            run.RunActions(Actions(
                Action("CreateAnnotation", "{'type':1,'text':'Note A','annotationPos':[1,2,3]}"),
                Action("CreateAnnotation", "{'text':'Note B'}"),
                Action("EditAnnotationText", "{'id':1,'text':'Note C'}"),
                Action("EditAnnotationFillColor", "{'id':1,'fillColor':[0,1,0]}"),
                Action("EditAnnotationFrameColor", "{'id':1,'frameColor':[1,0,0]}"),
                Action("RemoveAnnotation", "{'id':2}"),
                Action("RemoveMeasure", "{'id':7}"),
                Action("SetMeasureUnit", "{'value':2}")));

            // RemoveMeasure of id 7 has to succeed and leave no measure 7, so the starting scene
            // must hold one. The failure test below uses id 8, which it must not hold.
            AssertAllSucceeded(run, 8);
            M3DCLI.SAnnotation note = Assert.Single(run.Control.Notes).Value;
            Assert.Equal("Note C", note.Text);
            Assert.Equal(1.0f, note.FillColor.m_g);
            Assert.Equal(1.0f, note.FrameColor.m_r);
            Assert.True(run.Journalled("CreateNote(1, Note A, (1, 2, 3), False) id 1"));
            Assert.Null(run.Control.GetMeasureManager().GetMeasureById(7));
            Assert.Equal(2, run.Setting("OcxHelper.SetMeasureUnit"));
        }

        [Fact]
        public void AnUnknownIdOrAMissingColourIsAFailure()
        {
            AssertEachFailsAlone(
                Action("RemoveAnnotation", "{'id':5}"),
                Action("EditAnnotationText", "{'id':5,'text':'x'}"),
                Action("EditAnnotationFillColor", "{'id':5}"),
                Action("RemoveMeasure", "{'id':8}"));
        }

        [Fact]
        public void Hotspots()
        {
            ScriptRun run = new ScriptRun();

            // H1 is expected to get id 1 and is removed, so H2 must be the single hotspot left.
            run.RunActions(Actions(
                Action("CreateHotspot", "{'name':'H1','position':[1,2,3],'camera':[0,1],'modelViewID':4}"),
                Action("CreateHotspot", "{'name':'H2','position':[4,5,6]}"),
                Action("RemoveHotspot", "{'id':1}"),
                Action("SetShowHotSpotState", "{'value':false}")));

            AssertAllSucceeded(run, 4);
            SActionHotspot hotspot = (SActionHotspot)Assert.Single(run.Control.Hotspots).Value;
            Assert.Equal("H2", hotspot.Name);
            Assert.Equal(6.0f, hotspot.Position.m_z);
            Assert.Equal(false, run.Setting("OcxHelper.SetShowHotSpot"));

            // The same id removed twice and a removal without an id follow. Only the last outcome,
            // the one with no id, is checked to be a failure.
            run.RunActions(Actions(Action("RemoveHotspot", "{'id':1}"), Action("RemoveHotspot", "{}")));
            Assert.Equal("RemoveHotspot: Action Failure", run.After.Last());
        }

        [Fact]
        public void Background()
        {
            ScriptRun run = new ScriptRun();

            run.RunActions(Actions(
                Action("SetBackgroundColor", "{'start':[0,0,0,1],'end':[1,1,1,1]}"),
                Action("SetBackgroundImage", "{'path':'/img/back.png'}"),
                Action("SetBackgroundSkyBox", "{'path':'/img/sky'}"),
                Action("SetBackgroundWaterMarkImage", "{'path':'/img/mark.png'}"),
                Action("SetBackgroundType", "{'value':0}"),
                Action("GetBackgroundType", "{}")));

            AssertAllSucceeded(run, 6);
            Assert.Equal("(0, 0, 0, 1), (1, 1, 1, 1)", run.Setting("SetBackgroundColor"));
            Assert.Equal("/img/back.png", run.Setting("OcxHelper.SetBackgroundImage"));
            Assert.Equal("/img/sky", run.Setting("OcxHelper.SetSkyboxImages"));
            Assert.Equal("/img/mark.png", run.Setting("OcxHelper.SetBackgroundWaterMarkImage"));
            Assert.True(run.Journalled("OcxHelper.GetBackgroundType() -> 0"));

            // A background image without a path, and a gradient with a start but no end, must each
            // fail. They are read after the six successes from the first batch.
            run.RunActions(Actions(Action("SetBackgroundImage", "{}"), Action("SetBackgroundColor", "{'start':[0,0,0,1]}")));
            Assert.Equal(new[] { "SetBackgroundImage: Action Failure", "SetBackgroundColor: Action Failure" }, run.After.Skip(6));
        }

        [Fact]
        public void DisplaySettings()
        {
            ScriptRun run = new ScriptRun();

            run.RunActions(Actions(
                Action("SetShowFPSState", "{'value':true}"),
                Action("SetShowAxisState", "{'value':false}"),
                Action("SetShowAxisSymbolState", "{'value':true}"),
                Action("SetShowPMIState", "{'value':false}"),
                Action("SetDrawMode", "{'value':3}"),
                Action("SetOrbitMode", "{'value':1}"),
                Action("SetHighPerformanceMode", "{'value':true}"),
                Action("SetCullerStyle", "{'value':2}"),
                Action("SetCullerSize", "{'value':16}"),
                Action("SetLOD", "{'value':false}"),
                Action("SetGLESVersion", "{'value':3}"),
                Action("SetMergeFaceState", "{'value':true}"),
                Action("SetSelectionStyle", "{'value':1}"),
                Action("SetMultiSelect", "{'value':true}"),
                Action("SetPerspectiveViewType", "{'value':1}")));

            // Assert.Equal on object compares boxed types as well as values. Orbit mode and
            // perspective type therefore have to be stored as short, while the other numbers are
            // stored as int.
            AssertAllSucceeded(run, 15);
            Assert.Equal(true, run.Setting("OcxHelper.SetShowFPS"));
            Assert.Equal(false, run.Setting("OcxHelper.SetShowAxis"));
            Assert.Equal(true, run.Setting("OcxHelper.SetShowAxisSymbol"));
            Assert.Equal(false, run.Setting("OcxHelper.SetShowPMI"));
            Assert.Equal(3, run.Setting("OcxHelper.SetDrawMode"));
            Assert.Equal((short)1, run.Setting("OcxHelper.SetOrbitMode"));
            Assert.Equal(true, run.Setting("OcxHelper.SetHighPerformanceMode"));
            Assert.Equal(2, run.Setting("OcxHelper.SetCullerStyle"));
            Assert.Equal(16, run.Setting("OcxHelper.SetCullerSize"));
            Assert.Equal(false, run.Setting("OcxHelper.SetUseLOD"));
            Assert.Equal(3, run.Setting("OcxHelper.SetGLESVersion"));
            Assert.Equal(true, run.Setting("OcxHelper.SetMergeFace"));
            Assert.Equal(1, run.Setting("OcxHelper.SetHighlightStyle"));
            Assert.Equal(true, run.Setting("OcxHelper.SetMultiSelect"));
            Assert.Equal((short)1, run.Setting("OcxHelper.SetPerspective"));
        }

        [Fact]
        public void CameraAndWalkThrough()
        {
            ScriptRun run = new ScriptRun();

            run.RunActions(Actions(
                Action("SetCameraFov", "{'value':45}"),
                Action("SetUpDirection", "{'value':2}"),
                Action("SetWalkThroughSpeed", "{'value':2.5}"),
                Action("SetBirdEyeSpeed", "{'value':3}"),
                Action("CancelWalkThrough", "{}"),
                Action("ScreenToWorldPoint", "{'coordinate':[500,100]}")));

            // CancelWalkThrough is expected to close bird's-eye mode and pass 1 to SetWalkThrough.
            // SetUpDirection 2 lands in SetDefaultModelDirection, which only keeps values 0 to 5.
            AssertAllSucceeded(run, 6);
            Assert.Equal(45.0f, run.Setting("SetCameraFov"));
            Assert.Equal(2.5f, run.Control.GetWalkThroughManager().WalkThroughSpeed);
            Assert.Equal(3.0f, run.Control.GetWalkThroughManager().BirdEyeSpeed);
            Assert.False(run.Control.GetWalkThroughManager().BirdEye);
            Assert.Equal(1, run.Setting("SetWalkThrough"));
            Assert.Equal(2, run.Setting("SetDefaultModelDirection"));
            // ToWorld maps screen (500, 100) on the 800 by 600 viewer to x 500 - 400 = 100 and y
            // 300 - 100 = 200.
            Assert.True(run.Journalled("ScreenToWorldPoint(500, 100) -> (100, 200, 0)"));
        }

        [Fact]
        public void AWrongDirectionOrAPointOffTheViewerIsAFailure()
        {
            // Direction 9 is outside 0 to 5, so SetDefaultModelDirection answers false. The point
            // (900, 100) lies past the 800-pixel width, so ToWorld gives null. The last entry has
            // no coordinate at all.
            AssertEachFailsAlone(
                Action("SetUpDirection", "{'value':9}"),
                Action("ScreenToWorldPoint", "{'coordinate':[900,100]}"),
                Action("ScreenToWorldPoint", "{}"));
        }

        [Fact]
        public void SelectionAndPicking()
        {
            ScriptRun run = new ScriptRun();

            // Screen (400, 200) becomes world (0, 100) and (400, 250) becomes (0, 50). Pick
            // returns the last covering model in the depth-first walk, so the expected parts
            // depend on the scene's boxes.
            run.RunActions(Actions(
                Action("SelectShape", "{'type':0,'position':[400,200]}"),
                Action("PickShape", "{'type':0,'position':[400,250]}"),
                Action("SelectShapes", "{'type':0,'ids':['PATH|0|0','PATH|0|1']}")));

            AssertAllSucceeded(run, 3);
            Assert.True(run.Journalled("SelectShape(400, 200, 0, 0) -> M3D|MAIN|PATH|0|2"));
            Assert.True(run.Journalled("PickShape(400, 250, 0) -> M3D|MAIN|PATH|0|1"));
            Assert.Equal(new[] { "M3D|MAIN|PATH|0|0", "M3D|MAIN|PATH|0|1" }, run.Control.Selection);

            // Screen (10, 10) is world (-390, 290), which is expected to hit no part, so Pick
            // gives "". A selection without a type and a SelectShapes call with type 9 must also
            // fail.
            run.RunActions(Actions(Action("PickShape", "{'type':0,'position':[10,10]}"), Action("SelectShape", "{'position':[400,200]}"), Action("SelectShapes", "{'type':9,'ids':['1']}")));
            Assert.All(run.After.Skip(3), info => Assert.EndsWith(": Action Failure", info));
        }

        [Fact]
        public void GeometryCreation()
        {
            ScriptRun run = new ScriptRun();

            run.RunActions(Actions(
                Action("CreatePoint", "{'name':'P','position':[1,2,3],'color':[1,0,0,1],'size':4}"),
                Action("CreateLine", "{'name':'L','startPos':[0,0,0],'endPos':[0,0,9]}"),
                Action("CreatePolyline", "{'name':'PL','points':[[0,0,0],[1,0,0],[1,1,0]]}"),
                Action("CreateCurve", "{'name':'C','points':[[0,0,0],[2,2,0]]}")));

            AssertAllSucceeded(run, 4);
            Assert.Equal(4, run.Control.Geometries.Count);
            Assert.True(run.Journalled("CreatePoint(P, (1, 2, 3), (1, 0, 0, 1), 4) -> True"));
            Assert.True(run.Journalled("CreateLine(L, (0, 0, 0), (0, 0, 9)) -> True"));
            Assert.True(run.Journalled("CreatePolyline(PL, (0, 0, 0) (1, 0, 0) (1, 1, 0)) -> True"));
            Assert.True(run.Journalled("CreateCurve(C, (0, 0, 0) (2, 2, 0)) -> True"));

            run.RunActions(Actions(Action("CreateLine", "{'startPos':[0,0,0]}")));
            Assert.Equal("CreateLine: Action Failure", run.After.Last());
        }

        [Fact]
        public void Files()
        {
            ScriptRun run = new ScriptRun();
            // Builds one Save for each type from 0 to 7, each with its own file and the same part.
            // The expected journal lines show which save call each type is mapped to.
            string[] saves = Enumerable.Range(0, 8).Select(type => Action("Save", "{'type':" + type + ",'filePath':'/out/f" + type + "','plcPath':'PATH|0|1'}")).ToArray();

            run.RunActions(Actions(new[] {
                Action("Import", "{'type':1,'filePath':'/in/a.svl'}"),
                Action("Export", "{'type':2,'filePath':'/out/a.stl'}") }.Concat(saves).ToArray()));

            AssertAllSucceeded(run, 10);
            foreach (string call in new[] { "ImportFile(1, /in/a.svl)", "ExportFile(2, /out/a.stl)", "SaveFile(, /out/f0)", "SaveModelView(/out/f1)",
                "SaveHotspot(/out/f2)", "SaveNote(/out/f3)", "SaveMeasure(/out/f4)", "SaveLight(/out/f5)",
                "SaveSinglePart(PATH|0|1, /out/f6)", "SaveMultipleParts(PATH|0|1, /out/f7, svlx)" })
            {
                Assert.True(run.Journalled("OcxHelper." + call + " -> True"), call);
            }
        }

        [Fact]
        public void AMissingFileOrTypeIsAFailure()
        {
            // The type-6 save has a file but no plcPath, and single-part saving needs one.
            AssertEachFailsAlone(
                Action("Import", "{'filePath':'/in/a.svl'}"),
                Action("Export", "{'type':2}"),
                Action("Save", "{'type':0}"),
                Action("Save", "{'type':6,'filePath':'/out/f'}"));
        }

        [Fact]
        public void PartEditing()
        {
            ScriptRun run = new ScriptRun();

            // mergeBody is left out, and the journal line expects it to come out True ahead of the
            // given False and True.
            run.RunActions(Actions(
                Action("MergePart", "{'plcPath':'PATH|0|1','name':'Merged','mergeFace':false,'EliminateBorderLine':true}"),
                Action("DecomposePart", "{'plcPath':'PATH|0'}")));

            AssertAllSucceeded(run, 2);
            Assert.True(run.Journalled("OcxHelper.MergePart(M3D|MAIN|PATH|0|1, Merged, True, False, True) -> True"));
            Assert.True(run.Journalled("OcxHelper.DecomposePart(M3D|MAIN|PATH|0) -> True"));

            // Turning off both mergeBody and mergeFace is expected to fail, as is DecomposePart
            // without a plcPath.
            run.RunActions(Actions(Action("MergePart", "{'plcPath':'PATH|0|1','mergeBody':false,'mergeFace':false}"), Action("DecomposePart", "{}")));
            Assert.All(run.After.Skip(2), info => Assert.EndsWith(": Action Failure", info));
        }
    }
}
