/*
 * Six concrete animation actions, each turning its properties into key frames on the behavior
 * action passed to RecKeyFrame. Move and rotation compute a target placement matrix per model and
 * record start and end position and rotation. Visibility records a fade toward Visible, color
 * records one change from the current color to a target, and twinkle records that change back and
 * forth Count times. The image action places a screen image and records an image key frame. Each
 * recorder saves ShowRecUI, turns it on while recording, restores the saved value, and sets the
 * auto key frame number from Interval, which the base class restores afterwards.
 */
using System;
using System.Collections;
using System.Windows;
using MIROVIA.SView.Base;
using MIROVIA.SView.Base.Utils;
using AnimationDesignerCLI;
using M3DCLI;
using M3DSharp;

namespace MIROVIA.SView.JsonScript
{
    /// <summary>
    /// Moves models by Offset along one axis, either in the placement frame (RefObject 1) or along
    /// the model's own axes taken through its world transform (RefObject 0).
    /// </summary>
    public class SMoveAnimationAction : SAnimationAction
    {
        public Int32 RefObject { get; set; }

        public Int32 Axis { get; set; }

        public float Offset { get; set; }

        public SMoveAnimationAction(SViewControl sviewControl)
            : base(sviewControl)
        {
            // Defaults: placement frame, first axis, offset of 100.
            RefObject = 1;
            Axis = 0;
            Offset = 100.0f;
        }

