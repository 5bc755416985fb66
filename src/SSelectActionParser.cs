/*
 * Builds selection and picking actions from JSON and resolves shape id strings to live objects.
 * The parsers copy an integer "type", a two-element "position" array or an "ids" array into a new
 * action, and the ids are joined into one semicolon-separated string. SActionUtility reverses that
 * step: GetShapes routes type 1 to annotations and type 2 to measures. The helpers split the
 * string, parse each id as an unsigned 64-bit number and look it up through the SViewControl.
 */
using System;
using System.Collections.Generic;
using MIROVIA.SView.Base;
using MIROVIA.SView.PluginBase;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using M3DCLI;
using M3DSharp;
using System.Collections;
using System.Text.RegularExpressions;

namespace MIROVIA.SView.JsonScript
{
    public class SSelectShapeParser : SActionParser
    {
        public SSelectShapeParser() : base() { }
        public SSelectShapeParser(MIROVIA.SView.Base.SViewControl sviewControl,
            JObject jsonObj)
            : base(sviewControl, jsonObj)
        {
        }

        public override SAction ExecuteParse()
        {
            if (jsonObj == null)
            {
                return null;
            }
            SSelectShapeAction action = new SSelectShapeAction(sviewControl);
            if (jsonObj["type"] != null)
            {
                action.Type = (int)jsonObj["type"];
            }
            if (jsonObj["position"] != null)
            {
                // Only the first two elements are read, as x and y, and extra elements are
                // ignored. Fewer than two elements make the indexer throw, and a non-array value
                // makes the cast throw.
                JArray posArr = (JArray)jsonObj["position"];
                action.Position = new Vector2((float)posArr[0], (float)posArr[1]);
            }

            return action;
        }
    }

    public class SSelectShapesParser : SActionParser
    {
        public SSelectShapesParser() : base() { }
        public SSelectShapesParser(MIROVIA.SView.Base.SViewControl sviewControl,
            JObject jsonObj)
            : base(sviewControl, jsonObj)
        {
        }

        public override SAction ExecuteParse()
        {
            if (jsonObj == null)
            {
                return null;
            }
            SSelectShapesAction action = new SSelectShapesAction(sviewControl);
            if (jsonObj["type"] != null)
            {
                action.Type = (int)jsonObj["type"];
            }
            if (jsonObj["ids"] != null)
            {
                JArray ids = (JArray)jsonObj["ids"];
                // Each id is appended with a trailing ';', so ["12", 34] first becomes "12;34;".
                // Numbers become their decimal text through the string cast.
                string shapeIDs = "";
                for (JToken item = ids.First; item != null; item = item.Next)
                {
                    // A JSON null element casts to a null string, which appends nothing and leaves
                    // an empty segment such as "12;;34". The split helpers below skip empty
                    // segments.
                    shapeIDs += (string)item;
                    shapeIDs += ";";
                }
                // Removes the final separator, so "12;34;" becomes "12;34". An empty array leaves
                // "" and skips the trim.
                if(shapeIDs != "" && shapeIDs.LastIndexOf(';') == (shapeIDs.Length - 1))
                {
                    shapeIDs = shapeIDs.Substring(0, shapeIDs.Length - 1);
                }
                action.ShapeIDs = shapeIDs;
            }           

            return action;
        }
    }

    public class SPickShapeParser : SActionParser
    {
        public SPickShapeParser() : base() { }
        public SPickShapeParser(MIROVIA.SView.Base.SViewControl sviewControl,
            JObject jsonObj)
            : base(sviewControl, jsonObj)
        {
        }

        public override SAction ExecuteParse()
        {
            if (jsonObj == null)
            {
                return null;
            }
            SPickShapeAction action = new SPickShapeAction(sviewControl);
            if (jsonObj["type"] != null)
            {
                action.Type = (int)jsonObj["type"];
            }
            if (jsonObj["position"] != null)
            {
                JArray posArr = (JArray)jsonObj["position"];
                // Same mapping as SSelectShapeParser, but filled through the m_x and m_y fields
                // instead of the constructor.
                Vector2 pos = new Vector2();
                pos.m_x = (float)posArr[0];
                pos.m_y = (float)posArr[1];
                action.Position = pos;
            }
            return action;
        }
    }

    public class SActionUtility
    {
        /// <summary>
        /// Never returns null. A type other than 1 or 2 gives an empty list, and so does a null
        /// sviewControl, since a helper's null result is not added.
        /// </summary>
        public static ArrayList GetShapes(SViewControl sviewControl, int shapeType, string shapeIDs)
        {
            ArrayList results = new ArrayList();
            switch (shapeType)
            {
                case 1:
                    {
                        ArrayList shapes = GetAnnotations(sviewControl, shapeIDs);
                        if (shapes != null)
                        {
                            results.AddRange(shapes);
                        }
                    }
                    break;
                case 2:
                    {
                        ArrayList shapes = GetMeasures(sviewControl, shapeIDs);
                        if (shapes != null)
                        {
                            results.AddRange(shapes);
                        }
                    }
                    break;
                default:
                    break;
            }

            return results;
        }

        public static ArrayList GetAnnotations(SViewControl sviewControl, string annotationIDs)
        {
            ArrayList results = new ArrayList();
            if (sviewControl == null)
            {
                return null;
            }
           
            // Splitting "12;;34" yields "12", "" and "34", and the empty string is skipped below.
            // A null id string makes Regex.Split throw ArgumentNullException.
            string[] strIDs = Regex.Split(annotationIDs, ";", RegexOptions.IgnoreCase);
            foreach (string item in strIDs)
            {
                if(!String.IsNullOrEmpty(item))
                {
                    // ulong.Parse throws FormatException on non-digit text and OverflowException
                    // on a negative number, so one bad id aborts the whole call. Ids that resolve
                    // to null are dropped, and the rest keep their order.
                    SAnnotation shape = sviewControl.AnnotationManager.GetAnnotation(ulong.Parse(item));
                    if (shape != null)
                    {
                        results.Add(shape);
                    }                    
                }              
            }

            return results;
        }

        public static ArrayList GetMeasures(SViewControl sviewControl, string measureIDs)
        {
            ArrayList results = new ArrayList();
            if (sviewControl == null)
            {
                // Returns null rather than an empty list, which GetShapes tests for.
                return null;
            }

            string[] strIDs = Regex.Split(measureIDs, ";", RegexOptions.IgnoreCase);
            foreach (string item in strIDs)
            {
                if (!String.IsNullOrEmpty(item))
                {
                    // Same per-id rules as GetAnnotations, but each id is resolved through the
                    // measure manager.
                    SMeasure shape = sviewControl.GetMeasureManager().GetMeasureById(ulong.Parse(item));
                    if (shape != null)
                    {
                        results.Add(shape);
                    }
                }
            }

            return results;
        }
    }
}
