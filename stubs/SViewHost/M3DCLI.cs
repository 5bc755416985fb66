// A stand-in for the SView host: the M3DCLI scene objects that JsonScript reads and changes (models, notes, measures, images, materials).
using System.Collections.Generic;
using M3DSharp;

namespace M3DCLI
{
    /// <summary>What models, notes and measures share: an id, a name and a path in the scene.</summary>
    public class SShape
    {
        protected ulong id;
        protected string name;
        protected string path;

        public ulong GetID() { return id; }
        public string GetName() { return name; }
        public void SetName(string value) { name = value; }
        public string GetPath() { return path; }
        public bool Visible = true;
    }

    public class SAnnotation : SShape
    {
        public string Text;
        public Color FrameColor, FillColor;
        public SAnnotation(ulong id, string text) { this.id = id; name = "NOTE" + id; path = "M3D|MAIN|NOTE|" + id; Text = text; }
    }

    public class SMeasure : SShape
    {
        public SMeasure(ulong id, string name) { this.id = id; this.name = name; path = "M3D|MAIN|MEASURE|" + id; }
    }

    public class SMaterial
    {
        public string Name;
        public SMaterial(string name) { Name = name; }
    }

    public class SImage
    {
        public string Name, ImagePath;
        public Vector3 Center;
        public Vector2 Size;
        public bool AllowScale, AllowRotate, InTopShow, FixShowInScreen;
        public void SetName(string value) { Name = value; }
        public void SetImagePath(string value) { ImagePath = value; }
        public void SetImageSize(Vector3 center, Vector2 size) { Center = center; Size = size; }
        public void SetAllowScall(bool value) { AllowScale = value; }
        public void SetAllowRotate(bool value) { AllowRotate = value; }
        public void SetInTopShow(bool value) { InTopShow = value; }
        public void SetFixShowInScreen(bool value) { FixShowInScreen = value; }
    }

    public class BoundingBox
    {
        public Vector3 Min, Max;
        public BoundingBox(Vector3 min, Vector3 max) { Min = min; Max = max; }
        public Vector3 Center() { return new Vector3((Min.m_x + Max.m_x) / 2, (Min.m_y + Max.m_y) / 2, (Min.m_z + Max.m_z) / 2); }

        /// <summary>The box that holds this one's corners once moved by the matrix.</summary>
        public BoundingBox Transform(Matrix3x4 m)
        {
            BoundingBox result = null;
            for (int i = 0; i < 8; i++)
            {
                Vector3 p = m.Multiply(new Vector4((i & 1) == 0 ? Min.m_x : Max.m_x, (i & 2) == 0 ? Min.m_y : Max.m_y, (i & 4) == 0 ? Min.m_z : Max.m_z, 1));
                result = result == null ? new BoundingBox(new Vector3(p), new Vector3(p)) : result.Merge(new BoundingBox(p, p));
            }
            return result;
        }

        public BoundingBox Merge(BoundingBox b)
        {
            return new BoundingBox(
                new Vector3(System.Math.Min(Min.m_x, b.Min.m_x), System.Math.Min(Min.m_y, b.Min.m_y), System.Math.Min(Min.m_z, b.Min.m_z)),
                new Vector3(System.Math.Max(Max.m_x, b.Max.m_x), System.Math.Max(Max.m_y, b.Max.m_y), System.Math.Max(Max.m_z, b.Max.m_z)));
        }
    }

    /// <summary>A node of the model tree: placement relative to the parent, colour, alpha, visibility, material and box.</summary>
    public class SModel : SShape
    {
        private SModel parent;
        private readonly List<SModel> children = new List<SModel>();
        private Matrix3x4 plcMatrix = new Matrix3x4();
        private Color color, originalColor;
        private SMaterial material;
        private BoundingBox box = new BoundingBox(new Vector3(-1, -1, -1), new Vector3(1, 1, 1));
        public float Alpha = 1.0f;

        public SModel(string name, string path, Color color, SMaterial material)
        {
            this.name = name;
            this.path = path;
            this.color = color;
            originalColor = new Color(color.m_r, color.m_g, color.m_b, color.m_a);
            this.material = material;
        }

        /// <summary>Adds a part under this model; its path is this model's path + "|" + its index.</summary>
        public SModel AddChild(string childName, Matrix3x4 placement)
        {
            SModel child = new SModel(childName, path + "|" + children.Count, new Color(0.8f, 0.8f, 0.8f, 1.0f), material);
            child.parent = this;
            child.plcMatrix = new Matrix3x4(placement);
            children.Add(child);
            return child;
        }

        public List<SModel> GetChildren() { return children; }
        public SModel GetParent() { return parent; }
        public Matrix3x4 GetPlcMatrix() { return new Matrix3x4(plcMatrix); }
        public void SetPlcMatrix(Matrix3x4 m) { plcMatrix = new Matrix3x4(m); }
        public Matrix3x4 GetWorldTransform() { return parent == null ? GetPlcMatrix() : parent.GetWorldTransform().Multiply(plcMatrix); }

        public void SetWorldPosition(Vector3 position)
        {
            Log("SetWorldPosition", position);
            Matrix3x4 world = GetWorldTransform();
            world.SetTranslation(position);
            plcMatrix = parent == null ? world : parent.GetWorldTransform().Inverse().Multiply(world);
        }

        public void SetBoundingBox(Vector3 min, Vector3 max) { box = new BoundingBox(min, max); }

        /// <summary>The box of this model and its parts, in this model's own frame.</summary>
        public BoundingBox GetTotalBoundingBox()
        {
            BoundingBox total = box;
            foreach (SModel child in children)
            {
                total = total.Merge(child.GetTotalBoundingBox().Transform(child.plcMatrix));
            }
            return total;
        }

        public BoundingBox GetWorldBoudingBox() { return GetTotalBoundingBox().Transform(GetWorldTransform()); }

        public Color GetColor() { return color; }
        public void SetColor(Color value) { color = value; Log("SetColor", value); }
        public void RestoreColor() { color = new Color(originalColor.m_r, originalColor.m_g, originalColor.m_b, originalColor.m_a); }
        public void RestoreAlpha() { Alpha = 1.0f; Log("RestoreAlpha", ""); }
        public SMaterial GetMaterial() { return material; }
        public void SetMaterial(SMaterial value) { material = value; Log("SetMaterial", value.Name); }

        private void Log(string call, object value)
        {
            MIROVIA.SView.Base.SViewControl.Current.Log("SModel." + call + "(" + path + (value.ToString() == "" ? "" : ", " + value) + ")");
        }
    }
}