        protected override bool RecKeyFrame(ref ArrayList modelList, AnimationDesignerCLI.CLISBehaviorAction newBehaviorAction)
        {
            if (modelList == null || modelList.Count <= 0)
            {
                return false;
            }
            if (newBehaviorAction == null)
            {
                return false;
            }
            // Saved here and restored just before returning true; the early returns above leave it
            // untouched.
            bool bshow = sviewControl.AnimationAPI.GetShowRecUI();
            sviewControl.AnimationAPI.SetShowRecUI(true);
            // Stays at the origin for every model and is recorded as each model's rotation center.
            Vector3 rotCenter = new Vector3(0, 0, 0);

            ArrayList ppModelPath = new ArrayList();
            ArrayList ppInstanceName = new ArrayList();
            ArrayList p_posEnd = new ArrayList();
            ArrayList p_rotEnd = new ArrayList();
            ArrayList p_rotCenterEnd = new ArrayList();
            ArrayList pPos = new ArrayList();
            ArrayList pRot = new ArrayList();

            // One undo record covers all models and is named after the first one; the base class
            // timer closes it once playback ends.
            if (Undo)
            {
                sviewControl.GetUnDoRecorder().BeginRecord(ControlResource.FindString("UndoName_Freemove") + "-" + ((SModel)modelList[0]).GetName());
            }
            foreach (SModel p_model in modelList)
            {
                // Null entries are skipped before anything is added, so the seven lists keep one
                // entry per non-null model at matching indexes.
                if (p_model == null)
                {
                    continue;
                }
                CLIAniPoint p_posCenter = new CLIAniPoint();
                CLIAniPoint p_pos = new CLIAniPoint();
                CLIAniQuat p_rot = new CLIAniQuat();

                string strModelPath = sviewControl.AnimationAPI.ConvertPlcPathToSAPlcPath(p_model.GetPath(), 16, AnimationDesignerCLI.CLITargetObjectType.CLI_SAT_Direct);
                ppModelPath.Add(strModelPath);
                ppInstanceName.Add(p_model.GetName());
                // The current placement translation and rotation form the start pose of the key
                // frame.
                Matrix3x4 plcMatrix = p_model.GetPlcMatrix();
                Vector3 trans = plcMatrix.Translation();
                p_pos.X = trans.m_x;
                p_pos.Y = trans.m_y;
                p_pos.Z = trans.m_z;
                p_posEnd.Add(p_pos);
                Quaternion rot = plcMatrix.Rotation();
                p_rot.X = rot.m_x;
                p_rot.Y = rot.m_y;
                p_rot.Z = rot.m_z;
                p_rot.W = rot.m_w;
                p_rotEnd.Add(p_rot);

                p_posCenter.X = rotCenter.m_x;
                p_posCenter.Y = rotCenter.m_y;
                p_posCenter.Z = rotCenter.m_z;
                p_rotCenterEnd.Add(p_posCenter);

                if (Undo)
                {
                    // Registers the model with the open undo record before the key frame changes
                    // it.
                    sviewControl.GetUnDoRecorder().EditInstance(p_model);
                }

                Vector3 v3Offset = new Vector3();

                // Axis 0, 1, 2 puts Offset on x, y, z for RefObject 1 but on y, z, x for RefObject
                // 0. Any other Axis leaves a zero offset, so the end pose equals the start pose.
                if (RefObject == 1)
                {
                    switch (Axis)
                    {
                        case 0:
                            v3Offset.m_x = Offset;
                            break;
                        case 1:
                            v3Offset.m_y = Offset;
                            break;
                        case 2:
                            v3Offset.m_z = Offset;
                            break;
                    }

                }
                else if (RefObject == 0)
                {
                    switch (Axis)
                    {
                        case 0:
                            v3Offset.m_y = Offset;
                            break;
                        case 1:
                            v3Offset.m_z = Offset;
                            break;
                        case 2:
                            v3Offset.m_x = Offset;
                            break;
                    }
                }
                Matrix3x4 matResult = null;
                // The offset is turned by the rotation part of the world transform and added to
                // its translation. The result is then brought into the parent's frame with the
                // inverse parent world transform, so the end pose is relative to the parent like
                // the placement matrix.
                if (RefObject == 0)
                {
                    matResult = p_model.GetWorldTransform();
                    v3Offset = matResult.ToMatrix3().Multiply(v3Offset);
                    matResult = Translate(matResult, v3Offset);
                    matResult = p_model.GetParent().GetWorldTransform().Inverse().Multiply(matResult);
                }
                else if (RefObject == 1)
                {
                    // In the placement frame the offset is added directly: a translation of (10,
                    // 0, 0) with Axis 0 and Offset 100 ends at (110, 0, 0).
                    matResult = p_model.GetPlcMatrix();
                    matResult = Translate(matResult, v3Offset);
                }

                // The translation and rotation of matResult become the end pose.
                CLIAniPoint p_posEnd2 = new CLIAniPoint();
                CLIAniQuat p_rotEnd2 = new CLIAniQuat();
                Vector3 trans2 = matResult.Translation();
                p_posEnd2.X = trans2.m_x;
                p_posEnd2.Y = trans2.m_y;
                p_posEnd2.Z = trans2.m_z;
                pPos.Add(p_posEnd2);
                Quaternion rot2 = matResult.Rotation();
                p_rotEnd2.X = rot2.m_x;
                p_rotEnd2.Y = rot2.m_y;
                p_rotEnd2.Z = rot2.m_z;
                p_rotEnd2.W = rot2.m_w;
                pRot.Add(p_rotEnd2);
            }
            // Interval times the action's ticks per second is passed as the auto key frame number,
            // e.g. Interval 2 at 30 ticks per second gives 60.
            sviewControl.AnimationAPI.SetAutoKeyFrameNum(Interval * newBehaviorAction.GetTicksPerSecond() / 1);
            // Start and end lists go in pairs: p_posEnd with pPos and p_rotEnd with pRot hold each
            // model's start and end at the same index.
            sviewControl.AnimationAPI.AddInsPosRotKeyFrame(ppModelPath, ppInstanceName, p_posEnd, pPos, p_rotEnd, pRot, p_rotCenterEnd, newBehaviorAction);

            sviewControl.AnimationAPI.SetShowRecUI(bshow);

            return true;
        }

        /// <summary>
        /// Adds trans to the matrix's translation through SetTranslation and returns the same
        /// matrix object with its rotation unchanged.
        /// </summary>
        private Matrix3x4 Translate(Matrix3x4 insMatrix, Vector3 trans)
        {
            Vector3 vTranslate = insMatrix.Translation();
            vTranslate.m_x += trans.m_x;
            vTranslate.m_y += trans.m_y;
            vTranslate.m_z += trans.m_z;
            insMatrix.SetTranslation(vTranslate);
            return insMatrix;
        }
    }

