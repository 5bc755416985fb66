/*
 * Selects the shape of a given type under a 2D screen position. ExecuteAction returns false
 * without events if the base check fails; otherwise SelectShape runs between the before and after
 * events and its result is returned.
 */
using M3DSharp;
using MIROVIA.SView.Base;

namespace MIROVIA.SView.JsonScript
{
    /// <summary>
    /// 选择图形元素
    /// </summary>
    class SSelectShapeAction : SAction
    {
        /// <summary>
        /// 图形类型 0 模型 1 工程图 2 笔迹 3 标注 4 三维图表 5 圆
        /// </summary>
        public int Type { get; set; }

        /// <summary>
        /// 2D屏幕坐标
        /// </summary>
        public Vector2 Position { get; set; }

        public SSelectShapeAction(SViewControl sviewControl) : base(sviewControl)
        {
            this.Position = null;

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
            bOk = SelectShape();

            //发送后置事件
            this.SendAfterEvent(this, this.GetActionInfo(bOk));

            return bOk;
        }

        private bool SelectShape()
        {
            // An action whose Type is still -1 or whose Position was never assigned fails here
            // without touching the control.
            if (this.Type == -1 || this.Position == null)
            {
                return false;
            }

            if (this.sviewControl == null || this.Position == null)
            {
                return false;
            }

            // The control's own PickGeoType is forwarded, so that part of the selection comes from
            // the control's current state and not from this action.
            this.sviewControl.SelectShape(this.Position.m_x, this.Position.m_y, Type, this.sviewControl.PickGeoType);

            // The outcome of the call is not read, so reaching it counts as success.
            return true;
        }
    }
}
