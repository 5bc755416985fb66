/*
 * Exercises SScriptManager through ScriptRun, reading results from the parts ScriptRun builds, the
 * control's settings and journal, and the before/after event lists. Actions and commands differ on
 * failure: a failing action leaves the error code as the result while later actions still run, but
 * a failing command ends the script.
 */
using System.Linq;
using MIROVIA.SView.Base;
using MIROVIA.SView.JsonScript;
using MIROVIA.SView.PluginBase;
using Xunit;
using static JsonScript.Tests.ScriptRun;

namespace JsonScript.Tests
{
    public class EngineTests
    {
        [Fact]
        public void RunsActionsOneAfterAnotherFromTheRegistry()
        {
            ScriptRun run = new ScriptRun();

            // RunActions returns whether parsing succeeded; the result code is checked separately
            // below.
            Assert.True(run.RunActions(Actions(
                Action("SetModelColor", "{'plcPath':'PATH|0|1','color':[1,0,0,1]}"),
                Action("SetModelAlpha", "{'plcPath':'PATH|0|2','alpha':0.25}"),
                Action("SetShowFPSState", "{'value':true}"))));

            Assert.Equal(0, run.Result);
            // The color array [1,0,0,1] gives a red component of 1.0 on Shaft, the part at index
            // 1.
            Assert.Equal(1.0f, run.Part(1).GetColor().m_r);
            Assert.Equal(0.25f, run.Part(2).Alpha);
            Assert.Equal(true, run.Setting("OcxHelper.SetShowFPS"));
            Assert.Equal(new[] { "SetModelColor", "SetModelAlpha", "SetShowFPSState" }, run.Before);
            Assert.Equal(new[] { "SetModelColor: Action Success", "SetModelAlpha: Action Success", "SetShowFPSState: Action Success" }, run.After);
        }

        [Fact]
        public void SkipsAnUnknownNameAndAnEntryWithoutParas()
        {
            ScriptRun run = new ScriptRun();

            // The middle entry has no Paras, so it is dropped like the unknown name.
            // SetModelVisible never runs, which leaves Shaft visible.
            Assert.True(run.RunActions(Actions(
                Action("NoSuchAction", "{}"),
                "{'Action':{'Name':'SetModelVisible'}}",
                Action("SetModelName", "{'plcPath':'PATH|0|0','name':'Plate'}"))));

            Assert.Equal(new[] { "SetModelName: Action Success" }, run.After);
            Assert.Equal("Plate", run.Part(0).GetName());
            Assert.True(run.Part(1).Visible);
        }

        [Fact]
        public void AScriptWithNoUsableActionAnswersTheErrorCode()
        {
            ScriptRun run = new ScriptRun();

            // With no usable entry, ParseAction reports false, but ExecuteAction is still called
            // and answers the error code.
            Assert.False(run.RunActions(Actions(Action("NoSuchAction", "{}"))));
            Assert.Equal((int)SViewReturnType.SView_RT_ERROR_AC_EXECUTE_ACTION, run.Result);
            // A script holding only a Commands list gives ParseAction no actions to parse.
            Assert.False(run.RunActions("{'Commands':[]}"));
            // Event handlers are attached only after a successful parse, so nothing reaches After.
            Assert.Empty(run.After);
        }

        [Fact]
        public void AFailingFirstActionAnswersTheErrorCodeAndTheNextStillRuns()
        {
            ScriptRun run = new ScriptRun();

            // PATH|0|9 names no part, since the top model has children 0 to 2 only, so
            // SetModelColor fails.
            run.RunActions(Actions(
                Action("SetModelColor", "{'plcPath':'PATH|0|9','color':[1,0,0,1]}"),
                Action("SetModelName", "{'plcPath':'PATH|0|0','name':'Plate'}")));

            // The result keeps the failure even though the later action succeeds.
            Assert.Equal((int)SViewReturnType.SView_RT_ERROR_AC_EXECUTE_ACTION, run.Result);
            Assert.Equal(new[] { "SetModelColor: Action Failure", "SetModelName: Action Success" }, run.After);
        }

        [Fact]
        public void RunsCommandsAndTheActionsCommand()
        {
            ScriptRun run = new ScriptRun();

            // The Actions command carries a whole Actions list in its Paras. Its inner actions
            // change the parts but add no entries to After, which lists only the three commands.
            Assert.True(run.RunCommands(Commands(
                Command("Open", "{'type':1}"),
                Command("Actions", "{'Actions':[" +
                    Action("SetModelVisible", "{'plcPath':'PATH|0|1','visible':false}") + "," +
                    Action("SetModelName", "{'plcPath':'PATH|0|2','name':'Cap'}") + "]}"),
                Command("Close", "{}"))));

            Assert.Equal(0, run.Result);
            Assert.False(run.Part(1).Visible);
            Assert.Equal("Cap", run.Part(2).GetName());
            Assert.Equal(new[] { "Open: Command Success", "Actions: Command Success", "Close: Command Success" }, run.After);
            Assert.True(run.Journalled("ExecuteCmd(menu_Sample)"));
        }

        [Fact]
        public void StopsAtTheFirstFailingCommand()
        {
            ScriptRun run = new ScriptRun();
            PluginManager.GetInstance().Refused.Add("menu_Save");

            run.RunCommands(Commands(Command("Undo", "{}"), Command("Save", "{}"), Command("Redo", "{}")));

            Assert.Equal((int)SViewReturnType.SView_RT_ERROR_AC_EXECUTE_ACTION, run.Result);
            Assert.Equal(new[] { "Undo: Command Success", "Save: Command Failure" }, run.After);
            // Redo follows the refused Save and must never reach the host.
            Assert.False(run.Journalled("ExecuteCmd(Redo)"));
        }

        [Fact]
        public void OneManagerParsesBothListsOfAScript()
        {
            ScriptRun run = new ScriptRun();
            // The manager is built directly, with no event handlers, from one script holding both
            // lists, and each Parse call reads its own list.
            SScriptManager manager = new SScriptManager(run.Control,
                "{'Actions':[" + Action("SetModelName", "{'plcPath':'PATH|0|0','name':'Plate'}") + "],'Commands':[" + Command("Undo", "{}") + "]}");

            Assert.True(manager.ParseAction());
            Assert.True(manager.ParseCommand());
            Assert.Equal(0, manager.ExecuteAction());
            Assert.Equal(0, manager.ExecuteCommand());
            Assert.Equal("Plate", run.Part(0).GetName());
            // The journal records the host's return code after "->", here 0.
            Assert.True(run.Journalled("ExecuteCmd(Undo) -> 0"));
        }
    }
}
