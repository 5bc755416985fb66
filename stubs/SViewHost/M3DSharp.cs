// A stand-in for the SView host: the M3DSharp math types that JsonScript calls, handed on to System.Numerics.
// Matrices follow the column-vector convention (A.Multiply(B) applies B first); quaternion angles are in degrees.
using N = System.Numerics;

namespace M3DSharp
{
    /// <summary>
    /// Imitates the host's vector, colour, matrix and quaternion types by copying their public
    /// fields into System.Numerics values, computing there and copying the results into new
    /// objects. Matrix3 and Matrix3x4 both wrap a 4x4 matrix, Matrix3 with its translation zeroed,
    /// and rotation and scale are read back through Matrix4x4.Decompose. SWIGTYPE_p_float boxes one
    /// managed float.
    /// </summary>
    public class Vector2
    {
        public float m_x, m_y;
        public Vector2() { }
        public Vector2(float x, float y) { m_x = x; m_y = y; }
        public override string ToString() { return "(" + m_x + ", " + m_y + ")"; }
    }

    public class Vector3
    {
        public float m_x, m_y, m_z;
        public Vector3() { }
        public Vector3(float x, float y, float z) { m_x = x; m_y = y; m_z = z; }
        public Vector3(Vector3 v) : this(v.m_x, v.m_y, v.m_z) { }
        internal Vector3(N.Vector3 v) : this(v.X, v.Y, v.Z) { }
        internal N.Vector3 Num { get { return new N.Vector3(m_x, m_y, m_z); } }
        public Vector3 Multiply(float f) { return new Vector3(Num * f); }
        public override string ToString() { return "(" + m_x + ", " + m_y + ", " + m_z + ")"; }
    }

    public class Vector4
    {
        public float m_x, m_y, m_z, m_w;
        public Vector4(float x, float y, float z, float w) { m_x = x; m_y = y; m_z = z; m_w = w; }
    }

    public class Color
    {
        public float m_r, m_g, m_b, m_a = 1.0f;
        public Color() { }
        public Color(float r, float g, float b, float a) { m_r = r; m_g = g; m_b = b; m_a = a; }
        public override string ToString() { return "(" + m_r + ", " + m_g + ", " + m_b + ", " + m_a + ")"; }
    }

    /// <summary>A 3x3 rotation (and scale) matrix, kept as the upper part of a 4x4 one.</summary>
    public class Matrix3
    {
        internal N.Matrix4x4 M;
        internal Matrix3(N.Matrix4x4 m) { M = m; M.Translation = N.Vector3.Zero; }
        public Vector3 Multiply(Vector3 v) { return new Vector3(N.Vector3.TransformNormal(v.Num, M)); }
    }

    public class Matrix3x4
    {
        public static readonly Matrix3x4 IDENTITY = new Matrix3x4();
        internal N.Matrix4x4 M = N.Matrix4x4.Identity;

        public Matrix3x4() { }
        public Matrix3x4(Matrix3x4 m) { M = m.M; }
        public Matrix3x4(Matrix3 rotation) { M = rotation.M; }
        internal Matrix3x4(N.Matrix4x4 m) { M = m; }

        public static Matrix3x4 FromTranslation(float x, float y, float z) { return new Matrix3x4(N.Matrix4x4.CreateTranslation(x, y, z)); }

        public Vector3 Translation() { return new Vector3(M.Translation); }
        public void SetTranslation(Vector3 v) { M.Translation = v.Num; }
        public void SetRotation(Matrix3 r) { N.Vector3 t = M.Translation; M = r.M; M.Translation = t; }
        public Matrix3 ToMatrix3() { return new Matrix3(M); }
        public Matrix3 RotationMatrix() { return new Matrix3(N.Matrix4x4.CreateFromQuaternion(Decompose().Item2)); }
        public Quaternion Rotation() { return new Quaternion(Decompose().Item2); }
        public Vector3 Scale() { return new Vector3(Decompose().Item1); }
        public Matrix3x4 Inverse() { N.Matrix4x4 inv; N.Matrix4x4.Invert(M, out inv); return new Matrix3x4(inv); }
        public Matrix3x4 Multiply(Matrix3x4 m) { return new Matrix3x4(m.M * M); }
        public Vector3 Multiply(Vector4 v) { return new Vector3(N.Vector3.Transform(new N.Vector3(v.m_x, v.m_y, v.m_z), M)); }

        private System.Tuple<N.Vector3, N.Quaternion> Decompose()
        {
            N.Vector3 scale, translation;
            N.Quaternion rotation;
            N.Matrix4x4.Decompose(M, out scale, out rotation, out translation);
            return System.Tuple.Create(scale, rotation);
        }
    }

    public class Quaternion
    {
        public float m_x, m_y, m_z, m_w = 1.0f;
        public Quaternion() { }
        public Quaternion(float angle, Vector3 axis)
            : this(N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis.Num), angle * (float)System.Math.PI / 180.0f)) { }
        public Quaternion(Matrix3 m) : this(N.Quaternion.CreateFromRotationMatrix(m.M)) { }
        internal Quaternion(N.Quaternion q) { m_x = q.X; m_y = q.Y; m_z = q.Z; m_w = q.W; }
        internal N.Quaternion Num { get { return new N.Quaternion(m_x, m_y, m_z, m_w); } }

        public Matrix3 RotationMatrix() { return new Matrix3(N.Matrix4x4.CreateFromQuaternion(Num)); }

        /// <summary>Writes the rotation axis into axis and the angle, in degrees, into angle.</summary>
        public void GetValue(Vector3 axis, SWIGTYPE_p_float angle)
        {
            N.Quaternion q = N.Quaternion.Normalize(Num);
            float s = (float)System.Math.Sqrt(System.Math.Max(0.0, 1.0 - q.W * q.W));
            N.Vector3 a = s < 1e-6f ? N.Vector3.UnitX : new N.Vector3(q.X, q.Y, q.Z) / s;
            axis.m_x = a.X; axis.m_y = a.Y; axis.m_z = a.Z;
            angle.Value = (float)(2.0 * System.Math.Acos(System.Math.Min(1.0, System.Math.Max(-1.0, q.W))) * 180.0 / System.Math.PI);
        }
    }

    public class SWIGTYPE_p_float
    {
        internal float Value;
    }

    public static class M3D
    {
        public static SWIGTYPE_p_float new_floatp() { return new SWIGTYPE_p_float(); }
        public static void floatp_assign(SWIGTYPE_p_float p, float value) { p.Value = value; }
        public static float floatp_value(SWIGTYPE_p_float p) { return p.Value; }
        /// <summary>
        /// Frees nothing in this stub, unlike SWIG's generated delete_floatp, which releases the
        /// float that new_floatp allocated; here the box is simply left to the garbage collector.
        /// </summary>
        public static void delete_floatp(SWIGTYPE_p_float p) { }
    }
}