    /// <summary>
    /// Rotates models by Angle about one axis through the center that the dragger manager binds to
    /// each model.
    /// </summary>
    public class SRotationAnimationAction : SAnimationAction
    {
        public Int32 RefObject { get; set; }

        public Int32 Axis { get; set; }

        public float Angle { get; set; }

        public SRotationAnimationAction(SViewControl sviewControl)
            : base(sviewControl)
        {
            // Defaults: placement frame, first axis, angle of 30.
            RefObject = 1;
            Axis = 0;
            Angle = 30.0f;
        }

        protected override bool RecKeyFrame(ref ArrayList modelList, AnimationDesignerCLI.CLISBehaviorAction newBehaviorAction)
        {
            if (modelList == null || modelList.Count <= 0)
            {
                return false;
            }
            if (newBehaviorAction == null)
            {
                return false;
            }
            bool bshow = sviewControl.AnimationAPI.GetShowRecUI();
            sviewControl.AnimationAPI.SetShowRecUI(true);
            Vector3 rotCenter = new Vector3(0, 0, 0);

            ArrayList ppModelPath = new ArrayList();
            ArrayList ppInstanceName = new ArrayList();
            ArrayList p_posEnd = new ArrayList();
            ArrayList p_rotEnd = new ArrayList();
            ArrayList p_rotCenterEnd = new ArrayList();
            ArrayList pPos = new ArrayList();
            ArrayList pRot = new ArrayList();

            if (Undo)
            {
                sviewControl.GetUnDoRecorder().BeginRecord(ControlResource.FindString("UndoName_Freemove") + "-" + ((SModel)modelList[0]).GetName());
            }
            foreach (SModel p_model in modelList)
            {
                if (p_model == null)
                {
                    continue;
                }
                CLIAniPoint p_posCenter = new CLIAniPoint();
                CLIAniPoint p_pos = new CLIAniPoint();
                CLIAniQuat p_rot = new CLIAniQuat();
                // Unlike the move action, each model's center comes from GetBindCenter and is also
                // recorded as its rotation center.
                rotCenter = sviewControl.DraggerManager.GetBindCenter(p_model);
                
                string strModelPath = sviewControl.AnimationAPI.ConvertPlcPathToSAPlcPath(p_model.GetPath(), 16, AnimationDesignerCLI.CLITargetObjectType.CLI_SAT_Direct);
                ppModelPath.Add(strModelPath);
                ppInstanceName.Add(p_model.GetName());
                Matrix3x4 plcMatrix = p_model.GetPlcMatrix();
                Vector3 trans = plcMatrix.Translation();
                p_pos.X = trans.m_x;
                p_pos.Y = trans.m_y;
                p_pos.Z = trans.m_z;
                p_posEnd.Add(p_pos);
                Quaternion rot = plcMatrix.Rotation();
                p_rot.X = rot.m_x;
                p_rot.Y = rot.m_y;
                p_rot.Z = rot.m_z;
                p_rot.W = rot.m_w;
                p_rotEnd.Add(p_rot);

                p_posCenter.X = rotCenter.m_x;
                p_posCenter.Y = rotCenter.m_y;
                p_posCenter.Z = rotCenter.m_z;
                p_rotCenterEnd.Add(p_posCenter);

                if (Undo)
                {
                    sviewControl.GetUnDoRecorder().EditInstance(p_model);
                }

                Vector3 v3Axis = new Vector3(0, 0, 0);
                // Axis 0, 1, 2 selects the unit x, y or z axis; any other value keeps a zero axis.
                switch (Axis)
                {
                    case 0:
                        v3Axis.m_x = 1;
                        break;
                    case 1:
                        v3Axis.m_y = 1;
                        break;
                    case 2:
                        v3Axis.m_z = 1;
                        break;
                }
                Matrix3x4 matResult = null;
                // The rotation is built from Angle about the chosen axis, turned into a matrix and
                // read back as angle and axis by GetAngleAxis. For RefObject 0 the axis is then
                // turned by the world transform's rotation so it follows the model's own axes. The
                // rotation is applied to the world transform about rotCenter, and the result is
                // brought back into the parent's frame.
                if (RefObject == 0)
                {
                    matResult = p_model.GetWorldTransform();
                    float rotAngle = 0;
                    Vector3 rotAxis = new Vector3(0, 0, 0);
                    Matrix3x4 insMatrix = new Matrix3x4();
                    Quaternion q1 = new Quaternion(Angle, v3Axis);
                    insMatrix = insMatrix.Multiply(new Matrix3x4(q1.RotationMatrix()));
                    GetAngleAxis(insMatrix, ref rotAngle, ref rotAxis);
                    rotAxis = matResult.ToMatrix3().Multiply(rotAxis);
                    Quaternion q = new Quaternion(rotAngle, rotAxis);
                    matResult = Rotation(matResult, q, rotCenter);
                    matResult = p_model.GetParent().GetWorldTransform().Inverse().Multiply(matResult);
                }
                else if (RefObject == 1)
                {
                    // For RefObject 1 the same angle and axis are applied directly to the
                    // placement matrix about rotCenter.
                    matResult = p_model.GetPlcMatrix();
                    float rotAngle = 0;
                    Vector3 rotAxis = new Vector3(0, 0, 0);
                    Matrix3x4 insMatrix = new Matrix3x4();
                    Quaternion q1 = new Quaternion(Angle, v3Axis);
                    insMatrix = insMatrix.Multiply(new Matrix3x4(q1.RotationMatrix()));
                    GetAngleAxis(insMatrix, ref rotAngle, ref rotAxis);
                    Quaternion q = new Quaternion(rotAngle, rotAxis);
                    matResult = Rotation(matResult, q, rotCenter);
                }
                CLIAniPoint p_posEnd2 = new CLIAniPoint();
                CLIAniQuat p_rotEnd2 = new CLIAniQuat();
                Vector3 trans2 = matResult.Translation();
                p_posEnd2.X = trans2.m_x;
                p_posEnd2.Y = trans2.m_y;
                p_posEnd2.Z = trans2.m_z;
                pPos.Add(p_posEnd2);
                Quaternion rot2 = matResult.Rotation();
                p_rotEnd2.X = rot2.m_x;
                p_rotEnd2.Y = rot2.m_y;
                p_rotEnd2.Z = rot2.m_z;
                p_rotEnd2.W = rot2.m_w;
                pRot.Add(p_rotEnd2);
            }
            sviewControl.AnimationAPI.SetAutoKeyFrameNum(Interval * newBehaviorAction.GetTicksPerSecond() / 1);
            sviewControl.AnimationAPI.AddInsPosRotKeyFrame(ppModelPath, ppInstanceName, p_posEnd, pPos, p_rotEnd, pRot, p_rotCenterEnd, newBehaviorAction);

            sviewControl.AnimationAPI.SetShowRecUI(bshow);

            return true;
        }

