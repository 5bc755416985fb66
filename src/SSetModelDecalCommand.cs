/*
 * Runs the plugin manager's Decal command and reports it through the command events; a plugin
 * return of 0 is success and any other value is failure.
 */
using M3DSharp;
using MIROVIA.SView.PluginBase;


namespace MIROVIA.SView.JsonScript
{
    /// <summary>
    /// 设置模型贴花动作
    /// </summary>
    class SSetModelDecalCommand : SCommand
    {
        public SSetModelDecalCommand(MIROVIA.SView.Base.SViewControl sviewControl)
            : base(sviewControl)
        {
        }
        public override bool ExecuteCommand()
        {
            SendBeforeEvent(this, CommandName);

            int result = PluginManager.GetInstance().ExecuteCmd("Decal");

            SendAfterEvent(this, GetCommandInfo(result == 0 ? true : false));
            if (result != 0)
            {
                return false;
            }
            return true;
        }
    }
}
