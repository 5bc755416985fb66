/*
 * Records an unscrewing animation for a set of model instances. Each instance turns about a chosen
 * axis through its bounding-box centre while sliding along that axis, and it can fade out at the
 * end. RecKeyFrame forces the animation API into recording with auto keys and takes a first key
 * frame from each instance's current placement. It then adds one key frame per step as the angle
 * and distance grow linearly, and afterwards restores the recording settings it changed. Rotation
 * turns a world matrix about a point, and Translate shifts its position.
 */
using System.Collections;
using AnimationDesignerCLI;
using MIROVIA.SView.Base;
using M3DCLI;
using M3DSharp;

namespace MIROVIA.SView.JsonScript
{
    /// <summary>
    /// 拧螺母动画
    /// </summary>
    public class SUnscrewAnimationAction : SAnimationAction
    {
        /// <summary>
        /// 参考对象 1 本地坐标 2 世界坐标 默认为1
        /// </summary>
        public int RefObject { get; set; }

        /// <summary>
        /// 运动方向 0 X轴 1 Y轴 2 Z轴 默认Y轴
        /// </summary>
        public int Axis { get; set; }

        /// <summary>
        /// 偏移量 默认100
        /// </summary>
        public float Offset { get; set; }

        /// <summary>
        /// 旋转圈数 默认1
        /// </summary>
        public int Round { get; set; }

        /// <summary>
        /// 逐渐隐藏 默认true
        /// </summary>
        public bool Fadeout { get; set; }

        public SUnscrewAnimationAction(SViewControl sviewControl) : base(sviewControl)
        {
            RefObject = 1;
            Axis = 1;
            Offset = 100;
            Round = 1;
            Fadeout = true;
        }

