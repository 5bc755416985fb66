/*
 * Checks how each script command name is turned into host calls. Scripts run through ScriptRun,
 * and the journal lines recorded for PluginManager.ExecuteCmd are compared with the expected
 * command text, including any properties the job set. RunEach packs parallel arrays into one
 * script, so a single run checks the order of commands as well as their mapping. Refusal tests add
 * names to PluginManager's shared Refused set after building a ScriptRun, because its constructor
 * clears that set.
 */
using System.Linq;
using MIROVIA.SView.PluginBase;
using Xunit;
using static JsonScript.Tests.ScriptRun;

namespace JsonScript.Tests
{
    public class CommandJobTests
    {
        /// <summary>Runs one command a name, in order, and checks each reached the host as the expected viewer command.</summary>
        private static void RunEach(string[] names, string[] hostCommands, string[] paras = null)
        {
            ScriptRun run = new ScriptRun();
            // A null paras array, or a null entry in it, sends "{}", so only commands whose
            // mapping depends on a type need an entry. paras[i] is read by the name's index, so
            // the array must be as long as names.
            run.RunCommands(Commands(names.Select((name, i) => Command(name, paras == null || paras[i] == null ? "{}" : paras[i])).ToArray()));

            Assert.Equal(0, run.Result);
            // Every name must report success in script order, so one refused or unmapped command
            // fails the whole group.
            Assert.Equal(names.Select(name => name + ": Command Success"), run.After);
            Assert.Equal(names, run.Before);
            // The prefix "PluginManager.ExecuteCmd(" is 25 characters long, so Substring keeps the
            // text up to ") -> ". For example, "PluginManager.ExecuteCmd(Undo) -> 0" yields
            // "Undo". hostCommands can be longer than names when one job sends two host commands.
            Assert.Equal(hostCommands, run.Control.Journal.Where(line => line.StartsWith("PluginManager.ExecuteCmd(")).Select(line => line.Substring(25, line.IndexOf(") -> ") - 25)));
        }

        [Fact]
        public void FileAndEditCommands()
        {
            // The second Open, with type 1, must reach the host as menu_Sample, while the first,
            // with "{}", reaches it as menu_FileOpen.
            RunEach(
                new[] { "Open", "Open", "Close", "Save", "SaveAs", "ImportFile", "ExportFile", "Undo", "Redo", "License", "Option", "DocumentOption" },
                new[] { "menu_FileOpen", "menu_Sample", "menu_Close", "menu_Save", "menu_SaveAs", "menu_Import", "menu_Export", "Undo", "Redo", "menu_License", "menu_Option", "menu_DocumentProperties" },
                new[] { null, "{'type':1}", null, null, null, null, null, null, null, null, null, null });
        }

        [Fact]
        public void ModelAndViewCommands()
        {
            // Explode maps by type: 2 sends ExpLineByGeoPro with ExpType=1 and VectorType=2, and 4
            // sends ExpStandardSphere with ExpType=2. SearchShapes and WalkThrough also report an
            // opened flag set to True.
            RunEach(
                new[] { "FreeMove", "MoveRotation", "ZoomModel", "RestoreLocation", "AssembleModels", "Explode", "Explode", "ChangeCameraToFace", "SelectAllShapes",
                    "ReverseSelectShapes", "SearchShapes", "ShowAllShapes", "ReverseShapesVisibility", "IsolateShapes", "WalkThrough", "CustomizeScreenshot" },
                new[] { "FreeMove", "MoveRotation", "Zoom", "RestoreLocation", "Assembling", "ExpLineByGeoPro, ExpType=1, VectorType=2", "ExpStandardSphere, ExpType=2",
                    "ChangeCameraToFace", "SelectAllModels", "ReverseSelect", "Search, SearchCommandOpened=True", "ModelShowAll", "ReverseVisible", "ModelIsolate",
                    "Roam, WalkThroughOpened=True", "CustomizeScreenshot" },
                new[] { null, null, null, null, null, "{'type':2}", "{'type':4}", null, null, null, null, null, null, null, null, null });
        }

        [Fact]
        public void AnnotationMeasureAndMarkCommands()
        {
            // The type picks the measure: MarkLength with 1 gives ArcLength, MarkAngle with 2
            // gives Line2FaceAngle, and CreateMeasure with 6 gives Axis2AxisDistance. The diameter
            // and radius marks carry MeasureType 60 and 61.
            RunEach(
                new[] { "CreateAnnotation", "EditAnnotation", "DeleteAnnotation", "CreateHotSpot", "DeleteHotspot", "CreateClip", "CreateClipByThreePoints",
                    "MarkLength", "MarkAngle", "CreateMeasure", "MarkDiametre", "MarkRadius", "MarkModel", "MarkOrderNumber", "DeleteMeasure" },
                new[] { "Annotation", "AnnotationEdit", "AnnotationDelete", "CreateHotSpot", "HotspotDelete", "ClipPlaneCreate", "ThreePointClipPlane",
                    "ArcLength", "Line2FaceAngle", "Axis2AxisDistance", "DiametreCommand, MeasureType=60", "RadiusCommand, MeasureType=61", "SignComponentName",
                    "SignSerialNumber", "MeasureDelete" },
                new[] { null, null, null, null, null, null, null, "{'type':1}", "{'type':2}", "{'type':6}", null, null, null, null, null });
        }

