// A stand-in for the SView host: the viewer control that JsonScript drives, with the managers reached from it.
// Every call is journalled; what the code reads back is kept. No rendering: the "screen" is ActualWidth x ActualHeight
// pixels over the world's XY plane, one pixel a unit, centred on the origin.
using System;
using System.Collections.Generic;
using System.Linq;
using M3DCLI;
using M3DSharp;

namespace MIROVIA.SView.Base
{
    public enum SViewReturnType { SView_RT_SUCCESS = 0, SView_RT_ERROR_AC_EXECUTE_ACTION = 3001 }

    public enum ECmdState { CmdEnd = 0, CmdCancel = 1 }

    public class SViewControl
    {
        /// <summary>The control created last: the one that the static OcxHelper acts on, as the designer's does on the open viewer.</summary>
        public static SViewControl Current { get; private set; }

        public readonly List<string> Journal = new List<string>();
        public readonly Dictionary<string, object> Settings = new Dictionary<string, object>();
        public readonly Dictionary<ulong, SAnnotation> Notes = new Dictionary<ulong, SAnnotation>();
        public readonly Dictionary<int, object[]> ClipPlanes = new Dictionary<int, object[]>();
        public readonly Dictionary<int, object> Hotspots = new Dictionary<int, object>();
        public readonly Dictionary<int, string> ModelViews = new Dictionary<int, string>();
        public readonly List<object> Geometries = new List<object>();
        public readonly List<string> Selection = new List<string>();
        private SModel topModel;
        private int nextId = 1;

        public double ActualWidth = 800, ActualHeight = 600;
        public int PickGeoType;
        public readonly SAnimationAPI AnimationAPI;
        public readonly SAnnotationManager AnnotationManager;
        public readonly SDraggerManager DraggerManager = new SDraggerManager();
        public readonly SModelManager ModelManager = new SModelManager();
        public readonly SResourceManager ResourceManager = new SResourceManager();
        public readonly SScreenUILayerManager ScreenUILayerManager = new SScreenUILayerManager();
        private readonly SAnimationManager animationManager;
        private readonly SMeasureManager measureManager = new SMeasureManager();
        private readonly SWalkThroughManager walkThroughManager;
        private readonly SUnDoRecorder unDoRecorder;

        public SViewControl()
        {
            Current = this;
            animationManager = new SAnimationManager(Log);
            AnimationAPI = new SAnimationAPI(Log, animationManager.GetCLIAnimationCallBack());
            AnnotationManager = new SAnnotationManager(Notes);
            walkThroughManager = new SWalkThroughManager(Log);
            unDoRecorder = new SUnDoRecorder(Log);
        }

        public void Log(string line)
        {
            lock (Journal)
            {
                Journal.Add(line);
            }
        }

        public int NextId() { return nextId++; }

        /// <summary>What opening a document gives: the top model, at path M3D|MAIN|PATH|0.</summary>
        public SModel SetTopModel(string name)
        {
            topModel = new SModel(name, "M3D|MAIN|PATH|0", new Color(0.8f, 0.8f, 0.8f, 1.0f), new SMaterial("Default"));
            return topModel;
        }

        public SModel GetTopModel() { return topModel; }

        public SModel GetModelByPath(string path)
        {
            return AllModels().FirstOrDefault(m => m.GetPath() == path);
        }

        public IEnumerable<SModel> AllModels()
        {
            Stack<SModel> stack = new Stack<SModel>();
            if (topModel != null) stack.Push(topModel);
            while (stack.Count > 0)
            {
                SModel model = stack.Pop();
                yield return model;
                for (int i = model.GetChildren().Count - 1; i >= 0; i--) stack.Push(model.GetChildren()[i]);
            }
        }

        public SAnimationManager GetAnimationManager() { return animationManager; }
        public SMeasureManager GetMeasureManager() { return measureManager; }
        public SWalkThroughManager GetWalkThroughManager() { return walkThroughManager; }
        public SUnDoRecorder GetUnDoRecorder() { return unDoRecorder; }

        public void Set(string name, object value)
        {
            Settings[name] = value;
            Log(name + "(" + value + ")");
        }

        public void SetBackgroundColor(Color start, Color end) { Set("SetBackgroundColor", start + ", " + end); }
        public void SetCameraFov(float fov) { Set("SetCameraFov", fov); }
        public void SetCameraProjectionType(int type) { Set("SetCameraProjectionType", type); }
        public void SetWalkThrough(int state) { Set("SetWalkThrough", state); }

        /// <summary>Turns the view to one of the six standard directions (0 to 5); any other answers false.</summary>
        public bool SetDefaultModelDirection(int direction)
        {
            Log("SetDefaultModelDirection(" + direction + ")");
            if (direction < 0 || direction > 5) return false;
            Settings["SetDefaultModelDirection"] = direction;
            return true;
        }

        public void FocusModel(SModel model) { Set("FocusModel", model.GetPath()); }