        /// <summary>
        /// Returns false without touching any animation state when the model list is null or empty
        /// or no behaviour action is given; otherwise it returns true after recording.
        /// </summary>
        protected override bool RecKeyFrame(ref ArrayList modelList, CLISBehaviorAction newBehaviorAction)
        {
            if(modelList == null || modelList.Count <= 0)
            {
                return false;
            }
            if(newBehaviorAction == null)
            {
                return false;
            }
            // The recording UI flag, the auto-key flag and the recording status are saved before
            // being forced on, and they are put back at the end.
            bool showRecUI = sviewControl.AnimationAPI.GetShowRecUI();
            sviewControl.AnimationAPI.SetShowRecUI(true);
            // With Undo set, an undo record is opened under the localized "Undo_Unscrew" string,
            // and each recorded instance is registered in it below.
            if (Undo)
            {
                sviewControl.GetUnDoRecorder().BeginRecord(MIROVIA.SView.Base.Utils.ControlResource.FindString("Undo_Unscrew"));
            }

            // There are three steps per round plus one: Round 1 gives 4 steps, Round -2 gives 7
            // because the sign is dropped, and Round 0 gives 1.
            int modelNum = System.Math.Abs(Round) * 3 + 1;
            // Integer arithmetic: with 30 ticks per second, Interval 2 and 4 steps, the result is
            // 30*2/3 = 20; Max keeps the divisor at least 1 when modelNum is 1.
            int framePerRound = newBehaviorAction.GetTicksPerSecond() * Interval / System.Math.Max(modelNum - 1, 1);

            // Very short spacing is raised to a floor of 5 frames.
            if (framePerRound < 5) framePerRound = 5;
            sviewControl.AnimationAPI.SetAutoKeyFrameNum(framePerRound);  
            bool autoKey = sviewControl.AnimationAPI.GetAutoKey();
            sviewControl.AnimationAPI.SetAutoKey(true);
            bool orgRecStatus = sviewControl.AnimationAPI.GetRecStatus();
            sviewControl.AnimationAPI.SetRecStatus(true);

            // These are the parallel lists fed to AddInsPosRotKeyFrame. Path, name and centre are
            // filled once here and reused for every later key frame, while position and rotation
            // are refilled on each step.
            ArrayList modelPathList = new ArrayList();
            ArrayList insNameList = new ArrayList();
            ArrayList matPosList = new ArrayList();
            ArrayList matRotList = new ArrayList();
            ArrayList worldCenterList = new ArrayList();
         
            foreach (SModel ins in modelList)
            {
                string insName = ins.GetName();

                Vector3 insCenter = ins.GetTotalBoundingBox().Center();

                CLIAniPoint localPos = new CLIAniPoint();
                CLIAniQuat localRot = new CLIAniQuat();
                CLIAniPoint worldPos = new CLIAniPoint();

                // Converts the instance's placement path into the form the animation API uses as a
                // key.
                string modelPath = sviewControl.AnimationAPI.ConvertPlcPathToSAPlcPath(ins.GetPath(),
                    16,
                   CLITargetObjectType.INSTANCE);
                Matrix3x4 mat = ins.GetPlcMatrix();
                // Instances without a placement matrix are left out of all five lists and out of
                // the undo record.
                if (mat != null)
                {
                    Vector3 trans = mat.Translation();
                    Quaternion rot = mat.Rotation();
                    Vector3 scale = mat.Scale();

                    // Translation is divided by the X scale on every axis, so with scale 2 a
                    // translation of (10, 4, 0) is stored as (5, 2, 0).
                    localPos.X = trans.m_x / scale.m_x;
                    localPos.Y = trans.m_y / scale.m_x;
                    localPos.Z = trans.m_z / scale.m_x;

                    localRot.X = rot.m_x;
                    localRot.Y = rot.m_y;
                    localRot.Z = rot.m_z;
                    localRot.W = rot.m_w;

                    worldPos.X = insCenter.m_x;
                    worldPos.Y = insCenter.m_y;
                    worldPos.Z = insCenter.m_z;

                    modelPathList.Add(modelPath);
                    insNameList.Add(insName);
                    worldCenterList.Add(worldPos);
                    matPosList.Add(localPos);
                    matRotList.Add(localRot);

                    if (Undo)
                    {
                        sviewControl.GetUnDoRecorder().EditInstance(ins);
                    }
                    
                }

            }
            //第一帧
            sviewControl.AnimationAPI.AddInsPosRotKeyFrame(modelPathList, insNameList, matPosList, matRotList, worldCenterList, newBehaviorAction);
       
            //从第二帧开始
            Vector3 transVector = new Vector3();
            Quaternion rotQuat = new Quaternion();
            // Step i runs from 1 to modelNum and produces one key frame each, following the first
            // frame already taken from the original poses.
            for (int i = 1; i <= modelNum; i++)
            {
                // Only the pose lists are cleared; paths, names and centres keep their first-frame
                // values.
                matPosList.Clear();
                matRotList.Clear();
                // Distance grows linearly up to Offset: with Offset 100 and 4 steps, steps 1 to 4
                // give 25, 50, 75 and 100.
                double distance = (Offset / modelNum) * i;
                // The angle grows linearly up to Round*240: with Round 1 and 4 steps it is 60,
                // 120, 180 and 240; a negative Round gives negative angles.
                double rotAngle = ((float)Round / modelNum) * i * 120f * 2;

                SModel baseModel = sviewControl.GetTopModel();

                foreach (SModel ins in modelList)
                {
                    //增加对透明度的设置
                    if (Fadeout)
                    {
                        //copy材料，避免影响到原始材料
                        SMaterial material = sviewControl.ResourceManager.GetMaterial(ins);
                        if (material != null)
                        {
                            // When IsMaterialUsed reports the material in use under the top model,
                            // the instance is given its own copy before fading; this check runs on
                            // every step.
                            if (sviewControl.ResourceManager.IsMaterialUsed(baseModel, material, ins))
                            {
                                SMaterial tmpMaterial = sviewControl.ResourceManager.CopyMaterial(material);
                                ins.SetMaterial(tmpMaterial);
                            }
                        }
                    }
                    
                    Vector3 modelCenter = ins.GetWorldBoudingBox().Center();

                    // Only the translation and rotation of the world transform are copied, so
                    // scale does not enter the motion maths.
                    Matrix3x4 insMatrix = new Matrix3x4(Matrix3x4.IDENTITY);
                    Matrix3x4 worldMatrix = ins.GetWorldTransform();
                    insMatrix.SetTranslation(worldMatrix.Translation());
                    insMatrix.SetRotation(worldMatrix.RotationMatrix());

                    //沿自转轴Y轴旋转
                    Vector3 raxis = new Vector3();
                    Vector3 axisVector = new Vector3();
                    // Axis values 0, 1 and 2 pick the unit X, Y or Z vector; any other value
                    // leaves axisVector as constructed.
                    switch (Axis)
                    {
                        case 0:
                            axisVector.m_x = 1;
                            axisVector.m_y = 0;
                            axisVector.m_z = 0;
                            break;
                        case 1:
                            axisVector.m_x = 0;
                            axisVector.m_y = 1;
                            axisVector.m_z = 0;
                            break;
                        case 2:
                            axisVector.m_x = 0;
                            axisVector.m_y = 0;
                            axisVector.m_z = 1;
                            break;
                    }
                    // RefObject 2 turns the unit axis by the instance's world rotation, 1 uses it
                    // unchanged, and any other value leaves raxis as constructed.
                    if (RefObject == 2)//世界坐标系
                    {
                        raxis = insMatrix.ToMatrix3().Multiply(axisVector);
                    }
                    else if (RefObject == 1)//实例对象自身的坐标系
                    {
                        raxis.m_x = axisVector.m_x;
                        raxis.m_y = axisVector.m_y;
                        raxis.m_z = axisVector.m_z;
                    }
                    rotQuat = new Quaternion((float)rotAngle, raxis);
                    // Turns the pose about the world bounding-box centre by this step's total
                    // angle.
                    insMatrix = Rotation(insMatrix, rotQuat, modelCenter);
                    
                    //沿自转轴Y轴平移
                    transVector = new Vector3(raxis);
                    // Scaling the axis by the distance gives the world offset; for a unit Y axis
                    // and a distance of 50 it is (0, 50, 0).
                    transVector = transVector.Multiply((float)distance);
                    insMatrix = Translate(insMatrix, transVector);

                    //计算目标矩阵相对初始矩阵的偏移，将此偏移应用到实例的本地矩阵
                    Matrix3x4 modelMatrix = ins.GetPlcMatrix();
                    Matrix3x4 modelMatrix1 = new Matrix3x4(Matrix3x4.IDENTITY);
                    modelMatrix1.SetTranslation(modelMatrix.Translation());
                    modelMatrix1.SetRotation(modelMatrix.RotationMatrix());
                    
                    Matrix3x4 parentMatrix = new Matrix3x4(Matrix3x4.IDENTITY);
                    parentMatrix.SetTranslation(worldMatrix.Translation());
                    parentMatrix.SetRotation(worldMatrix.RotationMatrix());
                    // The world transform is the enclosing frame times the placement, so
                    // parentMatrix times the inverse placement gives that frame; its inverse
                    // applied to the moved world pose yields the new placement.
                    insMatrix = parentMatrix.Multiply(modelMatrix.Inverse()).Inverse().Multiply(insMatrix);
                    modelMatrix1.SetTranslation(insMatrix.Translation());
                    modelMatrix1.SetRotation(insMatrix.RotationMatrix());

                    //生成插值数据，准备开始播放动画
                    CLIAniPoint localPos1 = new CLIAniPoint();
                    CLIAniQuat localRot1 = new CLIAniQuat();

                    Vector3 trans1 = modelMatrix1.Translation();
                    Quaternion rot1 = modelMatrix1.Rotation();
                    Vector3 scale1 = modelMatrix1.Scale();

                    localPos1.X = trans1.m_x / scale1.m_x;
                    localPos1.Y = trans1.m_y / scale1.m_x;
                    localPos1.Z = trans1.m_z / scale1.m_x;

                    localRot1.X = rot1.m_x;
                    localRot1.Y = rot1.m_y;
                    localRot1.Z = rot1.m_z;
                    localRot1.W = rot1.m_w;
                    
                    matPosList.Add(localPos1);
                    matRotList.Add(localRot1);
                }
                //循环实例列表，取出矩阵更新到实例
                sviewControl.AnimationAPI.AddInsPosRotKeyFrame(modelPathList, insNameList, matPosList, matRotList, worldCenterList, newBehaviorAction);
            }

            // The fade key is added after all motion keys and hides every recorded instance at the
            // end.
            if (Fadeout)
            {
                //隐藏动画
                sviewControl.AnimationAPI.AddVisibleFadeKeyFrame(modelPathList, insNameList, false, newBehaviorAction);
            }

            modelPathList.Clear();
            insNameList.Clear();
            worldCenterList.Clear();
            matPosList.Clear();
            matRotList.Clear();


            // Restores the auto-key, recording and recording-UI settings saved at the start.
            sviewControl.AnimationAPI.SetAutoKey(autoKey);
            sviewControl.AnimationAPI.SetRecStatus(orgRecStatus);
            sviewControl.AnimationAPI.SetShowRecUI(showRecUI);
            return true;
        }

