/*
 * Runs a queue of actions one after another as a single command. ExecuteCommand starts the first
 * action. Each action's after-event then calls ActionFinishEvent, which detaches from that action
 * and starts the next one. When the queue is empty, the command raises its own after-event and
 * clears the queue. SActionsCommandParser builds such a command from a JSON "Actions" array.
 * Because the chain moves on only through an action's after-event, an action that never raises it
 * halts every later step.
 */
using MIROVIA.SView.Base;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using Log4N;

namespace MIROVIA.SView.JsonScript
{
    // 动作合集的命令
    class SActionsCommand : SCommand
    {
        // 动作执行完回调事件
        Action_ExecuteAfter actionExecuteFinishEvent = null;
        // 动作队列
        public Queue _actionList;

        public SActionsCommand(SViewControl sviewControl)
            : base(sviewControl)
        {
        }

        // 添加监听事件
        private void AddEvent(SAction action)
        {
            if (action == null)
            {
                return;
            }

            if (actionExecuteFinishEvent == null)
            {
                actionExecuteFinishEvent = new Action_ExecuteAfter(ActionFinishEvent);
            }
            // Added, not assigned, so any other handlers the action already has still run.
            action.actionExecuteAfterEvent += actionExecuteFinishEvent;
        }

        // 删除监听事件
        private void RemoveEvent(SAction action)
        {
            if (action == null)
            {
                return;
            }
            // Detaching stops a later after-event from the same action from advancing the queue a
            // second time.
            action.actionExecuteAfterEvent -= actionExecuteFinishEvent;
        }

        // 添加动作
        public void AddAction(SAction action)
        {
            // 动作队列
            if (_actionList == null)
            {
                _actionList = new Queue();
            }
            // Enqueue order is run order. Each action is dequeued before it runs, so it runs once
            // per enqueue.
            _actionList.Enqueue(action);
        }

        // 获取下一个动作
        private SAction GetNextAction()
        {
            // 动作队列
            if (_actionList == null || _actionList.Count <= 0)
            {
                return null;
            }

            return (SAction)_actionList.Dequeue();
        }

        // 执行命令
        public override bool ExecuteCommand()
        {
            // The before-event fires before the queue is looked at, so it fires even for an empty
            // command.
            SendBeforeEvent(this, CommandName);

            // 执行动作队列
            bool ret = false;
            SAction action = GetNextAction();
            // With no actions, ret stays false and this command never raises an after-event.
            if (action != null)
            {
                LogHelper.WriteActionLog("Execute action in command begin");
                // Subscribing before ExecuteAction catches an after-event that the action raises
                // while it is still executing.
                AddEvent(action);
                // The method's return value reflects only this first action; later actions'
                // results are only logged.
                ret = action.ExecuteAction();
                if (!ret)
                {
                    LogHelper.WriteActionLog("Action in command execute failure");
                }
                else
                {
                    LogHelper.WriteActionLog("Action in command execute success");
                }
            }

            return ret;
        }

        // 动作执行完回调
        private void ActionFinishEvent(Object obj, String strInfo)
        {
            // 删除事件
            if (obj != null)
            {
                // obj is the action that raised its after-event and must be an SAction for the
                // cast.
                RemoveEvent((SAction)obj);
            }

            // 执行下一个动作
            SAction action = GetNextAction();
            // A false ExecuteAction result below is only logged. When the queue runs out, the
            // command reports success through GetCommandInfo(true), whatever earlier actions
            // returned.
            if (action != null)
            {
                LogHelper.WriteActionLog("Execute action in command begin");
                AddEvent(action);
                bool ret = action.ExecuteAction();
                if (!ret)
                {
                    LogHelper.WriteActionLog("Action in command execute failure");
                }
                else
                {
                    LogHelper.WriteActionLog("Action in command execute success");
                }
            }
            else
            {
                // 命令执行完毕
                SendAfterEvent(this, GetCommandInfo(true));
                _actionList.Clear();
            }
        }
    }

    class SActionsCommandParser : SCommandParser
    {
        public SActionsCommandParser()
            :base()
        {
        }

        public override SCommand ExecuteParse()
        {
            // A missing "Actions" key returns null instead of an empty command.
            if (jsonObj == null || jsonObj["Actions"] == null)
            {
                return null;
            }

            // 动作合集
            SActionsCommand actionsCommand = new SActionsCommand(sviewControl);

            // 动作队列
            JArray actions = (JArray)jsonObj["Actions"];
            // "Actions" must be an array of JSON objects; any other shape throws on the casts.
            // Array order becomes run order.
            foreach (JObject actionJson in actions)
            {
                SAction action = scriptManager.ActionFromJson(actionJson);
                // Elements the script manager cannot turn into an action are skipped, so the
                // command can hold fewer actions than the array has elements.
                if (action != null)
                {
                    actionsCommand.AddAction(action);
                }
            }

            return actionsCommand;
        }
    }
}