        public void SetMultiClipPlane(int dirX, int dirY, int dirZ, int posX, int posY, int posZ, bool showCutPlane, bool showClipPlane, bool reverse)
        {
            int id = NextId();
            ClipPlanes[id] = new object[] { "multi", dirX, dirY, dirZ, posX, posY, posZ, showCutPlane, showClipPlane, reverse };
            Log("SetMultiClipPlane(" + string.Join(", ", ClipPlanes[id].Skip(1)) + ") -> " + id);
        }

        public void ClearClipPlane()
        {
            ClipPlanes.Clear();
            Log("ClearClipPlane()");
        }

        /// <summary>The world point under a screen point, or null when the point is outside the viewer.</summary>
        public Vector3 ScreenToWorldPoint(float x, float y)
        {
            Vector3 result = ToWorld(x, y);
            Log("ScreenToWorldPoint(" + x + ", " + y + ") -> " + (result == null ? "none" : result.ToString()));
            return result;
        }

        public string PickShape(float x, float y, int type)
        {
            string path = Pick(x, y);
            Log("PickShape(" + x + ", " + y + ", " + type + ") -> " + path);
            return path;
        }

        public void SelectShape(float x, float y, int type, int pickGeoType)
        {
            string path = Pick(x, y);
            Selection.Clear();
            if (path != "") Selection.Add(path);
            Log("SelectShape(" + x + ", " + y + ", " + type + ", " + pickGeoType + ") -> " + path);
        }

        private Vector3 ToWorld(float x, float y)
        {
            return x < 0 || y < 0 || x > ActualWidth || y > ActualHeight ? null : new Vector3(x - (float)ActualWidth / 2, (float)ActualHeight / 2 - y, 0);
        }

        /// <summary>The path of the deepest model whose world box covers the screen point in X and Y, or "".</summary>
        private string Pick(float x, float y)
        {
            Vector3 p = ToWorld(x, y);
            SModel hit = p == null ? null : AllModels().LastOrDefault(m =>
            {
                BoundingBox b = m.GetWorldBoudingBox();
                return p.m_x >= b.Min.m_x && p.m_x <= b.Max.m_x && p.m_y >= b.Min.m_y && p.m_y <= b.Max.m_y;
            });
            return hit == null ? "" : hit.GetPath();
        }
    }

    public class SAnnotationManager
    {
        private readonly Dictionary<ulong, SAnnotation> notes;
        public SAnnotationManager(Dictionary<ulong, SAnnotation> notes) { this.notes = notes; }
        public SAnnotation GetAnnotation(ulong id) { SAnnotation note; return notes.TryGetValue(id, out note) ? note : null; }
    }

    public class SMeasureManager
    {
        public readonly Dictionary<ulong, SMeasure> Measures = new Dictionary<ulong, SMeasure>();
        public SMeasure AddMeasure(ulong id, string name) { return Measures[id] = new SMeasure(id, name); }
        public SMeasure GetMeasureById(ulong id) { SMeasure measure; return Measures.TryGetValue(id, out measure) ? measure : null; }
    }

    public class SDraggerManager
    {
        /// <summary>The point a dragger turns a model about: the centre of its world box.</summary>
        public Vector3 GetBindCenter(SModel model) { return model.GetWorldBoudingBox().Center(); }
    }

    public class SModelManager
    {
        public SImage CreateImage() { return new SImage(); }
    }

    public class SScreenUILayerManager
    {
        public readonly List<SImage> Huds = new List<SImage>();
        public void AddHud(SImage image) { Huds.Add(image); }
    }

    public class SResourceManager
    {
        public SMaterial GetMaterial(SModel model) { return model.GetMaterial(); }
        public SMaterial CopyMaterial(SMaterial material) { return new SMaterial(material.Name + " copy"); }

        /// <summary>Whether a model under root, other than except, uses the material.</summary>
        public bool IsMaterialUsed(SModel root, SMaterial material, SModel except)
        {
            if (root != except && root.GetMaterial() == material) return true;
            return root.GetChildren().Any(child => IsMaterialUsed(child, material, except));
        }
    }

    public class SWalkThroughManager
    {
        private readonly Action<string> log;
        public float WalkThroughSpeed = 1, BirdEyeSpeed = 1;
        public bool FixedPointRotate = true, BirdEye = true;
        public SWalkThroughManager(Action<string> log) { this.log = log; }
        public void SetWalkThroughSpeed(float speed) { WalkThroughSpeed = speed; log("SetWalkThroughSpeed(" + speed + ")"); }
        public void SetBrideyeSpeed(float speed) { BirdEyeSpeed = speed; log("SetBrideyeSpeed(" + speed + ")"); }
        public void CloseFixedPointRotate() { FixedPointRotate = false; log("CloseFixedPointRotate()"); }
        public void CloseBirdeye() { BirdEye = false; log("CloseBirdeye()"); }
    }

    public class SUnDoRecorder
    {
        private readonly Action<string> log;
        public readonly List<string> Records = new List<string>();
        public SUnDoRecorder(Action<string> log) { this.log = log; }
        public void BeginRecord(string name) { Records.Add(name); log("BeginRecord(" + name + ")"); }
        public void EditInstance(SModel model) { log("EditInstance(" + model.GetPath() + ")"); }
        public void EndRecord(bool keep) { log("EndRecord(" + keep + ")"); }
    }
}
