// A stand-in for the SView host: the designer's static OcxHelper and the SAction* data it takes. It acts on the
// SViewControl created last; paths are the rest after "M3D|MAIN|", several joined by ';'.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using M3DCLI;
using M3DSharp;
using MIROVIA.SView.Base;

namespace MIROVIA.SViewDesigner.Frame
{
    public class SActionAnnotation
    {
        public int Type;
        public string Text = "";
        public bool LeaderLine, Envelope, Stub, Fixed;
        public Color FrameColor = new Color(), FillColor = new Color(1, 1, 1, 1);
        public Vector3 AnnotationPos = new Vector3(), CenterPos = new Vector3();
        public Vector2 BroadPos = new Vector2();
    }

    public class SActionHotspot
    {
        public string Name = "", Description = "", VoiceFileName = "";
        public bool Visible = true;
        public int ModelViewID = -1, AnimationProcessID = -1, AnimationStepID = -1, CameraProjectType;
        public Vector3 Position;
        public readonly List<float> Camera = new List<float>();
        public void AddCameraElement(float value) { Camera.Add(value); }
    }

    public class SActionGeometryData
    {
        public string Name = "";
        public int Style, Size = 1;
        public Color Color = new Color();
    }

    public class SActionPoint : SActionGeometryData
    {
        public Vector3 Position;
    }

    public class SActionLine : SActionGeometryData
    {
        public Vector3 StartPos, EndPos;
    }

    public class SActionPolyline : SActionGeometryData
    {
        public ArrayList Points;
    }

    public class SActionCurve : SActionGeometryData
    {
        public ArrayList Points;
    }

    public static class OcxHelper
    {
        private static SViewControl View { get { return SViewControl.Current; } }

        private static bool Log(bool result, string call)
        {
            View.Log("OcxHelper." + call + " -> " + result);
            return result;
        }

        private static void Set(string name, object value) { View.Set("OcxHelper." + name, value); }

        private static bool SetOk(string name, object value)
        {
            Set(name, value);
            return true;
        }

        private static List<SModel> Models(string paths)
        {
            return (paths ?? "").Split(';').Where(p => p != "").Select(p => View.GetModelByPath("M3D|MAIN|" + p)).Where(m => m != null).ToList();
        }

        private static bool Remove<T>(Dictionary<int, T> map, string id)
        {
            int key;
            return int.TryParse(id, out key) && map.Remove(key);
        }

        public static void SetModelAlpha(string path, float alpha)
        {
            Models(path).ForEach(m => m.Alpha = alpha);
            View.Log("OcxHelper.SetModelAlpha(M3D|MAIN|" + path + ", " + alpha + ")");
        }

        public static void SetModelVisible(string path, bool visible)
        {
            Models(path).ForEach(m => m.Visible = visible);
            View.Log("OcxHelper.SetModelVisible(M3D|MAIN|" + path + ", " + visible + ")");
        }

        public static void RenamePart(string path, string name)
        {
            Models(path).ForEach(m => m.SetName(name));
            View.Log("OcxHelper.RenamePart(M3D|MAIN|" + path + ", " + name + ")");
        }

        public static bool RestoreModelColor(string path)
        {
            List<SModel> models = Models(path);
            models.ForEach(m => m.RestoreColor());
            return Log(models.Count > 0, "RestoreModelColor(M3D|MAIN|" + path + ")");
        }

        public static bool RandomColor()
        {
            Random random = new Random();
            foreach (SModel model in View.AllModels())
            {
                model.SetColor(new Color((float)random.NextDouble(), (float)random.NextDouble(), (float)random.NextDouble(), 1));
            }
            return Log(View.GetTopModel() != null, "RandomColor()");
        }

        public static bool MergePart(string path, string name, bool mergeBody, bool mergeFace, bool eliminateBorderLine)
        {
            return Log(Models(path).Count > 0, "MergePart(M3D|MAIN|" + path + ", " + name + ", " + mergeBody + ", " + mergeFace + ", " + eliminateBorderLine + ")");
        }

        public static bool DecomposePart(string path)
        {
            return Log(Models(path).Count > 0, "DecomposePart(M3D|MAIN|" + path + ")");
        }

        public static void ModelViewCreateView(string ifSave, string name, bool undo)
        {
            int id = View.NextId();
            View.ModelViews[id] = name;
            View.Log("OcxHelper.ModelViewCreateView(" + ifSave + ", " + name + ", " + undo + ") -> " + id);
        }

