/*
 * Converts JSON instructions for saving, exporting and importing into action objects for the
 * viewer control. Each parser returns null for a missing JSON object. Otherwise it creates its
 * action and copies the type and filePath keys when they are present; the save parser also reads
 * plcPath into ModelPath. Values are cast directly, so type must convert to an integer and the
 * path keys to strings.
 */
using MIROVIA.SView.Base;
using Newtonsoft.Json.Linq;
using System;

namespace MIROVIA.SView.JsonScript
{
    /// <summary>
    /// 保存操作，解析JSON指令。
    /// </summary>
    public class SSaveParser : SActionParser
    {
        /// <summary>
        /// 构造函数。
        /// </summary>
        public SSaveParser()
        {
        }

        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="sviewControl">视景器</param>
        /// <param name="jsonObj">JSON对象</param>
        public SSaveParser(SViewControl sviewControl, JObject jsonObj)
            : base(sviewControl, jsonObj)
        {
        }

        /// <summary>
        /// 解析指令数据。
        /// </summary>
        /// <returns>解析后的指令数据</returns>
        public override SAction ExecuteParse()
        {
            if (jsonObj == null)
            {
                return null;
            }

            // A new action is built on every call, so repeated parses never share an action
            // instance.
            SSaveAction action = new SSaveAction(sviewControl);

            // type is passed through as a raw integer; this parser gives it no meaning and does no
            // range check.
            if (jsonObj["type"] != null)
            {
                action.Type = (int)jsonObj["type"];
            }

            if (jsonObj["filePath"] != null)
            {
                action.FilePath = (string)jsonObj["filePath"];
            }

            // The JSON key plcPath maps onto the ModelPath property, so the key name and the
            // property name differ.
            if (jsonObj["plcPath"] != null)
            {
                action.ModelPath = (string)jsonObj["plcPath"];
            }
            return action;
        }
    }

    /// <summary>
    /// 导出操作，解析JSON指令。
    /// </summary>
    public class SExportParser : SActionParser
    {
        /// <summary>
        /// 构造函数。
        /// </summary>
        public SExportParser()
        {
        }

        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="sviewControl">视景器</param>
        /// <param name="jsonObj">JSON对象</param>
        public SExportParser(SViewControl sviewControl, JObject jsonObj)
            : base(sviewControl, jsonObj)
        {
        }

        /// <summary>
        /// 解析指令数据。
        /// </summary>
        /// <returns>解析后的指令数据</returns>
        public override SAction ExecuteParse()
        {
            if (jsonObj == null)
            {
                return null;
            }

            SExportAction action = new SExportAction(sviewControl);

            // Export reads the same type and filePath keys as save but takes no model path.
            if (jsonObj["type"] != null)
            {
                action.Type = (int)jsonObj["type"];
            }

            if (jsonObj["filePath"] != null)
            {
                action.FilePath = (string)jsonObj["filePath"];
            }
            return action;
        }
    }

    /// <summary>
    /// 导入操作，解析JSON指令。
    /// </summary>
    public class SImportParser : SActionParser
    {
        /// <summary>
        /// 构造函数。
        /// </summary>
        public SImportParser()
        {
        }

        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="sviewControl">视景器</param>
        /// <param name="jsonObj">JSON对象</param>
        public SImportParser(SViewControl sviewControl, JObject jsonObj)
            : base(sviewControl, jsonObj)
        {
        }

        /// <summary>
        /// 解析指令数据。
        /// </summary>
        /// <returns>解析后的指令数据</returns>
        public override SAction ExecuteParse()
        {
            if (jsonObj == null)
            {
                return null;
            }

            SImportAction action = new SImportAction(sviewControl);

            // Import uses the same two keys; a filePath key left out leaves FilePath at the
            // action's own default.
            if (jsonObj["type"] != null)
            {
                action.Type = (int)jsonObj["type"];
            }

            if (jsonObj["filePath"] != null)
            {
                action.FilePath = (string)jsonObj["filePath"];
            }
            return action;
        }
    }
}
