/*
 * Collects annotation descriptions and creates them one by one through OcxHelper.CreateNote,
 * passing the action's Undo flag to each call. Callers fill the list with AddAnnotation first.
 * ExecuteAction then runs the base check and returns false with no events if it fails; otherwise
 * it calls CreateAnnotation between the before and after events.
 */
using System.Collections;
using MIROVIA.SViewDesigner.Frame;
using MIROVIA.SView.Base;

namespace MIROVIA.SView.JsonScript
{
    public class SCreateAnnotationAction : SAction
    {
        /// <summary>
        /// 批注列表
        /// </summary>
        public ArrayList jsonActionAnnotationList;

        /// <summary>
        /// Forwarded unchanged to every CreateNote call; false unless assigned.
        /// </summary>
        public bool Undo { get; set; }

        public SCreateAnnotationAction(SViewControl sviewControl) : base(sviewControl)
        {
            this.jsonActionAnnotationList = new ArrayList();
            this.Undo = false;
        }

        /// <summary>
        /// 添加一条标注
        /// </summary>
        /// <param name="jsonActionAnnotation"></param>
        public void AddAnnotation(SActionAnnotation jsonActionAnnotation)
        {
            this.jsonActionAnnotationList.Add(jsonActionAnnotation);
        }

        /// <summary>
        /// 执行标注测量动作
        /// </summary>
        /// <returns></returns>
        public override bool ExecuteAction()
        {
            var bOk = base.ExecuteAction();
            if (!bOk)
            {
                return false;
            }

            SendBeforeEvent(this, this.ActionName);

            //执行标注测量动作
            bOk = CreateAnnotation();

            //发送后置事件
            SendAfterEvent(this, this.GetActionInfo(bOk));

            return bOk;
        }

        private bool CreateAnnotation()
        {
            // An empty list counts as failure, so executing before any AddAnnotation call returns
            // false and the after event reports it.
            if (this.sviewControl == null || this.jsonActionAnnotationList.Count <= 0)
            {
                return false;
            }

            bool bOk = true;

            // Stops at the first annotation that CreateNote rejects; notes created before it stay,
            // and later ones are never attempted.
            foreach (object item in this.jsonActionAnnotationList)
            {
                SActionAnnotation jsonActionAnnotation = (SActionAnnotation) item;
                if (!OcxHelper.CreateNote(jsonActionAnnotation,this.Undo))
                {
                    bOk = false;
                    break;
                }
            }

            return bOk;
        }
    }
}