        public static void ModelViewDeleteView(string id, bool undo)
        {
            Log(Remove(View.ModelViews, id), "ModelViewDeleteView(" + id + ", " + undo + ")");
        }

        public static void SetModelViewByID(int id) { Log(View.ModelViews.ContainsKey(id), "SetModelViewByID(" + id + ")"); }
        public static void RestoreView() { View.Log("OcxHelper.RestoreView()"); }
        public static void RefreshView() { View.Log("OcxHelper.RefreshView()"); }

        public static bool CreateClipPlane(string name, Vector3 direction, Vector3 position, bool showClipPlane, bool showCutPlane)
        {
            int id = View.NextId();
            View.ClipPlanes[id] = new object[] { name, direction, position, showClipPlane, showCutPlane };
            return Log(true, "CreateClipPlane(" + name + ", " + direction + ", " + position + ", " + showClipPlane + ", " + showCutPlane + ") id " + id);
        }

        public static bool DeleteClipPlane(ArrayList ids)
        {
            bool all = true;
            foreach (object id in ids)
            {
                all &= Remove(View.ClipPlanes, id.ToString());
            }
            return Log(all, "DeleteClipPlane(" + string.Join(", ", ids.ToArray()) + ")");
        }

        public static bool CreateNote(SActionAnnotation annotation, bool undo)
        {
            ulong id = (ulong)View.NextId();
            View.Notes[id] = new SAnnotation(id, annotation.Text) { FrameColor = annotation.FrameColor, FillColor = annotation.FillColor };
            return Log(true, "CreateNote(" + annotation.Type + ", " + annotation.Text + ", " + annotation.AnnotationPos + ", " + undo + ") id " + id);
        }

        public static bool EditNote(int id, string text, Color frameColor, Color fillColor, bool undo)
        {
            SAnnotation note = View.AnnotationManager.GetAnnotation((ulong)id);
            if (note != null)
            {
                if (text != "") note.Text = text;
                if (frameColor != null) note.FrameColor = frameColor;
                if (fillColor != null) note.FillColor = fillColor;
            }
            return Log(note != null, "EditNote(" + id + ", " + text + ", " + frameColor + ", " + fillColor + ", " + undo + ")");
        }

        public static bool DeleteNote(string id, bool undo)
        {
            ulong key;
            return Log(ulong.TryParse(id, out key) && View.Notes.Remove(key), "DeleteNote(" + id + ", " + undo + ")");
        }

        public static bool DeleteMeasure(string id)
        {
            ulong key;
            return Log(ulong.TryParse(id, out key) && View.GetMeasureManager().Measures.Remove(key), "DeleteMeasure(" + id + ")");
        }

        public static bool SetMeasureUnit(int unit) { return SetOk("SetMeasureUnit", unit); }

        public static bool CreateHotspot(SActionHotspot hotspot)
        {
            int id = View.NextId();
            View.Hotspots[id] = hotspot;
            return Log(hotspot.Position != null, "CreateHotspot(" + hotspot.Name + ", " + hotspot.Position + ", " + hotspot.Visible + ") id " + id);
        }

        public static bool HotSpotRemove(string id) { return Log(Remove(View.Hotspots, id), "HotSpotRemove(" + id + ")"); }
        public static bool SetShowHotSpot(bool show) { return SetOk("SetShowHotSpot", show); }

        public static void SetBackgroundImage(string path) { Set("SetBackgroundImage", path); }
        public static void SetSkyboxImages(string path) { Set("SetSkyboxImages", path); }
        public static void SetBackgroundWaterMarkImage(string path) { Set("SetBackgroundWaterMarkImage", path); }
        public static void SetBackgroundType(short type) { Set("SetBackgroundType", type); }

        public static short GetBackgroundType()
        {
            object type;
            short result = View.Settings.TryGetValue("OcxHelper.SetBackgroundType", out type) ? (short)type : (short)2;
            View.Log("OcxHelper.GetBackgroundType() -> " + result);
            return result;
        }

