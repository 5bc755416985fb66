/*
 * Changes the border colour of one existing annotation, chosen by ID, through OcxHelper.EditNote.
 * ExecuteAction returns false without events if the base check fails; otherwise EditAnnotation
 * runs between the before and after events, and its result is both reported and returned.
 */
using M3DSharp;
using MIROVIA.SViewDesigner.Frame;
using MIROVIA.SView.Base;

namespace MIROVIA.SView.JsonScript
{
    class SEditAnnotationFrameColorAction : SAction
    {
        /// <summary>
        /// 批注ID
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// 线条颜色
        /// </summary>
        public Color FrameColor { get; set; }

        public bool Undo { get; set; }

        public SEditAnnotationFrameColorAction(SViewControl sviewControl) : base(sviewControl)
        {
            this.FrameColor = null;

            this.Undo = false;
        }
        
        /// <summary>
        /// 执行批注边框颜色编辑操作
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

            //执行批注边框颜色编辑操作
            bOk = this.EditAnnotation();

            //发送后置事件
            this.SendAfterEvent(this, this.GetActionInfo(bOk));

            return bOk;
        }

        private bool EditAnnotation()
        {
            // FrameColor starts null, so an unassigned colour fails before EditNote is reached.
            if (this.FrameColor == null)
            {
                return false;
            }
            // The frame colour goes in the third slot and the fill slot stays null, the reverse of
            // the fill-colour action.
            return OcxHelper.EditNote(this.ID, "", this.FrameColor,null,this.Undo);
        }
    }
}
