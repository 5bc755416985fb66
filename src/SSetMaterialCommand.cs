/*
 * Runs one of five material display modes through the plugin manager, chosen by Type, and reports
 * through the command's before and after events.
 */
using System;

using M3DSharp;
using MIROVIA.SView.PluginBase;

namespace MIROVIA.SView.JsonScript
{
    /// <summary>
    /// 设置材质显示不同状态
    /// </summary>
    class SSetMaterialCommand : SCommand
    {
        /// <summary>
        /// Values 0 to 4 select a mode; the constructor sets 0, and any other value runs as 0.
        /// </summary>
        public int Type { get; set; }
        
        public SSetMaterialCommand(MIROVIA.SView.Base.SViewControl sviewControl)
            : base(sviewControl)
        {
            Type = 0;
        }
        public override bool ExecuteCommand()
        {
            SendBeforeEvent(this, CommandName);
            PluginManager pm = PluginManager.GetInstance();

            int result = 0;
            // For example, Type 2 runs MaterialShowTypeThree, and Type 7 reaches the else branch
            // and runs MaterialShowTypeOne.
            if (Type == 0)
            {
                result = pm.ExecuteCmd("MaterialShowTypeOne");
            }
            else if (Type == 1)
            {
                result = pm.ExecuteCmd("MaterialShowTypeTwo");
            }
            else if (Type == 2)
            {
                result = pm.ExecuteCmd("MaterialShowTypeThree");
            }
            else if (Type == 3)
            {
                result = pm.ExecuteCmd("MaterialShowTypeFour");
            }
            else if (Type == 4)
            {
                result = pm.ExecuteCmd("MaterialShowTypeFive");
            }
            else
            {
                result = pm.ExecuteCmd("MaterialShowTypeOne");
            }

            // A plugin result of 0 means success; the after-event fires in both cases before the
            // result is returned.
            SendAfterEvent(this, GetCommandInfo(result == 0 ? true : false));
            if (result != 0)
            {
                return false;
            }
            return true;
        }
    }
}
