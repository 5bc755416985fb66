/*
 * Maps script command entries for annotation, measure, Bom, hotspot, group and geometry-shape
 * edits to command objects, one parser class per command. Every parser here ignores the JSON
 * object and the script manager held by SCommandParser and passes only the view control to the new
 * command, so all the behaviour lives in the matching classes in AnnotationAndBomCommands.cs. A
 * caller sets the view control on the parser, calls ExecuteParse to get a command, and then runs
 * that command.
 */
using MIROVIA.SView.Base;

namespace MIROVIA.SView.JsonScript
{
    class SEditAnnotationCommandParser : SCommandParser
    {
        public SEditAnnotationCommandParser():
            base()
        {
        }

        /// <summary>
        /// The command is built from sviewControl alone. SetViewControl has to run before this
        /// call, or the command is constructed with the field's default null.
        /// </summary>
        public override SCommand ExecuteParse()
        {
            return new SEditAnnotationCommand(sviewControl);
        }
    }

    class SDeleteAnnotationCommandParser : SCommandParser
    {
        public SDeleteAnnotationCommandParser() :
            base()
        {
        }

        public override SCommand ExecuteParse()
        {
            return new SDeleteAnnotationCommand(sviewControl);
        }
    }

    class SDeleteMeasureCommandParser : SCommandParser
    {
        public SDeleteMeasureCommandParser() :
            base()
        {
        }

        public override SCommand ExecuteParse()
        {
            return new SDeleteMeasureCommand(sviewControl);
        }
    }

    /// <summary>
    /// The four Bom parsers differ only in which command class they create. That class, not the
    /// parser, picks the plugin command name: ModelInsert, ModelSaveAs, ModelNew or ModelReplace.
    /// </summary>
    class SInsertBomCommandParser : SCommandParser
    {
        public SInsertBomCommandParser() :
            base()
        {
        }

        public override SCommand ExecuteParse()
        {
            return new SInsertBomCommand(sviewControl);
        }
    }

    class SSaveAsBomCommandParser : SCommandParser
    {
        public SSaveAsBomCommandParser() :
            base()
        {
        }

        public override SCommand ExecuteParse()
        {
            return new SSaveAsBomCommand(sviewControl);
        }
    }

    class SCreateBomCommandParser : SCommandParser
    {
        public SCreateBomCommandParser() :
            base()
        {
        }

        public override SCommand ExecuteParse()
        {
            return new SCreateBomCommand(sviewControl);
        }
    }
    
    class SReplaceBomCommandParser : SCommandParser
    {
        public SReplaceBomCommandParser() :
            base()
        {
        }

        public override SCommand ExecuteParse()
        {
            return new SReplaceBomCommand(sviewControl);
        }
    }

    class SDeleteHotspotCommandParser : SCommandParser
    {
        public SDeleteHotspotCommandParser() :
            base()
        {
        }

        public override SCommand ExecuteParse()
        {
            return new SDeleteHotspotCommand(sviewControl);
        }
    }

    class SCreateGroupCommandParser : SCommandParser
    {
        public SCreateGroupCommandParser() :
            base()
        {
        }

        public override SCommand ExecuteParse()
        {
            return new SCreateGroupCommand(sviewControl);
        }
    }

    class SDeleteGeometryShapesCommandParser : SCommandParser
    {
        public SDeleteGeometryShapesCommandParser() :
            base()
        {
        }

        /// <summary>
        /// This command still takes no script arguments. The fixed edit parameters it sends are
        /// built inside SDeleteGeometryShapesCommand.ExecuteCommand, not here.
        /// </summary>
        public override SCommand ExecuteParse()
        {
            return new SDeleteGeometryShapesCommand(sviewControl);
        }
    }
}
