/*
 * Turns a JSON object into an action that creates one annotation. It fills a fresh
 * SActionAnnotation from optional keys: type, text, four flags, a frame color, a fill color and
 * three positions. It then attaches the annotation to a new SCreateAnnotationAction. Absent keys
 * leave the annotation's defaults, and the annotation is attached even when no key is present.
 */
using MIROVIA.SView.Base;
using Newtonsoft.Json.Linq;
using System;
using MIROVIA.SViewDesigner.Frame;
using M3DSharp;

namespace MIROVIA.SView.JsonScript
{
    // 创建批注
    public class SCreateAnnotationParser : SActionParser
    {
        public SCreateAnnotationParser()
            : base()
        {
        }

        public SCreateAnnotationParser(SViewControl sviewControl, JObject jsonObj)
            : base(sviewControl, jsonObj)
        {
        }

        public override SAction ExecuteParse()
        {
            if (jsonObj == null)
            {
                return null;
            }

            // 批注信息
            SActionAnnotation anno = new SActionAnnotation();

            // 构建批注动作，然后添加批注信息
            SCreateAnnotationAction action = new SCreateAnnotationAction(sviewControl);
            if (jsonObj["type"] != null)
            {
                // The type is stored as the integer read from the JSON, with no range check here.
                anno.Type = (int)jsonObj["type"];
            }
            if (jsonObj["text"] != null)
            {
                anno.Text = (string)jsonObj["text"];
            }
            if (jsonObj["leaderLine"] != null)
            {
                // These flags must be convertible to booleans; a JSON null passes the null check
                // above but fails this cast.
                anno.LeaderLine = (bool)jsonObj["leaderLine"];
            }
            if (jsonObj["envelope"] != null)
            {
                anno.Envelope = (bool)jsonObj["envelope"];
            }
            if (jsonObj["stub"] != null)
            {
                anno.Stub = (bool)jsonObj["stub"];
            }
            if (jsonObj["fixed"] != null)
            {
                anno.Fixed = (bool)jsonObj["fixed"];
            }
            if (jsonObj["frameColor"] != null)
            {
                // The first three elements are written in place as floats in r, g, b order. For
                // example, [1, 0.5, 0] gives r=1, g=0.5, b=0. An array with fewer than three
                // elements throws.
                JArray c = (JArray)jsonObj["frameColor"];
                anno.FrameColor.m_r = (float)c[0];
                anno.FrameColor.m_g = (float)c[1];
                anno.FrameColor.m_b = (float)c[2];
            }
            if (jsonObj["fillColor"] != null)
            {
                JArray c = (JArray)jsonObj["fillColor"];
                anno.FillColor.m_r = (float)c[0];
                anno.FillColor.m_g = (float)c[1];
                anno.FillColor.m_b = (float)c[2];
            }

            if (jsonObj["annotationPos"] != null)
            {
                // Positions take x, y, z from elements 0, 1 and 2.
                JArray p = (JArray)jsonObj["annotationPos"];
                anno.AnnotationPos.m_x = (float)p[0];
                anno.AnnotationPos.m_y = (float)p[1];
                anno.AnnotationPos.m_z = (float)p[2];
            }
            if (jsonObj["centerPos"] != null)
            {
                JArray p = (JArray)jsonObj["centerPos"];
                anno.CenterPos.m_x = (float)p[0];
                anno.CenterPos.m_y = (float)p[1];
                anno.CenterPos.m_z = (float)p[2];
            }
            if (jsonObj["broadPos"] != null)
            {
                // Only x and y are read here, so BroadPos keeps its default z.
                JArray p = (JArray)jsonObj["broadPos"];
                anno.BroadPos.m_x = (float)p[0];
                anno.BroadPos.m_y = (float)p[1];
            }

            // The annotation is attached only after all of its fields are set.
            action.AddAnnotation(anno);

            return action;
        }
    }
}