        /// <summary>
        /// Builds a quaternion from the matrix's rotation part and reads its axis into rotAxis and
        /// its angle into fAngle. The angle passes through a native float made with the SWIG
        /// pointer helpers; it is seeded with 1.0, read back, then freed with delete_floatp.
        /// </summary>
        private void GetAngleAxis(Matrix3x4 matrix, ref float fAngle, ref Vector3 rotAxis)
        {
            Quaternion quat = new Quaternion(matrix.ToMatrix3());
            SWIGTYPE_p_float outRad = M3DSharp.M3D.new_floatp();
            M3DSharp.M3D.floatp_assign(outRad, 1.0f);
            quat.GetValue(rotAxis, outRad);
            fAngle = M3DSharp.M3D.floatp_value(outRad);

            M3DSharp.M3D.delete_floatp(outRad);
        }

        /// <summary>
        /// Rotates insMatrix about rotCenter. The axis from rot and the center are both taken into
        /// the matrix's own frame with its inverse; the center goes in as a point with w = 1, so
        /// translation applies. The result is insMatrix × T(c) × R × T(c)^-1, which keeps the
        /// center point fixed while turning everything around it.
        /// </summary>
        private Matrix3x4 Rotation(Matrix3x4 insMatrix, Quaternion rot, Vector3 rotCenter)
        {
            Matrix3x4 parentMatrixInv = insMatrix.Inverse();
            Matrix3x4 matTrans = new Matrix3x4();
            Matrix3x4 matRot = new Matrix3x4();
            // 计算旋转矩阵
            Vector3 rotAxis = new Vector3();
            SWIGTYPE_p_float rotRad = M3D.new_floatp();
            M3D.floatp_assign(rotRad, 1.0f);
            rot.GetValue(rotAxis, rotRad);
            float fAngle = M3D.floatp_value(rotRad);
            M3D.delete_floatp(rotRad);

            rotAxis = parentMatrixInv.ToMatrix3().Multiply(rotAxis);
            Quaternion rot2 = new Quaternion(fAngle, rotAxis);
            matRot.SetRotation(rot2.RotationMatrix());

            // 转换到实体坐标系
            Vector4 homogeneousCenter = new Vector4(rotCenter.m_x, rotCenter.m_y, rotCenter.m_z, 1.0f);
            rotCenter = parentMatrixInv.Multiply(homogeneousCenter);
            matTrans.SetTranslation(rotCenter);

            insMatrix = insMatrix.Multiply(matTrans);
            insMatrix = insMatrix.Multiply(matRot);
            insMatrix = insMatrix.Multiply(matTrans.Inverse());
            return insMatrix;
        }
    }

