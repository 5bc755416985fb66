/*
 * Replaces the text of one existing annotation, chosen by ID, through OcxHelper.EditNote.
 * ExecuteAction returns false with no events if the base check fails; otherwise it runs
 * EditAnnotation between the before and after events and returns its result.
 */
using M3DSharp;
using MIROVIA.SViewDesigner.Frame;
using MIROVIA.SView.Base;

namespace MIROVIA.SView.JsonScript
{
    class SEditAnnotationTextAction : SAction
    {
        /// <summary>
        /// 批注ID
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// 批注文本内容
        /// </summary>
        public string Text { get; set; }

        public bool Undo { get; set; }

        public SEditAnnotationTextAction(SViewControl sviewControl) : base(sviewControl)
        {
            this.Text = "";

            this.Undo = false;
        }
        
        /// <summary>
        /// 执行批注文本编辑操作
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

            //执行批注文本编辑操作
            bOk = this.EditAnnotation();

            //发送后置事件
            this.SendAfterEvent(this, this.GetActionInfo(bOk));

            return bOk;
        }

        private bool EditAnnotation()
        {
            // There is no guard: Text is passed even when it is still the empty default, and both
            // colour slots are null.
            return OcxHelper.EditNote(this.ID, this.Text,null,null,this.Undo);
        }
    }
}
