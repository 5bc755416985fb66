/*
 * Runs viewer editing tools for annotations, measures, Bom models, hotspots, groups and geometry
 * shapes by passing a fixed plugin command name to the shared PluginManager instance. Every
 * ExecuteCommand here follows the same order: it raises the before event with CommandName, runs
 * the plugin command, raises the after event with a success flag, and returns that same flag. A
 * result code of zero is success and any other code is failure. Only the geometry-shape command
 * passes a parameter dictionary along with the name.
 */
using MIROVIA.SView.PluginBase;
using System.Collections.Generic;

namespace MIROVIA.SView.JsonScript
{
    class SEditAnnotationCommand : SCommand
    {
        public SEditAnnotationCommand(MIROVIA.SView.Base.SViewControl sviewControl)
            : base(sviewControl) { }

        /// <summary>
        /// The after event is raised whether the plugin command succeeds or fails, so listeners
        /// always get a before and after pair from this method.
        /// </summary>
        public override bool ExecuteCommand()
        {
            SendBeforeEvent(this, this.CommandName);
            int hr = MIROVIA.SView.PluginBase.PluginManager.GetInstance().ExecuteCmd("AnnotationEdit");
            // GetCommandInfo gets hr == 0. A result of 0 reports true, and any other code, such as
            // 1 or -1, reports false, which is also what ExecuteCommand returns below.
            SendAfterEvent(this, this.GetCommandInfo(hr == 0));

            // By the time of this check the outcome has already been published in the after event,
            // so the return value only repeats it to the caller.
            if (hr != 0)
                return false;

            return true;
        }
    }

    class SDeleteAnnotationCommand : SCommand
    {
        public SDeleteAnnotationCommand(MIROVIA.SView.Base.SViewControl sviewControl)
            : base(sviewControl) { }

        public override bool ExecuteCommand()
        {
            SendBeforeEvent(this, this.CommandName);
            int hr = MIROVIA.SView.PluginBase.PluginManager.GetInstance().ExecuteCmd("AnnotationDelete");
            SendAfterEvent(this, this.GetCommandInfo(hr == 0));

            if (hr != 0)
                return false;

            return true;
        }
    }

    class SDeleteMeasureCommand : SCommand
    {
        public SDeleteMeasureCommand(MIROVIA.SView.Base.SViewControl sviewControl)
            : base(sviewControl) { }

        public override bool ExecuteCommand()
        {
            SendBeforeEvent(this, this.CommandName);
            int hr = MIROVIA.SView.PluginBase.PluginManager.GetInstance().ExecuteCmd("MeasureDelete");
            SendAfterEvent(this, this.GetCommandInfo(hr == 0));

            if (hr != 0)
                return false;

            return true;
        }
    }

    /// <summary>
    /// Runs ModelInsert. The three Bom commands that follow keep exactly this shape and change only
    /// the command string: ModelSaveAs, ModelNew and ModelReplace.
    /// </summary>
    class SInsertBomCommand : SCommand
    {
        public SInsertBomCommand(MIROVIA.SView.Base.SViewControl sviewControl)
            : base(sviewControl) { }

        public override bool ExecuteCommand()
        {
            SendBeforeEvent(this, this.CommandName);
            int hr = MIROVIA.SView.PluginBase.PluginManager.GetInstance().ExecuteCmd("ModelInsert");
            SendAfterEvent(this, this.GetCommandInfo(hr == 0));

            if (hr != 0)
                return false;

            return true;
        }
    }

    class SSaveAsBomCommand : SCommand
    {
        public SSaveAsBomCommand(MIROVIA.SView.Base.SViewControl sviewControl)
            : base(sviewControl) { }

        public override bool ExecuteCommand()
        {
            SendBeforeEvent(this, this.CommandName);
            int hr = MIROVIA.SView.PluginBase.PluginManager.GetInstance().ExecuteCmd("ModelSaveAs");
            SendAfterEvent(this, this.GetCommandInfo(hr == 0));

            if (hr != 0)
                return false;

            return true;
        }
    }

    class SCreateBomCommand : SCommand
    {
        public SCreateBomCommand(MIROVIA.SView.Base.SViewControl sviewControl)
            : base(sviewControl) { }

        public override bool ExecuteCommand()
        {
            SendBeforeEvent(this, this.CommandName);
            int hr = MIROVIA.SView.PluginBase.PluginManager.GetInstance().ExecuteCmd("ModelNew");
            SendAfterEvent(this, this.GetCommandInfo(hr == 0));

            if (hr != 0)
                return false;

            return true;
        }
    }

    class SReplaceBomCommand : SCommand
    {
        public SReplaceBomCommand(MIROVIA.SView.Base.SViewControl sviewControl)
            : base(sviewControl) { }

        public override bool ExecuteCommand()
        {
            SendBeforeEvent(this, this.CommandName);
            int hr = MIROVIA.SView.PluginBase.PluginManager.GetInstance().ExecuteCmd("ModelReplace");
            SendAfterEvent(this, this.GetCommandInfo(hr == 0));

            if (hr != 0)
                return false;

            return true;
        }
    }

    class SDeleteHotspotCommand : SCommand
    {
        public SDeleteHotspotCommand(MIROVIA.SView.Base.SViewControl sviewControl)
            : base(sviewControl) { }

        public override bool ExecuteCommand()
        {
            SendBeforeEvent(this, this.CommandName);
            int hr = MIROVIA.SView.PluginBase.PluginManager.GetInstance().ExecuteCmd("HotspotDelete");
            SendAfterEvent(this, this.GetCommandInfo(hr == 0));

            if (hr != 0)
                return false;

            return true;
        }
    }

    class SCreateGroupCommand : SCommand
    {
        public SCreateGroupCommand(MIROVIA.SView.Base.SViewControl sviewControl)
            : base(sviewControl) { }

        public override bool ExecuteCommand()
        {
            SendBeforeEvent(this, this.CommandName);
            int hr = MIROVIA.SView.PluginBase.PluginManager.GetInstance().ExecuteCmd("GroupNew");
            SendAfterEvent(this, this.GetCommandInfo(hr == 0));

            if (hr != 0)
                return false;

            return true;
        }
    }

    class SDeleteGeometryShapesCommand : SCommand
    {
        public SDeleteGeometryShapesCommand(MIROVIA.SView.Base.SViewControl sviewControl)
            : base(sviewControl) { }

        public override bool ExecuteCommand()
        {
            SendBeforeEvent(this, this.CommandName);
            // This is the one command in the file that calls the ExecuteCmd overload with a
            // parameter dictionary. The dictionary holds a single entry.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            // The key is passed exactly as spelled here, with the integer 3 boxed as an object.
            // Changing either one changes what GeoDataEdit receives.
            dic.Add("EditeType", 3);
            int hr = MIROVIA.SView.PluginBase.PluginManager.GetInstance().ExecuteCmd("GeoDataEdit", dic);
            // The same success rule applies as in the other commands: only a zero result from
            // GeoDataEdit is reported and returned as true.
            SendAfterEvent(this, this.GetCommandInfo(hr == 0));

            if (hr != 0)
                return false;

            return true;
        }
    }
}