    /// <summary>
    /// Fades models and shapes toward Visible. The constructor does not set Visible, so it is false
    /// unless assigned.
    /// </summary>
    public class SVisibilityAnimationAction : SAnimationAction
    {
        public string MeasureIDs { get; set; }
        public string AnnotationIDs { get; set; }

        public Boolean Visible { get; set; }

        public SVisibilityAnimationAction(SViewControl sviewControl)
            : base(sviewControl)
        {
            MeasureIDs = "";
            AnnotationIDs = "";
        }

        protected override ArrayList GetModelList()
        {
            // Shapes found from MeasureIDs and AnnotationIDs are appended after the models from
            // ModelPath. A list is created when the base returns null, so shapes alone can form
            // the list.
            ArrayList modelList = base.GetModelList();
            if (MeasureIDs != "")
            {
                if (modelList == null)
                {
                    modelList = new ArrayList();
                }
                // A null or empty shape result adds nothing.
                ArrayList shapeList = SActionUtility.GetShapes(this.sviewControl, 2, MeasureIDs);
                if (shapeList != null && shapeList.Count > 0)
                {
                    modelList.AddRange(shapeList);
                }
            }
            if (!AnnotationIDs.Equals(""))
            {
                if (modelList == null)
                {
                    modelList = new ArrayList();
                }
                ArrayList shapeList = SActionUtility.GetShapes(this.sviewControl, 1, AnnotationIDs);
                if (shapeList != null && shapeList.Count > 0)
                {
                    modelList.AddRange(shapeList);
                }
            }
            return modelList;
        }

        protected override bool RecKeyFrame(ref ArrayList modelList, AnimationDesignerCLI.CLISBehaviorAction newBehaviorAction)
        {
            if (modelList == null || modelList.Count <= 0)
            {
                return false;
            }
            if (newBehaviorAction == null)
            {
                return false;
            }
            bool bshow = sviewControl.AnimationAPI.GetShowRecUI();
            sviewControl.AnimationAPI.SetShowRecUI(true);

            ArrayList ppModelPath = new ArrayList();
            ArrayList ppInstanceName = new ArrayList();
            // Each entry is read through SShape's path and name, and one visibility fade key frame
            // then covers all entries.
            foreach (SShape p_shape in modelList)
            {
                string strModelPath = sviewControl.AnimationAPI.ConvertPlcPathToSAPlcPath(p_shape.GetPath(), 16, AnimationDesignerCLI.CLITargetObjectType.CLI_SAT_Direct);
                ppModelPath.Add(strModelPath);
                ppInstanceName.Add(p_shape.GetName());
            }
            sviewControl.AnimationAPI.SetAutoKeyFrameNum(Interval * newBehaviorAction.GetTicksPerSecond() / 1);
            sviewControl.AnimationAPI.AddVisibleFadeKeyFrame(ppModelPath, ppInstanceName, Visible, newBehaviorAction);

            sviewControl.AnimationAPI.SetShowRecUI(bshow);

            return true;
        }
    }

