/*
 * Turns a JSON script into queues of actions and commands and runs them against the view control.
 * ParseAction and ParseCommand first read the sviewscript.txt registry into maps from script names
 * to parser type names, then parse the constructor's JSON string. Each entry's Name selects a
 * parser class, which is loaded by reflection from JsonScript.dll, given the view control and the
 * entry's Paras, and asked to build the object. Actions run one at a time, each action's
 * after-event starting the next, while commands run synchronously in order. Parsing must come
 * before execution and before any AddAfterEvents or AddBeforeEvents call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using System.Reflection;
using Newtonsoft.Json.Linq;
using System.IO;
using Log4N;

using MIROVIA.SView.Base;
using M3DSharp;

namespace MIROVIA.SView.JsonScript
{
    /// <summary>
    /// 脚本解析执行类
    /// </summary>
    public class SScriptManager
    {
        /// <summary>
        /// Handlers are created once on the first AddEvent and reused, so RemoveEvent can
        /// unsubscribe the same delegate instances it attached to each action.
        /// </summary>
        private Action_ExecuteAfter actionExecuteAfterEvent;
        private Action_ExecuteBefore actionExecuteBeforeEvent;

        /// <summary>
        /// Cached in the same way as the action handlers; CommandAfterEvent and CommandBeforeEvent
        /// have empty bodies.
        /// </summary>
        private Command_ExecuteAfter commandExecuteAfterEvent;
        private Command_ExecuteBefore commandExecuteBeforeEvent;

        /// <summary>
        /// sview程序控制
        /// </summary>
        SViewControl sviewControl;

        /// <summary>
        /// jsonscript解释层
        /// </summary>
        JsonScriptReader scriptReader;
        
        /// <summary>
        /// jsonscript动作队列
        /// </summary>
	    private Queue _actionList;

        /// <summary>
        /// jsonscript命令(自带C#动作)队列
        /// </summary>
        private Queue _commandList;
        
        /// <summary>
        /// jsonscript脚本文件
        /// </summary>
        private string _jsonStr;

        /// <summary>
        /// 动作脚本解析类
        /// </summary>
        private Dictionary<string, string> mapActionParser;

        /// <summary>
        /// 命令脚本解析类
        /// </summary>
        private Dictionary<string, string> mapCommandParser;
        
        /// <summary>
        /// 动作解析类所在assembly
        /// </summary>
        private Assembly _assemblyObject;

        /// <summary>
        /// sviewscript.txt文件路径
        /// </summary>
        private string strSViewScript = @"C:\Users\demo\Desktop\sviewscript.txt";
 
        /// <summary>
        /// Leaves the view control and JSON string unset, so the script parsers stop at their null
        /// view-control check and ParseAction and ParseCommand return false.
        /// </summary>
        public SScriptManager()
        {
            // This is the registry file that maps script names to parser class names, kept in
            // data\jsonscript under the application base directory; both constructors assign it.
            strSViewScript = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "jsonscript", "sviewscript.txt");
        }

        /// <summary>
        /// jsonStr is stored unparsed and is parsed again by each ParseActionScript and
        /// ParseCommandScript call, so one string can carry both an "Actions" and a "Commands"
        /// array.
        /// </summary>
        public SScriptManager(SViewControl sviewControl, string jsonStr)
        {
            strSViewScript = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "jsonscript", "sviewscript.txt");
            this.sviewControl = sviewControl;
            this._jsonStr = jsonStr;
            scriptReader = new JsonScriptReader();
        }
        
        //以下是解析jsonscript脚本方法
        #region 解析脚本
        //解析action动作列表
        private Queue ParseActionScript()
        {
            // Expects the root object to hold an "Actions" array of entries shaped like
            // {"Action":{"Name":...,"Paras":{...}}}. Returns the built actions queued in array
            // order, or null on any failure.
            LogHelper.WriteActionLog("ParseActionScript begin");
            if (this.sviewControl == null)
            {
                LogHelper.WriteActionLog("ParseActionScript error:sviewControl null");
                return null;
            }
            // Any exception, such as malformed JSON in JObject.Parse, an "Actions" value that is
            // not an array, or an element that is not an object (the foreach cast), lands in the
            // catch and nulls the whole result, not just that entry.
            try
            {
                Queue retList = new Queue();

                JObject obj = JObject.Parse(_jsonStr);
                if (obj == null)
                {
                    LogHelper.WriteActionLog("ParseActionScript error:action  json error");
                    return null;
                }
                if (obj["Actions"]==null)
                {
                    LogHelper.WriteActionLog("ParseActionScript error:actions  parameter json null");
                    return null;
                }
                //以下解析所有action
                JArray actionListJson =(JArray) obj["Actions"];
                // Entries that ActionFromJson rejects are skipped without error, so the queue can
                // be shorter than the array; for example, three entries with one unknown Name
                // yield two queued actions.
                foreach (JObject actionJson in actionListJson)
                {
                    //解析每一个action
                    SAction action = ActionFromJson(actionJson);
                    if (action != null)
                        retList.Enqueue(action);
                }
                LogHelper.WriteActionLog("ParseActionScript end");
                return retList;
            }
            catch (Exception e)
            {
                LogHelper.WriteActionLog("ParseActionScript error:parse error");
            }
            return null;
        }

        /// <summary>
        /// 解析某个Action动作脚本
        /// </summary>
        /// <param name="actionJson">Action节点</param>
        /// <returns>解析得到的动作，失败时为null</returns>
        public SAction ActionFromJson(JObject actionJson)
        {
            // Resolves one entry to an action. The Name selects a parser type name from
            // mapActionParser, the type is instantiated from JsonScript.dll, and the Paras object
            // is passed to its ExecuteParse. Every failed step returns null.
            LogHelper.WriteActionLog("ActionFromJson begin");
            if (actionJson == null)
            {
                LogHelper.WriteActionLog("ActionFromJson error:action  json object null");
                return null;
            }
            // mapActionParser is filled only by ReadScriptFile, so calling this public method
            // before ParseAction returns null here.
            if (scriptReader == null || mapActionParser == null || mapActionParser.Count <= 0)
            {
                LogHelper.WriteActionLog("ActionFromJson error:action  parser class null");
                return null;
            }
            SAction retAction = null;
            try
            {
                if(actionJson["Action"]==null)
                {
                    LogHelper.WriteActionLog("ActionFromJson error:action  parameter json null");
                    return null;
                }
                JObject paramJson = (JObject)actionJson["Action"];

                // Both keys are required; an action that takes no parameters still needs a Paras
                // object, which becomes the parser's jsonObj.
                if (paramJson["Name"] == null || paramJson["Paras"] == null)
                { 
                    LogHelper.WriteActionLog("ActionFromJson error:action  json parameter error");
                    return null;
                }

                string actionName = (string)paramJson["Name"];
                // Names missing from the registry file are rejected here instead of throwing.
                if (!mapActionParser.ContainsKey(actionName))
                {
                    LogHelper.WriteActionLog("ActionFromJson error:action  parser not exist ");
                    return null;
                }
                LogHelper.WriteActionLog("ActionFromJson error:action  parser exist ");
                string actionParser = mapActionParser[actionName];

                //assembly不存在，要去加载dll
                if (_assemblyObject == null)
                {
                    // The assembly is loaded once and cached in _assemblyObject; actions and
                    // commands share it, so whichever is parsed first triggers the load.
                    LoadParserDll();
                }

                //解析类的dll加载出错
                if (_assemblyObject == null)
                {
                    LogHelper.WriteActionLog("ActionFromJson error:load action  parser failure");
                    return null;
                }
                LogHelper.WriteActionLog("ActionFromJson error:load action  parser success");
                
                // Assembly.GetType needs the namespace-qualified name, so registry values must
                // look like MIROVIA.SView.JsonScript.SFocusModelParser; an unknown name gives
                // null, not an exception.
                Type parserType = _assemblyObject.GetType(actionParser);
                if (parserType == null)
                {
                    LogHelper.WriteActionLog("ActionFromJson error:action  parser instantiated failure");
                    return retAction;
                }
                // Activator.CreateInstance uses the public parameterless constructor, which is why
                // every parser class has an empty one; a type that does not derive from
                // SActionParser becomes null through the as cast.
                SActionParser parser = Activator.CreateInstance(parserType) as SActionParser;
                
                if (parser != null)
                {
                    LogHelper.WriteActionLog("ActionFromJson error:action  parser instantiated success ");
                    // ExecuteParse reads the parser's sviewControl and jsonObj, so both setters
                    // must run before it.
                    parser.SetViewControl(this.sviewControl);
                    parser.SetJsonObject((JObject)paramJson["Paras"]);

                    retAction = parser.ExecuteParse();
                }
                else
                {
                    LogHelper.WriteActionLog("ActionFromJson error:action  parser instantiated failure ");
                }

                if (retAction != null)
                {
                    // The script's Name is set on the action after parsing and replaces any name
                    // the parser assigned; CommandFromJson does the same for commands.
                    retAction.ActionName = (string)paramJson["Name"];
                    LogHelper.WriteActionLog("ActionFromJson end");
                }
            }
            catch (Exception e)
            {
                LogHelper.WriteActionLog("ActionFromJson error:parse error");
            }
            return retAction;
        }

        //动作解析类所在dll：主程序exe同级目录下JsonScript.dll
        private void LoadParserDll()
        {
            // Only JsonScript.dll in the application base directory is tried; if it is missing,
            // _assemblyObject stays null and the next parse call tries the load again.
            string strPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "JsonScript.dll"); 
            if (File.Exists(strPath))
            {
                _assemblyObject = Assembly.LoadFrom(strPath);
            }
            else
            {
                LogHelper.WriteActionLog("LoadParserDll error:dll file not exist");
                return;
            }
        }

        //解析command命令列表
        private Queue ParseCommandScript()
        {
            // Follows the same flow as ParseActionScript over the root's "Commands" array of
            // {"Command":{"Name":...,"Paras":{...}}} entries: any exception nulls the whole queue,
            // and rejected entries are skipped.
            LogHelper.WriteActionLog("ParseCommandScript begin");
            if (this.sviewControl == null)
            {
                LogHelper.WriteActionLog("ParseCommandScript error:sviewControl null");
                return null;
            }
            try
            {
                Queue retList = new Queue();

                JObject obj = JObject.Parse(_jsonStr);
                if (obj == null)
                {
                    LogHelper.WriteActionLog("ParseCommandScript error:command  json error");
                    return null;
                }
                if (obj["Commands"] == null)
                {
                    LogHelper.WriteActionLog("ParseCommandScript error:commands  parameter json null");
                    return null;
                }
                //以下解析所有command
                JArray commandListJson = (JArray)obj["Commands"];
                foreach (JObject commandJson in commandListJson)
                {
                    //解析每一个command
                    SCommand command = CommandFromJson(commandJson);
                    if (command != null )
                        retList.Enqueue(command);
                }
                LogHelper.WriteActionLog("ParseCommandScript end");
                return retList;
            }
            catch (Exception e)
            {
                LogHelper.WriteActionLog("ParseCommandScript error:parse error");
            }
            return null;
        }

        //解析command类
        private SCommand CommandFromJson(JObject commandJson)
        {
            // Mirrors ActionFromJson with mapCommandParser and SCommandParser; the only difference
            // is that the parser also receives this manager through SetScriptManager before
            // ExecuteParse.
            LogHelper.WriteActionLog("CommandFromJson begin");
            if (commandJson == null)
            {
                LogHelper.WriteActionLog("CommandFromJson error:command  json object null");
                return null;
            }

            if (scriptReader == null || mapCommandParser == null || mapCommandParser.Count <= 0)
            {
                LogHelper.WriteActionLog("CommandFromJson error:command  parser class null");
                return null;
            }
            SCommand retCommand = null;
            try
            {

                if (commandJson["Command"] == null)
                {
                    LogHelper.WriteActionLog("CommandFromJson error:command  parameter json null");
                    return null;
                }
                JObject paramJson = (JObject)commandJson["Command"];
                if (paramJson["Name"] == null || paramJson["Paras"] == null)
                { 
                    LogHelper.WriteActionLog("CommandFromJson error:command  json parameter error");
                    return null;
                }

                string commandName = (string)paramJson["Name"];
                if (!mapCommandParser.ContainsKey(commandName))
                {
                    LogHelper.WriteActionLog("CommandFromJson error:command  parser not exist ");
                    return null;
                }
                LogHelper.WriteActionLog("CommandFromJson error:command  parser exist ");
                string commandParser = mapCommandParser[commandName];

                //assembly不存在，要去加载dll
                if (_assemblyObject == null)
                {
                    LoadParserDll();
                }

                //解析类的dll加载出错
                if (_assemblyObject == null)
                {
                    LogHelper.WriteActionLog("CommandFromJson error:load command  parser failure");
                    return null;
                }
                LogHelper.WriteActionLog("CommandFromJson error:load command  parser success");
                
                Type parserType = _assemblyObject.GetType(commandParser);
                if (parserType == null)
                {
                    LogHelper.WriteActionLog("CommandFromJson error:command  parser instantiated failure");
                    return retCommand;
                }

                SCommandParser parser = Activator.CreateInstance(parserType) as SCommandParser;

                if (parser != null)
                {
                    LogHelper.WriteActionLog("CommandFromJson error:command  parser instantiated success");
                    parser.SetViewControl(this.sviewControl);
                    parser.SetJsonObject((JObject)paramJson["Paras"]);
                    parser.SetScriptManager(this);
                    retCommand = parser.ExecuteParse();
                }
                else
                {
                    LogHelper.WriteActionLog("CommandFromJson error:command  parser instantiated failure");
                }

                if (retCommand != null)
                {
                    retCommand.CommandName = (string)paramJson["Name"];
                    LogHelper.WriteActionLog("CommandFromJson end");
                }
            }
            catch (Exception e)
            {
                LogHelper.WriteActionLog("CommandFromJson error:parse error");
            }
            return retCommand;
        }

        #endregion

        #region 对外接口
        /// <summary>
        /// 添加脚本执行完的事件
        /// </summary>
        /// <param name="tmpCommandExecuteAfter">事件函数</param>
        public bool AddAfterEvents(Command_ExecuteAfter tmpCommandExecuteAfter)
        {
            // Subscribes the handler on every command now queued. Commands built by a later
            // ParseCommand are new objects and do not get it, so call this after ParseCommand.
            // Returns false when nothing is queued.
            if (_commandList == null || _commandList.Count <= 0)
            { 
                return false;
            }
            foreach (SCommand tmpCommand in _commandList)
            {
                tmpCommand.commandExecuteAfterEvent += tmpCommandExecuteAfter;
            }
            return true;
        }

        /// <summary>
        /// Because ExecuteAction and ActionAfterEvent dequeue actions as they start, only actions
        /// still queued receive the handler; call this after ParseAction and before ExecuteAction
        /// to reach all of them.
        /// </summary>
        public bool AddAfterEvents(Action_ExecuteAfter tmpActionExecuteFinish)
        {
            if (_actionList == null || _actionList.Count <= 0)
            { 
                return false;
            }
            foreach (SAction tmpAct in _actionList)
            {
                tmpAct.actionExecuteAfterEvent += tmpActionExecuteFinish;
            }
            return true;
        }


        /// <summary>
        /// 添加脚本执行前的事件
        /// </summary>
        /// <param name="tmpCommandExecuteBefore">事件函数</param>
        public bool AddBeforeEvents(Command_ExecuteBefore tmpCommandExecuteBefore)
        {
            // Before-event counterpart of the command AddAfterEvents, with the same timing rule;
            // it returns false on an empty or missing queue.
            if (_commandList == null || _commandList.Count <= 0)
            {
                return false;
            }
            foreach (SCommand tmpCommand in _commandList)
            {
                tmpCommand.commandExecuteBeforeEvent += tmpCommandExecuteBefore;
            }
            return true;
        }

        /// <summary>
        /// Action before-event overload; the dequeue timing rule of the action after-event overload
        /// applies here as well.
        /// </summary>
        public bool AddBeforeEvents(Action_ExecuteBefore tmpActionExecuteBefore)
        {
            if (_actionList == null || _actionList.Count <= 0)
            {
                return false;
            }
            foreach (SAction tmpAct in _actionList)
            {
                tmpAct.actionExecuteBeforeEvent += tmpActionExecuteBefore;
            }
            return true;
        }
        #endregion

        #region 脚本执行

        #region 事件
        /// <summary>
        /// 添加事件
        /// </summary>
        /// <param name="action">动作对象</param>
        private void AddEvent(SAction action)
        {
            // Attaches the manager's handlers just before an action runs. ActionAfterEvent is what
            // moves the queue forward, so an action run without this call would not start the next
            // one.
            if (action == null) { return; }

            if (actionExecuteAfterEvent == null)
            {
                actionExecuteAfterEvent = new Action_ExecuteAfter(ActionAfterEvent);
            }
            action.actionExecuteAfterEvent += actionExecuteAfterEvent;

            if (actionExecuteBeforeEvent == null)
            {
                actionExecuteBeforeEvent = new Action_ExecuteBefore(ActionBeforeEvent);
            }
            action.actionExecuteBeforeEvent += actionExecuteBeforeEvent;
        }

        private void AddEvent(SCommand command) 
        { 
            // Command version of AddEvent; ExecuteCommand calls it for each command just before
            // running it.
            if(command == null) {return;}

            if (commandExecuteAfterEvent == null) {
                commandExecuteAfterEvent = new Command_ExecuteAfter(CommandAfterEvent);
            }
            command.commandExecuteAfterEvent += commandExecuteAfterEvent;

            if (commandExecuteBeforeEvent == null)
            {
                commandExecuteBeforeEvent = new Command_ExecuteBefore(CommandBeforeEvent);
            }
            command.commandExecuteBeforeEvent += commandExecuteBeforeEvent;
        }

        /// <summary>
        /// 移除事件
        /// </summary>
        /// <param name="action">动作对象</param>
        private void RemoveEvent(SAction action)
        {
            // Detaches the cached delegates from a finished action so it no longer calls back into
            // the manager.
            if (action == null) { return; }

            action.actionExecuteAfterEvent -= actionExecuteAfterEvent;
            action.actionExecuteBeforeEvent -= actionExecuteBeforeEvent;
        }
        #endregion

        #region 脚本解析
        //解析jsonscript脚本，获得action队列
        public bool ParseAction()
        {
            // Reloads the registry file on every call, then replaces _actionList with a newly
            // parsed queue; a null or empty result counts as failure.
            LogHelper.WriteActionLog("ReadScriptFile begin");
            bool bReadScriptFileResult = ReadScriptFile();
            if (!bReadScriptFileResult)
            {
                LogHelper.WriteActionLog("ReadScriptFile failure");
                return bReadScriptFileResult;
            }
            LogHelper.WriteActionLog("ReadScriptFile success");
            _actionList = ParseActionScript();
            if (_actionList == null || _actionList.Count <= 0)
            {
                LogHelper.WriteActionLog("ParseActionScript error:action count 0");
                return false;
            }
            LogHelper.WriteActionLog("ParseActionScript action count not 0");
            return true;
        }

        //执行所有Action脚本
        public int ExecuteAction() 
        {
            // ParseAction must have filled the queue first. Returns success as soon as the first
            // action's ExecuteAction returns true; later actions start from ActionAfterEvent, and
            // their outcome is not reported here.
            if (_actionList == null || _actionList.Count <= 0)
            {
                LogHelper.WriteActionLog("ExecuteAction action count 0");
                return (int)SViewReturnType.SView_RT_ERROR_AC_EXECUTE_ACTION;
            }
            bool bResult = false;
            SAction actionFirst = GetNextAction();
            if (actionFirst != null)
            {
                LogHelper.WriteActionLog("ExecuteAction begin");
                // The handlers must be attached before ExecuteAction so the action's after-event
                // reaches ActionAfterEvent and starts the next action.
                AddEvent(actionFirst);
                bResult = actionFirst.ExecuteAction();
            }
            if (!bResult)
            {
                LogHelper.WriteActionLog("Action execute failure");
                return (int)SViewReturnType.SView_RT_ERROR_AC_EXECUTE_ACTION;
            }
            LogHelper.WriteActionLog("ExecuteAction end");
            return (int)SViewReturnType.SView_RT_SUCCESS;
        }

        /// <summary>
        /// action执行之后的函数，继续执行队列中的下一个action，全部执行完后清空队列
        /// </summary>
        /// <param name="obj">返回的对象</param>
        /// <param name="strInfo">返回的状态</param>
        private void ActionAfterEvent(object obj, string strInfo)
        {
            //及时释放事件
            if (obj != null)
                RemoveEvent((SAction)obj);
            
            // Chain step: with queue [A,B,C], ExecuteAction dequeues and runs A, A's after-event
            // dequeues B here, B's dequeues C, and C's finds the queue empty and falls through to
            // Clear. A false result here is only logged.
            SAction action = GetNextAction();
            if (action != null)
            {
                LogHelper.WriteActionLog("ExecuteAction begin");
                AddEvent(action);
                if (!action.ExecuteAction())
                {
                    LogHelper.WriteActionLog("Action execute failure");
                    return;
                }
                LogHelper.WriteActionLog("ExecuteAction end");
                return;
            }
            //所有action执行结束后，清空队列
            this._actionList.Clear();
        }
        /// <summary>
        /// Empty handler that gives AddEvent a delegate to attach and RemoveEvent one to detach.
        /// </summary>
        private void ActionBeforeEvent(object obj, string strInfo) { }
        #endregion

        //以下是解析script脚本方法
        #region 解析file脚本
        private void CommandBeforeEvent(object obj, string strInfo) { }
        //读取本地脚本文件，获得动作和命令的解析类
        private bool ReadScriptFile()
        {
            // The reader is created here when needed because the parameterless constructor does
            // not create one.
            if (scriptReader == null)
            {
                scriptReader = new JsonScriptReader();
            }
            if (!File.Exists(strSViewScript))
            {
                LogHelper.WriteActionLog("ReadScriptFile failure:file no exist");
                return false;
            }
            if (!scriptReader.ReadScriptFile(strSViewScript))
            {
                LogHelper.WriteActionLog("ReadScriptFile failure:read error");
                return false;
            }
            // Both maps are replaced on each successful read, so edits to the registry file take
            // effect on the next ParseAction or ParseCommand; on failure the earlier maps are
            // kept.
            mapActionParser = scriptReader.GetActionParser();
            mapCommandParser = scriptReader.GetCommandParser();
            return true;
        }
        //解析command
        public bool ParseCommand()
        {
            // Command counterpart of ParseAction: it reloads the registry, replaces _commandList,
            // and fails on a null or empty queue.
            LogHelper.WriteActionLog("ReadScriptFile begin");
            if (!ReadScriptFile())
            {
                LogHelper.WriteActionLog("ReadScriptFile failure");
                return false;
            }
            LogHelper.WriteActionLog("ReadScriptFile end");
            _commandList = ParseCommandScript();

            if (_commandList == null || _commandList.Count <= 0)
            {
                LogHelper.WriteActionLog("ParseCommandScript command count 0");
                return false;
            }
            LogHelper.WriteActionLog("ParseCommandScript command count not 0");
            return true;
        }

        //执行所有Command脚本
        public int ExecuteCommand()
        {
            // Runs the commands synchronously in queue order without dequeuing them, so the queue
            // can run again. The first command that returns false stops the loop and gives the
            // error code; with [A,B,C] and B failing, A and B run but C does not.
            LogHelper.WriteActionLog("ExecuteCommand begin");
            if (_commandList == null || _commandList.Count <= 0)
            {
                LogHelper.WriteActionLog("ExecuteCommand command count 0");
                return (int)SViewReturnType.SView_RT_ERROR_AC_EXECUTE_ACTION;
            }
            bool bResult = true;
            foreach (SCommand commandNext in _commandList)
            {
                LogHelper.WriteActionLog("ExecuteCommand begin");
                AddEvent(commandNext);
                bResult = commandNext.ExecuteCommand();
                if (!bResult)
                {
                    LogHelper.WriteActionLog("Command execute failure");
                    break;
                }
                LogHelper.WriteActionLog("ExecuteCommand end");
            }
            if (!bResult)
            {
                LogHelper.WriteActionLog("Command execute failure");
                return (int)SViewReturnType.SView_RT_ERROR_AC_EXECUTE_ACTION;
            }
            LogHelper.WriteActionLog("ExecuteCommand end");
            return (int)SViewReturnType.SView_RT_SUCCESS;
        }

        //命令一次执行后的反馈
        private void CommandAfterEvent(object obj, string strInfo){}
        #endregion

        //获取下一条执行的action
        private SAction GetNextAction()
        {
            if (_actionList == null || _actionList.Count <= 0)
            {
                return null;
            }
            // Dequeue removes the action, which is why AddAfterEvents and AddBeforeEvents cannot
            // reach actions that have already started.
            return (SAction)this._actionList.Dequeue();
        }
        #endregion
    }
}
