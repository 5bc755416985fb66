/*
 * Runs the plugin manager's MaterialLibrary command, raising the before-event with the command
 * name and the after-event with the outcome.
 */
using M3DSharp;
using MIROVIA.SView.PluginBase;

namespace MIROVIA.SView.JsonScript
{
    /// <summary>
    /// 设置材质库命令
    /// </summary>
    class SSetMaterialLibraryCommand : SCommand
    {
        public SSetMaterialLibraryCommand(MIROVIA.SView.Base.SViewControl sviewControl)
            : base(sviewControl)
        {
        }
        public override bool ExecuteCommand()
        {
            SendBeforeEvent(this, CommandName);

            int result = PluginManager.GetInstance().ExecuteCmd("MaterialLibrary");

            // A return of 0 is success; the after-event is sent before the result is returned
            // either way.
            SendAfterEvent(this, GetCommandInfo(result == 0 ? true : false));
            if (result != 0)
            {
                return false;
            }
            return true;
        }
    }
}
