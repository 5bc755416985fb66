/*
 * Loads a UTF-8 JSON script file and fills two name-to-type-name tables: one from its "Actions"
 * object and one from its "Commands" object. Callers read the tables back through GetActionParser
 * and GetCommandParser. ReadScriptFile can be called more than once, so entries build up across
 * calls. If a later file gives a value for a name that is already present, the new value replaces
 * the old one. Any read or parse error makes it return false, but entries stored before the error
 * stay in the tables.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using System.IO;
using MIROVIA.SView.Base;
using M3DSharp;
using MIROVIA.SViewDesigner.Frame;
using M3DCLI;

namespace MIROVIA.SView.JsonScript
{
    public class JsonScriptReader
    {
        // 执行动作解析
        public Dictionary<string, string> mapActionNameParser;

        // 执行命令解析
        public Dictionary<string, string> mapCommandNameParser;

        public JsonScriptReader()
        {
            // Both tables start empty, so the getters return empty, non-null dictionaries before
            // any file has been read.
            mapActionNameParser = new Dictionary<string, string>();
            mapCommandNameParser = new Dictionary<string, string>();
        }

        public Dictionary<string, string> GetActionParser()
        {
            // Returns the field's own dictionary, so any change a caller makes is seen by this
            // reader and by later callers.
            return mapActionNameParser;
        }

        public Dictionary<string, string> GetCommandParser()
        {
            return mapCommandNameParser;
        }

        // 脚本文件
        public bool ReadScriptFile(string filePath)
        {
            // 文件是否存在
            if (!File.Exists(filePath))
            {
                // A missing file returns false before anything is read, and the tables are left
                // untouched.
                return false;
            }

            try
            {
                StreamReader reader = new StreamReader(filePath, System.Text.Encoding.UTF8);
                string json = reader.ReadToEnd();
                reader.Close();

                // 解析Json
                JObject jsonObj = JObject.Parse(json);
                if (jsonObj == null)
                {
                    return false;
                }

                // Actions
                if (jsonObj["Actions"] != null)
                {
                    // Walks the properties of "Actions" in document order. If "Actions" is not a
                    // JSON object, the cast throws and the catch below turns that into false. The
                    // value is taken as text, so {"Actions":{"move":"X"}} maps "move" to "X".
                    for (JProperty jsonProp = (JProperty)((JObject)jsonObj["Actions"]).First; jsonProp != null; jsonProp = (JProperty)jsonProp.Next)
                    {
                        string name = jsonProp.Name;
                        string typeName = jsonProp.Value.ToString();
                        // Indexer assignment does not throw on an existing key; it overwrites the
                        // entry, including one stored by an earlier file.
                        mapActionNameParser[name] = typeName;
                    }
                }

                // Commands
                if (jsonObj["Commands"] != null)
                {
                    // The same walk for "Commands", filling the command table. It runs after
                    // "Actions", so an error here still leaves the action entries in place.
                    for (JProperty jsonProp = (JProperty)((JObject)jsonObj["Commands"]).First; jsonProp != null; jsonProp = (JProperty)jsonProp.Next)
                    {
                        string name = jsonProp.Name;
                        string typeName = jsonProp.Value.ToString();
                        mapCommandNameParser[name] = typeName;
                    }
                }
            }
            catch (Exception)
            {
                // Every exception is turned into false, including a malformed file or a section
                // that is not an object.
                return false;
            }
            return true;
        }
    }
}
