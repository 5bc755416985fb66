/*
 * Scripted action that sets the default model direction. After the base check, it raises a before
 * event, applies UpDirection through the view control, and reports the control's own result in the
 * after event.
 */
using MIROVIA.SView.Base;

namespace MIROVIA.SView.JsonScript
{
    public class SSetUpDirectionAction : SAction
    {
        /// <summary>
        /// 动作运行的三维方向 Up Down Right Left
        /// </summary>
        public  int UpDirection { get; set; }


        public SSetUpDirectionAction(SViewControl sviewControl)
            : base(sviewControl)
        {
            // -1 marks the value as unset until execution.
            UpDirection = -1;
        }


        public override bool ExecuteAction()
        {     
            bool blFlag= base.ExecuteAction();
            if (blFlag == false) 
            {          
                return false; 
            }
            SendBeforeEvent(this, ActionName);
            blFlag = SetUpDirection();
            SendAfterEvent(this, GetActionInfo(blFlag) );
            return blFlag;
        }
    
        private bool SetUpDirection()
        {
            // An unset value becomes 2 and is kept in the property, so later runs also send 2.
            if (UpDirection == -1)
            { UpDirection = 2; }
           return this.sviewControl.SetDefaultModelDirection(UpDirection);
        }
    
    }
}