        [Fact]
        public void GeometryBomAndMaterialCommands()
        {
            // Twenty-two nulls cover every name except the 23rd, SetMaterial, whose type 3 must
            // give MaterialShowTypeFour. DeleteGeometryShapes is sent as GeoDataEdit with
            // EditeType=3.
            RunEach(
                new[] { "MergeFaces", "MergeModels", "MergeModelsByLevel", "GenerateEnvelope", "DescomposeModel", "SimplifyFaces", "CreatePoint", "CreateLine",
                    "CreatePolyline", "CreateCurve", "CreateScanBody", "InsertBom", "SaveAsBom", "CreateBom", "ReplaceBom", "CreateGroup", "DeleteGeometryShapes",
                    "SetMaterialLibrary", "SetModelDecal", "SetModelTexture", "SetBackground", "CreateLight", "SetMaterial" },
                new[] { "SurfaceMerge", "PartsMerge", "AssemblyMerge", "Enveloping", "ModelSeparate", "MeshReduction", "CreateGeoPoint", "CreateLineByPoint",
                    "CreateBrokenLine", "CreateGeoCurve", "CreateScanBody", "ModelInsert", "ModelSaveAs", "ModelNew", "ModelReplace", "GroupNew",
                    "GeoDataEdit, EditeType=3", "MaterialLibrary", "Decal", "MaterialTexture", "ViewportBackgroundCommand", "DerectionalLight", "MaterialShowTypeFour" },
                Enumerable.Repeat<string>(null, 22).Concat(new[] { "{'type':3}" }).ToArray());
        }

        [Fact]
        public void AnimationRecordingCommandsTurnOnTheRecordingUIFirst()
        {
            string[] names = { "RecordMoveRotationAnimation", "RecordUnscrewAnimation", "RecordMoveAlongTracksAnimation", "RecordMoveCameraAlongTracksAnimation",
                "RecordFadeInAnimation", "RecordFadeOutAnimation", "RecordColorAnimation", "RecordTwinkleAnimation", "RecordImageAnimation",
                "RecordToolLibraryAnimation", "CopyAnimation", "ReferenceAnimation" };
            string[] tools = { "Drag", "Unscrew", "MoveAlongTracks", "MoveCameraAlongTracks", "FadeIn", "FadeOut", "RecordColor", "Twinkle", "InsertPicture",
                "ToolLibrary", "CopyAnimation", "ReferenceAnimation" };

            // Each of the twelve jobs is expected to send SetTranscribe and then its tool, 24 host
            // commands in all, so SetTranscribe is expected again before every tool in this run.
            RunEach(names, tools.SelectMany(tool => new[] { "SetTranscribe", tool }).ToArray());
        }

        [Fact]
        public void WithTheRecordingUIShownNoSetTranscribeIsSent()
        {
            ScriptRun run = new ScriptRun();
            // Marking the recording UI as shown beforehand is what lets the job skip
            // SetTranscribe.
            run.Control.AnimationAPI.SetShowRecUI(true);

            run.RunCommands(Commands(Command("RecordFadeInAnimation", "{}")));

            Assert.Equal("RecordFadeInAnimation: Command Success", Assert.Single(run.After));
            // Journalled matches any line containing the text, so this asserts that no host call
            // mentioning SetTranscribe was recorded.
            Assert.False(run.Journalled("SetTranscribe"));
        }

        [Fact]
        public void RecordingFailsWhenTheHostRefusesSetTranscribeOrTheTool()
        {
            ScriptRun run = new ScriptRun();
            // The refusal is added after the ScriptRun is built, since its constructor clears
            // Refused.
            PluginManager.GetInstance().Refused.Add("SetTranscribe");

            run.RunCommands(Commands(Command("RecordColorAnimation", "{}")));

            // A refused SetTranscribe fails the job with the execute-action error before the tool
            // is sent, so RecordColor never reaches the journal.
            Assert.Equal((int)MIROVIA.SView.Base.SViewReturnType.SView_RT_ERROR_AC_EXECUTE_ACTION, run.Result);
            Assert.False(run.Journalled("RecordColor"));

            // The same run is reused, so no constructor clears Refused here. The refusal is
            // swapped by hand to test a refused tool after an accepted SetTranscribe.
            PluginManager.GetInstance().Refused.Remove("SetTranscribe");
            PluginManager.GetInstance().Refused.Add("Twinkle");
            run.RunCommands(Commands(Command("RecordTwinkleAnimation", "{}")));
            // After still holds the entries from the first run, so only the newest one is checked.
            Assert.Equal("RecordTwinkleAnimation: Command Failure", run.After.Last());
        }

        [Fact]
        public void Commands_ARefusedCommandReportsFailure()
        {
            // Each pair holds a script command and the host command it maps to under "{}" paras.
            // Refusing only that host command must make the script command fail.
            foreach (string[] pair in new[] { new[] { "Explode", "ExpStandardLine" }, new[] { "MarkLength", "LineLength" }, new[] { "SetMaterial", "MaterialShowTypeOne" },
                new[] { "CreateMeasure", "Pnt2PntDistance" }, new[] { "DeleteGeometryShapes", "GeoDataEdit" } })
            {
                // A new run for each pair clears the refusal left by the previous pair.
                ScriptRun run = new ScriptRun();
                PluginManager.GetInstance().Refused.Add(pair[1]);
                run.RunCommands(Commands(Command(pair[0], "{}")));
                // Even a failed command sends exactly one after-event.
                Assert.Equal(pair[0] + ": Command Failure", Assert.Single(run.After));
                Assert.Equal((int)MIROVIA.SView.Base.SViewReturnType.SView_RT_ERROR_AC_EXECUTE_ACTION, run.Result);
            }
        }
    }
}
