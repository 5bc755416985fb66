/*
 * Asks the viewer which shape lies under a 2D screen position and reports whether anything came
 * back. ExecuteAction returns false without events if the base check fails; otherwise PickShape
 * runs between the before and after events.
 */
using M3DSharp;
using MIROVIA.SView.Base;

namespace MIROVIA.SView.JsonScript
{
    class SPickShapeAction : SAction
    {
        /// <summary>
        /// 图形类型 0 模型 1 工程图 2 笔迹 3 标注 4 三维图表 5 圆
        /// </summary>
        public int Type { get; set; }

        /// <summary>
        /// 2D屏幕坐标
        /// </summary>
        public Vector2 Position { get; set; }

        public SPickShapeAction(SViewControl sviewControl) : base(sviewControl)
        {
            // -1 marks an unset type, but PickShape passes it to the control without checking it.
            this.Type = -1;

            this.Position = null;
        }

        /// <summary>
        /// 执行动作
        /// </summary>
        /// <returns></returns>
        public override bool ExecuteAction()
        {
            var bOk = base.ExecuteAction();
            if (!bOk)
            {
                return false;
            }

            //发送前置事件
            this.SendBeforeEvent(this, this.ActionName);

            //执行选择图形操作
            bOk = PickShape();

            //发送后置事件
            this.SendAfterEvent(this, this.GetActionInfo(bOk));

            return bOk;
        }

        private bool PickShape()
        {
            if (this.sviewControl == null || this.Position == null)
            {
                return false;
            }

            // The returned string is the only result used; this action keeps nothing else from the
            // pick.
            string modelPath = this.sviewControl.PickShape(this.Position.m_x, this.Position.m_y, this.Type);

            // A non-empty string means success, and an empty one is reported as failure.
            if (!modelPath.Equals(""))
            {
                return true;
            }

            return false;
        }
    }
}
