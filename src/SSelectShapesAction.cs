/*
 * Selects several shapes at once from a string of IDs and routes the request by Type.
 * ExecuteAction returns false without events if the base check fails; otherwise SelectShapes runs
 * between the before and after events.
 */
using MIROVIA.SViewDesigner.Frame;
using MIROVIA.SView.Base;

namespace MIROVIA.SView.JsonScript
{
    /// <summary>
    /// 选择图形元素列表
    /// </summary>
    class SSelectShapesAction : SAction
    {
        /// <summary>
        /// 图形主类型 0 模型 1 工程图 2 笔迹 3 标注 4 三维图表 5 圆
        /// </summary>
        public int Type { get; set; }

        /// <summary>
        /// 图形ID列表
        /// </summary>
        public string ShapeIDs { get; set; }

        public SSelectShapesAction(SViewControl sviewControl) : base(sviewControl)
        {
            this.ShapeIDs = "";

            this.Type = -1;
        }

        /// <summary>
        /// 执行选择图形操作
        /// </summary>
        /// <returns></returns>
        public override bool ExecuteAction()
        {
            bool bOk = base.ExecuteAction();
            if (!bOk)
            {
                return false;
            }

            //发送前置事件
            this.SendBeforeEvent(this, this.ActionName);

            //执行选择图形操作
            bOk = SelectShapes();

            //发送后置事件
            this.SendAfterEvent(this, this.GetActionInfo(bOk));

            return bOk;
        }

        private bool SelectShapes()
        {
            // An unset Type (-1) or an empty ID string fails without making any selection.
            if (Type == -1 || ShapeIDs.Equals(""))
            {
                return false;
            }

            // Type 0 treats ShapeIDs as model paths and selects them through
            // SelectModelsBySvlPath, with false as the second argument.
            if (this.Type == 0)
            {
                OcxHelper.SelectModelsBySvlPath(this.ShapeIDs, false);
                return true;
            }

            // Types 1 to 5 go to SelectShapes with the type narrowed to short; the outcome of that
            // call is not read.
            if (this.Type == 1 || this.Type == 2 || this.Type == 3 || this.Type == 4 || this.Type == 5)
            {
                //拾取模型或图元图形
                OcxHelper.SelectShapes(this.ShapeIDs, (short)this.Type);
                return true;
            }

            // Any other type, such as 6 or -2, ends up here and fails.
            return false;
        }
    }
}
