/*
 * Creates a model view through OcxHelper. It turns the Status code into the string flag that is
 * passed along with Name and Undo, and runs that step between the before and after events once the
 * base check passes.
 */
using MIROVIA.SView.Base;

namespace MIROVIA.SView.JsonScript
{
    class SCreateModelViewAction : SAction
    {
        public string Name { get; set; }

        public int Status { get; set; }

        public bool Undo { get; set; }

        public SCreateModelViewAction(SViewControl sviewControl)
            : base(sviewControl)
        {
            // Status 0 is the default and maps to "1" below. Name stays null unless a script sets
            // it.
            Status = 0;
            Name = null;
            Undo = false;
        }


        public override bool ExecuteAction()
        {
            bool bFlag = base.ExecuteAction();
            if (!bFlag)
            {
                return false;
            }

            SendBeforeEvent(this, ActionName);
            bFlag = CreateModelView();
            SendAfterEvent(this, GetActionInfo(bFlag));

            return bFlag;
        }

        private bool CreateModelView()
        {
            string strIfSave = ""; // 创建后是否保存当前显示状态到视图
            // Status 0 and 1 are swapped into "1" and "0", while 2 stays "2". Any other value
            // leaves the flag empty. Example: Status 1 sends "0".
            if (Status == 0)
            {
                strIfSave = "1";
            }
            else if (Status == 1)
            {
                strIfSave = "0";
            }
            else if (Status == 2)
            {
                strIfSave = "2";
            }

            MIROVIA.SViewDesigner.Frame.OcxHelper.ModelViewCreateView(strIfSave, Name, Undo);
            // The helper's result is not read, so this path always reports success.
            return true;
        }
    }
}