        public static bool SetShowFPS(bool show) { return SetOk("SetShowFPS", show); }
        public static bool SetShowAxis(bool show) { return SetOk("SetShowAxis", show); }
        public static bool SetShowAxisSymbol(bool show) { return SetOk("SetShowAxisSymbol", show); }
        public static bool SetShowPMI(bool show) { return SetOk("SetShowPMI", show); }
        public static bool SetDrawMode(int mode) { return SetOk("SetDrawMode", mode); }
        public static void SetOrbitMode(short mode) { Set("SetOrbitMode", mode); }
        public static bool SetHighPerformanceMode(bool on) { return SetOk("SetHighPerformanceMode", on); }
        public static bool SetCullerStyle(int style) { return SetOk("SetCullerStyle", style); }
        public static bool SetCullerSize(int size) { return SetOk("SetCullerSize", size); }
        public static bool SetUseLOD(bool on) { return SetOk("SetUseLOD", on); }
        public static bool SetGLESVersion(int version) { return SetOk("SetGLESVersion", version); }
        public static bool SetMergeFace(bool on) { return SetOk("SetMergeFace", on); }
        public static bool SetHighlightStyle(int style) { return SetOk("SetHighlightStyle", style); }
        public static bool SetMultiSelect(bool on) { return SetOk("SetMultiSelect", on); }
        public static void SetPerspective(short type) { Set("SetPerspective", type); }

        public static bool SetPlayScene(bool on) { return SetOk("SetPlayScene", on); }
        public static bool SetPlayClip(bool on) { return SetOk("SetPlayClip", on); }
        public static bool SetPlayImage(bool on) { return SetOk("SetPlayImage", on); }
        public static bool SetPlayColor(bool on) { return SetOk("SetPlayColor", on); }
        public static bool SetPlayVisibility(bool on) { return SetOk("SetPlayVisibility", on); }
        public static bool SetPlayPosition(bool on) { return SetOk("SetPlayPosition", on); }

        public static void SelectModelsBySvlPath(string paths, bool add)
        {
            if (!add) View.Selection.Clear();
            View.Selection.AddRange(Models(paths).Select(m => m.GetPath()));
            View.Log("OcxHelper.SelectModelsBySvlPath(" + paths + ", " + add + ")");
        }

        public static void SelectShapes(string ids, short type)
        {
            View.Selection.Clear();
            View.Selection.AddRange(ids.Split(';').Select(id => type + ":" + id));
            View.Log("OcxHelper.SelectShapes(" + ids + ", " + type + ")");
        }

        public static bool CreatePoint(SActionPoint point)
        {
            View.Geometries.Add(point);
            return Log(point.Position != null, "CreatePoint(" + point.Name + ", " + point.Position + ", " + point.Color + ", " + point.Size + ")");
        }

        public static bool CreateLine(SActionLine line)
        {
            View.Geometries.Add(line);
            return Log(line.StartPos != null && line.EndPos != null, "CreateLine(" + line.Name + ", " + line.StartPos + ", " + line.EndPos + ")");
        }

        public static bool CreatePolyline(SActionPolyline polyline)
        {
            View.Geometries.Add(polyline);
            return Log(polyline.Points != null && polyline.Points.Count >= 2, "CreatePolyline(" + polyline.Name + ", " + Join(polyline.Points) + ")");
        }

        public static bool CreateCurve(SActionCurve curve)
        {
            View.Geometries.Add(curve);
            return Log(curve.Points != null && curve.Points.Count >= 2, "CreateCurve(" + curve.Name + ", " + Join(curve.Points) + ")");
        }

        private static string Join(ArrayList items) { return items == null ? "" : string.Join(" ", items.ToArray()); }

        public static bool ImportFile(int type, string path) { return Log(true, "ImportFile(" + type + ", " + path + ")"); }
        public static bool ExportFile(int type, string path) { return Log(true, "ExportFile(" + type + ", " + path + ")"); }
        public static bool SaveFile(string name, string path) { return Log(true, "SaveFile(" + name + ", " + path + ")"); }
        public static bool SaveModelView(string path) { return Log(true, "SaveModelView(" + path + ")"); }
        public static bool SaveHotspot(string path) { return Log(true, "SaveHotspot(" + path + ")"); }
        public static bool SaveNote(string path) { return Log(true, "SaveNote(" + path + ")"); }
        public static bool SaveMeasure(string path) { return Log(true, "SaveMeasure(" + path + ")"); }
        public static bool SaveLight(string path) { return Log(true, "SaveLight(" + path + ")"); }
        public static bool SaveSinglePart(string modelPath, string path) { return Log(Models(modelPath).Count == 1, "SaveSinglePart(" + modelPath + ", " + path + ")"); }
        public static bool SaveMultipleParts(string modelPaths, string path, string format) { return Log(Models(modelPaths).Count > 0, "SaveMultipleParts(" + modelPaths + ", " + path + ", " + format + ")"); }
    }
}