    public class SColorAnimationAction : SAnimationAction
    {
        /// <summary>
        /// Public field set directly or through SetTargetColor; RecKeyFrame returns false while it
        /// is null.
        /// </summary>
        public AnimationDesignerCLI.CLIAniPoint TargetColor;
        public SColorAnimationAction(SViewControl sviewControl)
            : base(sviewControl)
        {

        }
        public void SetTargetColor(AnimationDesignerCLI.CLIAniPoint targetColor)
        {
            TargetColor = targetColor;
        }      

        protected override bool RecKeyFrame(ref ArrayList modelList, AnimationDesignerCLI.CLISBehaviorAction newBehaviorAction)
        {
            if (modelList == null || modelList.Count <= 0)
            {
                return false;
            }
            if (newBehaviorAction == null || TargetColor == null)
            {
                return false;
            }
            bool bshow = sviewControl.AnimationAPI.GetShowRecUI();
            sviewControl.AnimationAPI.SetShowRecUI(true);

            ArrayList ppModelPath = new ArrayList();
            ArrayList ppInstanceName = new ArrayList();
            ArrayList p_colorNow = new ArrayList();
            ArrayList p_colorTarget = new ArrayList();
            // One key frame takes every model from its current color to TargetColor.
            GetColorKeys(modelList, TargetColor, ppModelPath, ppInstanceName, p_colorNow, p_colorTarget);
            sviewControl.AnimationAPI.SetAutoKeyFrameNum(Interval * newBehaviorAction.GetTicksPerSecond() / 1);
            sviewControl.AnimationAPI.AddColorKeyFrame(ppModelPath, ppInstanceName, p_colorNow, p_colorTarget, newBehaviorAction);

            sviewControl.AnimationAPI.SetShowRecUI(bshow);

            return true;
        }
    }

    public class STwinkleAnimationAction : SAnimationAction
    {
        public AnimationDesignerCLI.CLIAniPoint TargetColor;
        /// <summary>
        /// Number of back-and-forth color changes. Values of zero or less make RecKeyFrame return
        /// false, which also keeps the divisor below from being zero.
        /// </summary>
        public int Count { get; set; }
        
        public STwinkleAnimationAction(SViewControl sviewControl)
            : base(sviewControl)
        {
            
        }
        public void SetTargetColor(AnimationDesignerCLI.CLIAniPoint targetColor)
        {
            TargetColor = targetColor;
        }

        protected override bool RecKeyFrame(ref ArrayList modelList, AnimationDesignerCLI.CLISBehaviorAction newBehaviorAction)
        {
            if (modelList == null || modelList.Count <= 0)
            {
                return false;
            }
            if (newBehaviorAction == null || TargetColor == null || Count <= 0)
            {
                return false;
            }
            bool bshow = sviewControl.AnimationAPI.GetShowRecUI();
            sviewControl.AnimationAPI.SetShowRecUI(true);

            ArrayList ppModelPath = new ArrayList();
            ArrayList ppInstanceName = new ArrayList();
            ArrayList p_colorNow = new ArrayList();
            ArrayList p_colorTarget = new ArrayList();
            GetColorKeys(modelList, TargetColor, ppModelPath, ppInstanceName, p_colorNow, p_colorTarget);
            // The span is split among 2 × Count key frames so they fit in Interval: Interval 2 at
            // 30 ticks per second with Count 3 gives 60 / 6 = 10 each. Integer division can leave
            // a remainder, e.g. Interval 1 with Count 4 gives 30 / 8 = 3, so the eight frames take
            // 24 ticks.
            sviewControl.AnimationAPI.SetAutoKeyFrameNum(Interval * newBehaviorAction.GetTicksPerSecond() / (Count * 2));
            // Each pass adds a frame to the target color and one back, so the models end at their
            // starting colors.
            for (int i = 0; i < Count; i++)
            {
                sviewControl.AnimationAPI.AddColorKeyFrame(ppModelPath, ppInstanceName, p_colorNow, p_colorTarget, newBehaviorAction);
                sviewControl.AnimationAPI.AddColorKeyFrame(ppModelPath, ppInstanceName, p_colorTarget, p_colorNow, newBehaviorAction);
            }

            sviewControl.AnimationAPI.SetShowRecUI(bshow);

            return true;
        }
    }

