/*
 * Holds parsers and commands for part and geometry operations. The two part parsers turn JSON into
 * merge-part and decompose-part actions, returning null for a missing object and copying only the
 * keys that are present. Each command class runs one fixed plugin command through the
 * PluginManager singleton. It raises the before event with the command name, calls ExecuteCmd with
 * a string key, raises the after event carrying whether the returned status was 0, and then
 * reports that same outcome as a bool. The command parsers at the end read no JSON; each builds a
 * new instance of one of four of these commands, bound to the inherited viewer control.
 */
using MIROVIA.SView.Base;
using MIROVIA.SView.PluginBase;
using Newtonsoft.Json.Linq;

namespace MIROVIA.SView.JsonScript
{
    /// <summary>
    /// 合并模型操作，解析JSON指令。
    /// </summary>
    public class SMergePartParser : SActionParser
    {
        /// <summary>
        /// 构造函数。
        /// </summary>
        public SMergePartParser()
        {
        }

        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="sviewControl">视景器</param>
        /// <param name="jsonObj">JSON对象</param>
        public SMergePartParser(SViewControl sviewControl, JObject jsonObj)
            : base(sviewControl, jsonObj)
        {
        }

        /// <summary>
        /// 解析指令数据。
        /// </summary>
        /// <returns>解析后的指令数据</returns>
        public override SAction ExecuteParse()
        {
            if (jsonObj == null)
            {
                return null;
            }

            SMergePartAction action = new SMergePartAction(sviewControl);

            // The JSON key plcPath fills ModelPath, the same mapping the save parser uses.
            if (jsonObj["plcPath"] != null)
            {
                action.ModelPath = (string)jsonObj["plcPath"];
            }

            if (jsonObj["name"] != null)
            {
                action.Name = (string)jsonObj["name"];
            }

            // mergeBody, mergeFace and EliminateBorderLine are separate booleans. The last key
            // starts with a capital E, and JObject lookup is case-sensitive, so a key spelled
            // eliminateBorderLine is not read.
            if (jsonObj["mergeBody"] != null)
            {
                action.MergeBody = (bool)jsonObj["mergeBody"];
            }

            if (jsonObj["mergeFace"] != null)
            {
                action.MergeFace = (bool)jsonObj["mergeFace"];
            }

            if (jsonObj["EliminateBorderLine"] != null)
            {
                action.EliminateBorderLine = (bool)jsonObj["EliminateBorderLine"];
            }

            return action;
        }
    }

    /// <summary>
    /// 分解部件操作，解析JSON指令。
    /// </summary>
    public class SDecomposePartParser : SActionParser
    {
        /// <summary>
        /// 构造函数。
        /// </summary>
        public SDecomposePartParser()
        {
        }

        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="sviewControl">视景器</param>
        /// <param name="jsonObj">JSON对象</param>
        public SDecomposePartParser(SViewControl sviewControl, JObject jsonObj)
            : base(sviewControl, jsonObj)
        {
        }

        /// <summary>
        /// 解析指令数据。
        /// </summary>
        /// <returns>解析后的指令数据</returns>
        public override SAction ExecuteParse()
        {
            if (jsonObj == null)
            {
                return null;
            }

            // Decomposing reads only the model path; any other keys in the object are ignored.
            SDecomposePartAction action = new SDecomposePartAction(sviewControl);

            if (jsonObj["plcPath"] != null)
            {
                action.ModelPath = (string)jsonObj["plcPath"];
            }

            return action;
        }
    }

    /// <summary>
    /// 合并面操作，执行命令。
    /// </summary>
    class SMergeFacesCommand : SCommand
    {
        /// <summary>
        /// Only the viewer control is passed to the base; the command carries no parameters of its
        /// own.
        /// </summary>
        public SMergeFacesCommand(SViewControl sviewControl)
            : base(sviewControl)
        { 
        }

