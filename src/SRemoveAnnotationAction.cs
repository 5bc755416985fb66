/*
 * Deletes one annotation, chosen by its integer ID, through OcxHelper.DeleteNote and passes on the
 * Undo flag. ExecuteAction returns false without events if the base check fails; otherwise
 * RemoveAnnotation runs between the before and after events.
 */
using MIROVIA.SViewDesigner.Frame;
using MIROVIA.SView.Base;

namespace MIROVIA.SView.JsonScript
{
    class SRemoveAnnotationAction : SAction
    {
        /// <summary>
        /// 批注ID
        /// </summary>
        public int ID { get; set; }

        public bool Undo { get; set; }

        public SRemoveAnnotationAction(SViewControl sviewControl) : base(sviewControl)
        {
            this.Undo = false;
        }

        /// <summary>
        /// 执行标注删除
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

            //执行标注删除动作
            bOk = this.RemoveAnnotation();

            //发送后置事件
            this.SendAfterEvent(this, this.GetActionInfo(bOk));

            return bOk;
        }

        private bool RemoveAnnotation()
        {
            // DeleteNote takes the ID as text, so 42 is sent as "42"; its result becomes the
            // action's result.
            return OcxHelper.DeleteNote(this.ID.ToString(),this.Undo);
        }
    }
}