    /// <summary>
    /// Shows an image fixed to the screen between two pick points and records an image key frame
    /// for it.
    /// </summary>
    public class SImageAnimationAction : SAnimationAction
    {
        public string ImagePath { get; set; }
        public Vector3 FirstPickPoint { get; set; }
        public Vector3 SecondPickPoint { get; set; }

        public SImageAnimationAction(SViewControl sviewControl) : base(sviewControl)
        {
            // GetModelList below ignores ModelPath and returns the top model, so the base class's
            // non-empty list check passes whenever a top model exists.
            ModelPath = "PATH|0";
            ImagePath = "";
            FirstPickPoint = null;
            SecondPickPoint = null;
            Interval = 2;
            Undo = false;
        }

        public void SetFirstPickPoint(Vector3 firstPickPoint)
        {
            FirstPickPoint = firstPickPoint;
        }

        public void SetSecondPickPoint(Vector3 secondPickPoint)
        {
            SecondPickPoint = secondPickPoint;
        }

        protected override bool RecKeyFrame(ref ArrayList modelList, AnimationDesignerCLI.CLISBehaviorAction newBehaviorAction)
        {
            if (newBehaviorAction == null)
            {
                return false;
            }
            // Identical pick points would give zero width and height, so they are rejected.
            if (FirstPickPoint.Equals(SecondPickPoint))
            {
                return false;
            }
            if (ImagePath == "")
            {
                return false;
            }
            Boolean bshow = sviewControl.AnimationAPI.GetShowRecUI();
            sviewControl.AnimationAPI.SetShowRecUI(true);

            // Width and height are absolute differences, so the points may be picked in any order,
            // and the center is their midpoint. Example: (100, 100) and (300, 200) give 200 × 100
            // centered at (200, 150).
            float fWidth = SecondPickPoint.m_x - FirstPickPoint.m_x;
            float fHeight = SecondPickPoint.m_y - FirstPickPoint.m_y;
            fWidth = Math.Abs(fWidth);
            fHeight = Math.Abs(fHeight);

            float fWinWidth = (float)sviewControl.ActualWidth;
            float fWinHeight = (float)sviewControl.ActualHeight;

            float fMidPointX = (FirstPickPoint.m_x + SecondPickPoint.m_x) / 2.0f;
            float fMidPointY = (FirstPickPoint.m_y + SecondPickPoint.m_y) / 2.0f;

            string strDesPath = "";
            // The file name follows the last backslash, or else the last slash. With neither, nPos
            // is -1 and the whole path is the name; "C:\img\a.png" gives "a.png".
            int nPos = ImagePath.LastIndexOf("\\");
            if ((nPos == -1))
            {
                nPos = ImagePath.LastIndexOf("/");
            }
            string strFileName = ImagePath.Substring(nPos + 1);
            if (sviewControl.AnimationAPI.GetSAManager() != null)
            {
                // The resource folder name comes from the SA file path. Every "sa" becomes
                // "_sares", then ".animation" (or, failing that, ".xml") becomes "_sares"; only
                // the last path segment is kept and appended to the temp file path.
                // "C:\work\demo.xml" gives "demo_sares".
                strDesPath = newBehaviorAction.GetSAFilePath();
                if (strDesPath.IndexOf("sa") >= 0)
                {
                    strDesPath = strDesPath.Replace("sa", "_sares");
                }
                if (strDesPath.IndexOf(".animation") > 0)
                    strDesPath = strDesPath.Replace(".animation", "_sares");
                else
                    strDesPath = strDesPath.Replace(".xml", "_sares");
                nPos = strDesPath.LastIndexOf("\\");
                if ((nPos == -1))
                {
                    nPos = strDesPath.LastIndexOf("/");
                }
                strDesPath = strDesPath.Substring(nPos + 1);
                strDesPath = newBehaviorAction.GetTempFilePath() + strDesPath;
                if (!System.IO.Directory.Exists(strDesPath))
                {
                    System.IO.Directory.CreateDirectory(strDesPath);
                }
                string strDestImagePath = strDesPath;
                strDestImagePath += "\\";
                strDestImagePath += strFileName;
                // Copies the image into that folder under its own name unless the source already
                // is that file or a file of that name exists there.
                if (ImagePath != strDestImagePath)
                {
                    if (!System.IO.File.Exists(strDestImagePath))
                    {
                        System.IO.File.Copy(ImagePath, strDestImagePath);
                    }
                }
                Vector3 v3Center = new Vector3(0, 0, 0);
                v3Center.m_x = fMidPointX;
                v3Center.m_y = fMidPointY;

                // The HUD image uses the original ImagePath and is named "IMAGE:" plus the file
                // name, with scaling, rotation, top display and fixed screen position turned on.
                SImage pImage = sviewControl.ModelManager.CreateImage();
                string strImageName = "IMAGE:";
                strImageName += strFileName;
                pImage.SetName(strImageName);
                pImage.SetImagePath(ImagePath);
                pImage.SetImageSize(v3Center, new Vector2(fWidth, fHeight));
                pImage.SetAllowScall(true);
                pImage.SetAllowRotate(true);
                pImage.SetInTopShow(true);
                pImage.SetFixShowInScreen(true);
                sviewControl.ScreenUILayerManager.AddHud(pImage);

                // The key frame refers to the image by folder and file, e.g.
                // "IMAGE:demo_sares\a.png", not by its full path.
                string saImagePath = "IMAGE:";
                saImagePath += strDesPath.Substring(strDesPath.LastIndexOf("\\") + 1);
                saImagePath += "\\";
                saImagePath += strFileName;

                AnimationDesignerCLI.CLIAniPoint pPos = new AnimationDesignerCLI.CLIAniPoint();
                pPos.X = fMidPointX;
                pPos.Y = fMidPointY;
                pPos.Z = 0f;
                // The size point packs three ratios: window height over image height, window width
                // over window height, and image width over image height. An 800 × 600 window with
                // a 200 × 100 image gives (6, 1.333, 2).
                AnimationDesignerCLI.CLIAniPoint pSize = new AnimationDesignerCLI.CLIAniPoint();
                pSize.X = fWinHeight / fHeight;
                pSize.Y = fWinWidth / fWinHeight;
                pSize.Z = fWidth / fHeight;
                sviewControl.AnimationAPI.SetAutoKeyFrameNum(Interval * newBehaviorAction.GetTicksPerSecond() / 1);
                sviewControl.AnimationAPI.AddImageVisibleKeyFrame(saImagePath, strFileName, pPos, pSize, false, (AnimationDesignerCLI.CLISAnimation)null, newBehaviorAction);
                // The copied file is deleted once the key frame has been added.
                if (System.IO.File.Exists(strDestImagePath))
                {
                    System.IO.File.Delete(strDestImagePath);
                }
            }
            // Without an SA manager nothing is recorded, yet the method still returns true.
            sviewControl.AnimationAPI.SetShowRecUI(bshow);

            return true;
        }

        /// <summary>
        /// Ignores ModelPath and returns only the top model, or null when there is none.
        /// </summary>
        protected override ArrayList GetModelList()
        {
            if (this.sviewControl == null || this.sviewControl.GetTopModel() == null)
            {
                return null;
            }
            return new ArrayList() { this.sviewControl.GetTopModel() };
        }
    }
}
