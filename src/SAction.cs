/*
 * Base class for one executable script step. It holds the view control it works on, a name used in
 * status text, and before/after events that subclasses raise through SendBeforeEvent and
 * SendAfterEvent. ExecuteAction is virtual and only checks here that a view control is present.
 * GetModel lets subclasses find a model in a model tree by its path.
 */
using MIROVIA.SView.Base;
using System;
using M3DCLI;

namespace MIROVIA.SView.JsonScript
{
    // 动作事件{执行前}
    public delegate void Action_ExecuteBefore(Object obj, String strInfo);

    // 动作事件{执行后}
    public delegate void Action_ExecuteAfter(Object obj, String strInfo);

    public class SAction
    {
        // ViewControl
        public SViewControl sviewControl;

        // 指令名
        public string ActionName
        {
            get;
            set;
        }

        // 动作执行前事件
        public event Action_ExecuteBefore actionExecuteBeforeEvent;
        // 动作执行后事件
        public event Action_ExecuteAfter actionExecuteAfterEvent;

        public SAction(SViewControl sviewControl)
        {
            this.sviewControl = sviewControl;
        }

        /// <summary>
        /// Returns false only when no view control was given; otherwise it returns true without
        /// doing any work.
        /// </summary>
        public virtual bool ExecuteAction()
        {
            if (sviewControl == null)
            {
                return false;
            }
            return true;
        }

        // 获取Model树上对应的Model
        protected bool GetModel(SModel modelTree, ref string strPath, ref SModel retModel)
        {
            // The root passed in is never compared itself; only its descendants are. retModel is
            // written only on a match, so on a false result it keeps whatever value the caller
            // passed in.
            if (modelTree == null || strPath == null)
            {
                return false;
            }

            // 遍历模型树，查找当前动画动作关联的模型
            if (modelTree.GetChildren() == null)
            {
                return false;
            }

            // All direct children are checked before any recursion. A match at this level
            // therefore wins over a deeper node with the same path.
            foreach (SModel model in modelTree.GetChildren())
            {
                if (strPath.Equals(model.GetPath()))
                {
                    retModel = model;
                    return true;
                }
            }

            // Only when no direct child matches does the search go into each child's subtree in
            // turn. It returns at the first subtree that finds the path.
            foreach (SModel model in modelTree.GetChildren())
            {
                bool bFind = GetModel(model, ref strPath, ref retModel);
                if (bFind)
                {
                    return bFind;
                }
            }

            return false;
        }

        protected string GetActionInfo(bool bFlag)
        {
            // Appends the outcome to ActionName. For example, "Move" with bFlag true gives "Move:
            // Action Success". A null ActionName gives just ": Action Success".
            string info = ActionName;
            if (false == bFlag)
            {
                info += ": Action Failure";
            }
            else
            {
                info += ": Action Success";
            }
            return info;
        }

        // 发送动作执行前通知
        protected void SendBeforeEvent(Object obj, String strInfo)
        {
            // The event is raised only when it has at least one handler, so an action with no
            // listeners sends nothing.
            if (actionExecuteBeforeEvent != null)
            {
                actionExecuteBeforeEvent(obj, strInfo);
            }
        }

        // 发送动作执行后通知
        protected void SendAfterEvent(Object obj, String strInfo)
        {
            if (actionExecuteAfterEvent != null)
            {
                actionExecuteAfterEvent(obj, strInfo);
            }
        }
    }
}
