/*
 * Wraps viewer operations as commands that each run one plugin command: turning the camera to a
 * face, selecting all, inverting the selection, searching, showing all, inverting visibility,
 * isolating, walking through and custom screenshots. Each ExecuteCommand follows the same order.
 * It raises the before event with the command name, calls ExecuteCmd on the PluginManager
 * singleton with a fixed key, raises the after event with whether the status was 0, and then
 * returns that result. The search and walk-through commands also pass a one-entry dictionary whose
 * single key is set to true.
 */
using MIROVIA.SView.Base;
using MIROVIA.SView.PluginBase;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;

namespace MIROVIA.SView.JsonScript
{
    /// <summary>
    /// 改变视角到某个面操作，执行命令。
    /// </summary>
    public class SChangeCameraToFaceCommand : SCommand
    {
        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="sviewControl">视景器</param>
        public SChangeCameraToFaceCommand(SViewControl sviewControl)
            : base(sviewControl)
        { 
        }

        /// <summary>
        /// 执行指令。
        /// </summary>
        /// <returns>指令执行成功返回true，反之返回false</returns>
        public override bool ExecuteCommand()
        {
            // The before event is raised ahead of the plugin call, so it fires even when
            // ExecuteCmd reports failure.
            this.SendBeforeEvent(this, this.CommandName); 
            // A status of 0 means success; any other value makes the command return false.
            int flag = PluginManager.GetInstance().ExecuteCmd("ChangeCameraToFace");
            // The after event carries the outcome derived from the same flag, so listeners and the
            // caller see the same result.
            this.SendAfterEvent(this, GetCommandInfo(flag == 0 ? true : false));
            if (flag != 0)
            {
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// 选择所有几何图形操作，执行命令。
    /// </summary>
    public class SSelectAllShapesCommand : SCommand
    {
        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="sviewControl">视景器</param>
        public SSelectAllShapesCommand(SViewControl sviewControl)
            : base(sviewControl)
        { 
        }

        /// <summary>
        /// 执行指令。
        /// </summary>
        /// <returns>指令执行成功返回true，反之返回false</returns>
        public override bool ExecuteCommand()
        {
            this.SendBeforeEvent(this, this.CommandName);
            // SelectAllModels is run with no parameters.
            int flag = PluginManager.GetInstance().ExecuteCmd("SelectAllModels");
            this.SendAfterEvent(this, GetCommandInfo(flag == 0 ? true : false));
            if (flag != 0)
            {
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// 反向选择所有几何图形操作，执行命令。
    /// </summary>
    public class SReverseSelectShapesCommand : SCommand
    {
        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="sviewControl">视景器</param>
        public SReverseSelectShapesCommand(SViewControl sviewControl)
            : base(sviewControl)
        { 
        }

        /// <summary>
        /// 执行指令。
        /// </summary>
        /// <returns>指令执行成功返回true，反之返回false</returns>
        public override bool ExecuteCommand()
        {
            this.SendBeforeEvent(this, this.CommandName);
            // ReverseSelect is the plugin key; the command turns its status into true or false and
            // adds nothing else.
            int flag = PluginManager.GetInstance().ExecuteCmd("ReverseSelect");
            this.SendAfterEvent(this, GetCommandInfo(flag == 0 ? true : false));
            if (flag != 0)
            {
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// 搜索几何图形操作，执行命令。
    /// </summary>
    public class SSearchShapesCommand : SCommand
    {
        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="sviewControl">视景器</param>
        public SSearchShapesCommand(SViewControl sviewControl)
            : base(sviewControl)
        { 
        }

        /// <summary>
        /// 执行指令。
        /// </summary>
        /// <returns>指令执行成功返回true，反之返回false</returns>
        public override bool ExecuteCommand()
        {
            this.SendBeforeEvent(this, this.CommandName);
            // Search is the first command here to pass parameters. It hands a dictionary with the
            // single entry SearchCommandOpened set to true to the two-argument ExecuteCmd
            // overload.
            Dictionary<string, Object> param = new Dictionary<string,Object>();
            param.Add("SearchCommandOpened", true);
            // The status from this overload is judged the same way, with 0 meaning success.
            int flag = PluginManager.GetInstance().ExecuteCmd("Search", param);
            this.SendAfterEvent(this, GetCommandInfo(flag == 0 ? true : false));
            if (flag != 0)
            {
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// 显示所有几何图形操作，执行命令。
    /// </summary>
    public class SShowAllShapesCommand : SCommand
    {
        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="sviewControl">视景器</param>
        public SShowAllShapesCommand(SViewControl sviewControl)
            : base(sviewControl)
        { 
        }

        /// <summary>
        /// 执行指令。
        /// </summary>
        /// <returns>指令执行成功返回true，反之返回false</returns>
        public override bool ExecuteCommand()
        {
            this.SendBeforeEvent(this, this.CommandName);
            // ModelShowAll takes no parameters, so no particular set of models is named by this
            // command.
            int flag = PluginManager.GetInstance().ExecuteCmd("ModelShowAll");
            this.SendAfterEvent(this, GetCommandInfo(flag == 0 ? true : false));
            if (flag != 0)
            {
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// 反向显示几何图形操作，执行命令。
    /// </summary>
    public class SReverseShapesVisibilityCommand : SCommand
    {
        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="sviewControl">视景器</param>
        public SReverseShapesVisibilityCommand(SViewControl sviewControl)
            : base(sviewControl)
        { 
        }

        /// <summary>
        /// 执行指令。
        /// </summary>
        /// <returns>指令执行成功返回true，反之返回false</returns>
        public override bool ExecuteCommand()
        {
            this.SendBeforeEvent(this, this.CommandName);
            // ReverseVisible runs with no parameters; the command only reports its status.
            int flag = PluginManager.GetInstance().ExecuteCmd("ReverseVisible");
            this.SendAfterEvent(this, GetCommandInfo(flag == 0 ? true : false));
            if (flag != 0)
            {
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// 隔离选中几何图形操作，执行命令。
    /// </summary>
    public class SIsolateShapesCommand : SCommand
    {
        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="sviewControl">视景器</param>
        public SIsolateShapesCommand(SViewControl sviewControl)
            : base(sviewControl)
        { 
        }

        /// <summary>
        /// 执行指令。
        /// </summary>
        /// <returns>指令执行成功返回true，反之返回false</returns>
        public override bool ExecuteCommand()
        {
            this.SendBeforeEvent(this, this.CommandName);
            // ModelIsolate runs with no parameters, so no target is passed from this command.
            int flag = PluginManager.GetInstance().ExecuteCmd("ModelIsolate");
            this.SendAfterEvent(this, GetCommandInfo(flag == 0 ? true : false));
            if (flag != 0)
            {
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// 浏览几何图形操作，执行命令。
    /// </summary>
    public class SWalkThroughCommand : SCommand
    {
        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="sviewControl">视景器</param>
        public SWalkThroughCommand(SViewControl sviewControl)
            : base(sviewControl)
        { 
        }

        /// <summary>
        /// 执行指令。
        /// </summary>
        /// <returns>指令执行成功返回true，反之返回false</returns>
        public override bool ExecuteCommand()
        {
            this.SendBeforeEvent(this, this.CommandName);
            // Like search, the walk-through passes one entry, WalkThroughOpened set to true, this
            // time to the Roam command. The dictionary is built fresh on each call.
            Dictionary<string, Object> param = new Dictionary<string, Object>();
            param.Add("WalkThroughOpened", true);
            int flag = PluginManager.GetInstance().ExecuteCmd("Roam", param);
            this.SendAfterEvent(this, GetCommandInfo(flag == 0 ? true : false));
            if (flag != 0)
            {
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// 自定义截图操作，执行命令。
    /// </summary>
    public class SCustomizeScreenshotCommand : SCommand
    {
        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="sviewControl">视景器</param>
        public SCustomizeScreenshotCommand(SViewControl sviewControl)
            : base(sviewControl)
        { 
        }

        /// <summary>
        /// 执行指令。
        /// </summary>
        /// <returns>指令执行成功返回true，反之返回false</returns>
        public override bool ExecuteCommand()
        {
            this.SendBeforeEvent(this, this.CommandName);
            // CustomizeScreenshot takes no parameters, so no file name or image size is passed
            // from here.
            int flag = PluginManager.GetInstance().ExecuteCmd("CustomizeScreenshot");
            this.SendAfterEvent(this, GetCommandInfo(flag == 0 ? true : false));
            if (flag != 0)
            {
                return false;
            }
            return true;
        }
    }
}