        /// <summary>
        /// 执行命令。
        /// </summary>
        /// <returns>返回命令执行结果, 成功返回true, 失败返回false。</returns>
        public override bool ExecuteCommand()
        {
            // The before event goes out before the plugin runs, so listeners see the command name
            // even if ExecuteCmd then fails.
            this.SendBeforeEvent(this, this.CommandName);
            // ExecuteCmd returns an integer status. A status of 0 is treated as success and any
            // other value, for example 1 or -1, as failure.
            int flag = PluginManager.GetInstance().ExecuteCmd("SurfaceMerge");
            // The after event is raised on both outcomes. Its success flag comes from the same
            // status that decides the return value.
            this.SendAfterEvent(this, GetCommandInfo(flag == 0 ? true : false));
            if (flag != 0)
            {
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// Runs the PartsMerge plugin command with the same before-event, execute, after-event sequence
    /// as the face merge.
    /// </summary>
    class SMergeModelsCommand : SCommand
    {
        public SMergeModelsCommand(SViewControl sviewControl)
            : base(sviewControl)
        { 
        }

        /// <summary>
        /// 执行命令。
        /// </summary>
        /// <returns>返回命令执行结果, 成功返回true, 失败返回false。</returns>
        public override bool ExecuteCommand()
        {
            this.SendBeforeEvent(this, this.CommandName);
            int flag = PluginManager.GetInstance().ExecuteCmd("PartsMerge");
            this.SendAfterEvent(this, GetCommandInfo(flag == 0 ? true : false));
            if (flag != 0)
            {
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// Follows the same sequence as the other merge commands, using the AssemblyMerge key.
    /// </summary>
    class SMergeModelsByLevelCommand : SCommand
    {
        public SMergeModelsByLevelCommand(SViewControl sviewControl)
            : base(sviewControl)
        { 
        }

        /// <summary>
        /// 执行命令。
        /// </summary>
        /// <returns>返回命令执行结果, 成功返回true, 失败返回false。</returns>
        public override bool ExecuteCommand()
        {
            this.SendBeforeEvent(this, this.CommandName);
            int flag = PluginManager.GetInstance().ExecuteCmd("AssemblyMerge");
            this.SendAfterEvent(this, GetCommandInfo(flag == 0 ? true : false));
            if (flag != 0)
            {
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// Runs the Enveloping plugin command; the result follows the same rule and is true only for a
    /// status of 0.
    /// </summary>
    class SGenerateEnvelopeCommand : SCommand
    {
        public SGenerateEnvelopeCommand(SViewControl sviewControl)
            : base(sviewControl)
        { 
        }

        /// <summary>
        /// 执行命令。
        /// </summary>
        /// <returns>返回命令执行结果, 成功返回true, 失败返回false。</returns>
        public override bool ExecuteCommand()
        {
            this.SendBeforeEvent(this, this.CommandName);
            int flag = PluginManager.GetInstance().ExecuteCmd("Enveloping");
            this.SendAfterEvent(this, GetCommandInfo(flag == 0 ? true : false));
            if (flag != 0)
            {
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// Runs ModelSeparate through the plugin manager with no parameter dictionary, unlike the
    /// search and walk-through commands, which each pass one.
    /// </summary>
    class SDescomposeModelCommand : SCommand
    {
        public SDescomposeModelCommand(SViewControl sviewControl)
            : base(sviewControl)
        { 
        }

        /// <summary>
        /// 执行命令。
        /// </summary>
        /// <returns>返回命令执行结果, 成功返回true, 失败返回false。</returns>
        public override bool ExecuteCommand()
        {
            this.SendBeforeEvent(this, this.CommandName);
            int flag = PluginManager.GetInstance().ExecuteCmd("ModelSeparate");
            this.SendAfterEvent(this, GetCommandInfo(flag == 0 ? true : false));
            if (flag != 0)
            {
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// Runs MeshReduction; like the others, it reports failure through both the after event and the
    /// false return.
    /// </summary>
    class SSimplifyFacesCommand : SCommand
    {
        public SSimplifyFacesCommand(SViewControl sviewControl)
            : base(sviewControl)
        { 
        }

        /// <summary>
        /// 执行命令。
        /// </summary>
        /// <returns>返回命令执行结果, 成功返回true, 失败返回false。</returns>
        public override bool ExecuteCommand()
        {
            this.SendBeforeEvent(this, this.CommandName);
            int flag = PluginManager.GetInstance().ExecuteCmd("MeshReduction");
            this.SendAfterEvent(this, GetCommandInfo(flag == 0 ? true : false));
            if (flag != 0)
            {
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// 创建点操作，执行命令。
    /// </summary>
    class SCreatePointCommand : SCommand
    {
        public SCreatePointCommand(SViewControl sviewControl)
            : base(sviewControl)
        { 
        }

        /// <summary>
        /// 执行命令。
        /// </summary>
        /// <returns>返回命令执行结果, 成功返回true, 失败返回false。</returns>
        public override bool ExecuteCommand()
        {
            // Creating a point here goes through the CreateGeoPoint plugin command and passes no
            // coordinates. SCreatePointParser, by contrast, reads coordinates from JSON into an
            // action.
            this.SendBeforeEvent(this, this.CommandName);
            int flag = PluginManager.GetInstance().ExecuteCmd("CreateGeoPoint");
            this.SendAfterEvent(this, GetCommandInfo(flag == 0 ? true : false));
            if (flag != 0)
            {
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// 创建线条操作，执行命令。
    /// </summary>
    class SCreateLineCommand : SCommand
    {
        public SCreateLineCommand(SViewControl sviewControl)
            : base(sviewControl)
        { 
        }

        /// <summary>
        /// 执行命令。
        /// </summary>
        /// <returns>返回命令执行结果, 成功返回true, 失败返回false。</returns>
        public override bool ExecuteCommand()
        {
            this.SendBeforeEvent(this, this.CommandName);
            // The line command uses the CreateLineByPoint key, and no start or end position is
            // passed with it.
            int flag = PluginManager.GetInstance().ExecuteCmd("CreateLineByPoint");
            this.SendAfterEvent(this, GetCommandInfo(flag == 0 ? true : false));
            if (flag != 0)
            {
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// 创建折线操作，执行命令。
    /// </summary>
    class SCreatePolylineCommand : SCommand
    {
        public SCreatePolylineCommand(SViewControl sviewControl)
            : base(sviewControl)
        { 
        }

        /// <summary>
        /// 执行命令。
        /// </summary>
        /// <returns>返回命令执行结果, 成功返回true, 失败返回false。</returns>
        public override bool ExecuteCommand()
        {
            this.SendBeforeEvent(this, this.CommandName);
            // CreateBrokenLine is the plugin key used for the polyline command, again run without
            // a point list.
            int flag = PluginManager.GetInstance().ExecuteCmd("CreateBrokenLine");
            this.SendAfterEvent(this, GetCommandInfo(flag == 0 ? true : false));
            if (flag != 0)
            {
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// 创建曲线操作，执行命令。
    /// </summary>
    class SCreateCurveCommand : SCommand
    {
        public SCreateCurveCommand(SViewControl sviewControl)
            : base(sviewControl)
        { 
        }

        /// <summary>
        /// 执行命令。
        /// </summary>
        /// <returns>返回命令执行结果, 成功返回true, 失败返回false。</returns>
        public override bool ExecuteCommand()
        {
            this.SendBeforeEvent(this, this.CommandName);
            // CreateGeoCurve is run with no points supplied; the command only relays the plugin's
            // status.
            int flag = PluginManager.GetInstance().ExecuteCmd("CreateGeoCurve");
            this.SendAfterEvent(this, GetCommandInfo(flag == 0 ? true : false));
            if (flag != 0)
            {
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// 创建扫描几何图形操作，执行命令。
    /// </summary>
    class SCreateScanBodyCommand : SCommand
    {
        public SCreateScanBodyCommand(SViewControl sviewControl)
            : base(sviewControl)
        { 
        }

        /// <summary>
        /// 执行命令。
        /// </summary>
        /// <returns>返回命令执行结果, 成功返回true, 失败返回false。</returns>
        public override bool ExecuteCommand()
        {
            this.SendBeforeEvent(this, this.CommandName);
            // CreateScanBody is run the same way, with no parameters, and its status becomes the
            // return value.
            int flag = PluginManager.GetInstance().ExecuteCmd("CreateScanBody");
            this.SendAfterEvent(this, GetCommandInfo(flag == 0 ? true : false));
            if (flag != 0)
            {
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// These command parsers differ from the action parsers above: they read no JSON and never
    /// return null, always building a new command.
    /// </summary>
    class SMergeFacesCommandParser : SCommandParser
    {
        public SMergeFacesCommandParser()
        {
        }

        public override SCommand ExecuteParse()
        {
            // sviewControl is the field inherited from SCommandParser; the parameterless
            // constructor here sets nothing itself.
            return new SMergeFacesCommand(sviewControl);
        }
    }

    class SMergeModelsCommandParser : SCommandParser
    {
        public SMergeModelsCommandParser()
        {
        }

        public override SCommand ExecuteParse()
        {
            // Builds a fresh command on each call, so every parse yields an independent instance.
            return new SMergeModelsCommand(sviewControl);
        }
    }

    class SMergeModelsByLevelCommandParser : SCommandParser
    {
        public SMergeModelsByLevelCommandParser()
        {
        }

        public override SCommand ExecuteParse()
        {
            // Builds a new by-level merge command on each call, bound to the same inherited viewer
            // control.
            return new SMergeModelsByLevelCommand(sviewControl);
        }
    }

    class SGenerateEnvelopeCommandParser : SCommandParser
    {
        public SGenerateEnvelopeCommandParser()
        {
        }

        public override SCommand ExecuteParse()
        {
            // Builds a new envelope command on each call; nothing is read from JSON first.
            return new SGenerateEnvelopeCommand(sviewControl);
        }
    }
}