        /// <summary>
        /// Returns insMatrix turned by rot about the world point rotCenter. The axis and centre are
        /// moved into the matrix's own frame, and the result is insMatrix × T(c) × R × T(c)⁻¹.
        /// </summary>
        Matrix3x4 Rotation(Matrix3x4 insMatrix, Quaternion rot, Vector3 rotCenter)
        {
            //先将目标对象和旋转轴转换到旋转对象的局部空间上，做旋转运算后再转换回世界空间
            //转换矩阵
            Matrix3x4 parentMatrixInv = insMatrix.Inverse(); //父矩阵逆
            Matrix3x4 matrix_trans = new Matrix3x4();
            Matrix3x4 matrix_rot = new Matrix3x4();

            //求出旋转轴相对于父实例对象的方向轴(如果此步不执行，则默认为世界空间)
            Vector3 axis = new Vector3();
            // The native float receives the angle from GetValue, is read back and is then freed,
            // so each call allocates and releases one native value.
            SWIGTYPE_p_float pAngle = M3D.new_floatp();
            M3D.floatp_assign(pAngle, 1.0f);
            rot.GetValue(axis, pAngle);
            float fAngle = M3D.floatp_value(pAngle);
            M3D.delete_floatp(pAngle);
            // Only the 3×3 part of the inverse is applied, because a direction must not pick up
            // translation.
            axis = parentMatrixInv.ToMatrix3().Multiply(axis);
            Quaternion q_rot = new Quaternion(fAngle, axis);

            //求出旋转对象的坐标原点在父实例对象空间的坐标
            matrix_rot.SetRotation(q_rot.RotationMatrix());
            // w = 1 makes the centre a point, so the inverse translation applies to it.
            Vector4 homogeneousCenter = new Vector4(rotCenter.m_x, rotCenter.m_y, rotCenter.m_z, 1.0f);
            rotCenter = parentMatrixInv.Multiply(homogeneousCenter);

            //构造平移矩阵，将旋转对象对齐到父对象的空间原点
            matrix_trans.SetTranslation(rotCenter);

            // Right-multiplying moves to the local centre, rotates, then moves back, so the centre
            // itself stays fixed.
            insMatrix = insMatrix.Multiply(matrix_trans);
            insMatrix = insMatrix.Multiply(matrix_rot);
            insMatrix = insMatrix.Multiply(matrix_trans.Inverse());
            return insMatrix;
        }
        /// <summary>
        /// Adds trans to the matrix's translation only and leaves its rotation untouched.
        /// </summary>
        Matrix3x4 Translate(Matrix3x4 insMatrix, Vector3 trans)
        {
            //世界空间中的平移量
            Vector3 translation = insMatrix.Translation();
            translation.m_x += trans.m_x;
            translation.m_y += trans.m_y;
            translation.m_z += trans.m_z;
            insMatrix.SetTranslation(translation);
            return insMatrix;
        }
    }
}
