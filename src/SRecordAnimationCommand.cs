/*
 * Script commands that start animation recording tools through the plugin manager, followed by one
 * parser per command. Each command raises its before event, then runs SetTranscribe when a view
 * control with an AnimationAPI exists and GetShowRecUI returns false, and then runs its own tool
 * command. A zero result code is success, and the after event and return value carry that outcome.
 * Each subclass of SRecordAnimationCommand repeats this sequence and differs only in the tool
 * command string. The parsers at the end ignore the JSON and pass only the view control to their
 * command.
 */
using MIROVIA.SView.PluginBase;

namespace MIROVIA.SView.JsonScript
{
    class SRecordAnimationCommand : SCommand
    {
        protected bool Flag;
                
        public SRecordAnimationCommand(MIROVIA.SView.Base.SViewControl sviewControl)
            : base(sviewControl)
        {
        }

        protected bool BeforeCommand()
        {
            return true;
        }

        /// <summary>
        /// The base implementation does nothing and reports success. Each subclass below overrides
        /// it with the SetTranscribe-then-tool sequence.
        /// </summary>
        public override bool ExecuteCommand()
        {
            return true;
        }

		protected bool AfterCommand()
        {
            return true;
        }
    }
    
    /// <summary>
    /// Starts the Drag tool as a recording step. The sequence in this method is the pattern every
    /// other record command in the file repeats.
    /// </summary>
    class SRecordMoveRotationAnimationCommand : SRecordAnimationCommand
    {
        public SRecordMoveRotationAnimationCommand(MIROVIA.SView.Base.SViewControl sviewControl)
            : base(sviewControl) { }

        public override bool ExecuteCommand()
        {
            // The before event goes out before any plugin call, so it is raised even when
            // SetTranscribe later fails.
            SendBeforeEvent(this, this.CommandName);
            PluginManager pluginmgr = MIROVIA.SView.PluginBase.PluginManager.GetInstance();
            // Starting at 0 lets the check below pass when SetTranscribe is skipped. That happens
            // when there is no view control, no AnimationAPI, or GetShowRecUI returns true.
            int hr = 0;
            // The null checks run left to right and stop early, so GetShowRecUI is only called on
            // a non-null AnimationAPI, and a missing control skips SetTranscribe without throwing.
            if (
                this.sviewControl != null
                &&
                this.sviewControl.AnimationAPI != null
                &&
                !this.sviewControl.AnimationAPI.GetShowRecUI()
            )
                hr = pluginmgr.ExecuteCmd("SetTranscribe");

            // When SetTranscribe returns nonzero, the method returns false here, before Drag runs
            // and before SendAfterEvent. No after event is raised for that run.
            if (hr != 0)
                return false;
            // hr is overwritten, so from here on the result reflects only the tool command. A
            // successful SetTranscribe followed by a failing Drag gives false.
            hr = pluginmgr.ExecuteCmd("Drag");
            // This after event is reached only when SetTranscribe either succeeded or was skipped.
            // Its flag describes the tool command alone.
            SendAfterEvent(this, this.GetCommandInfo(hr == 0));

            if (hr != 0)
                return false;

            return true;
        }
    }

    /// <summary>
    /// Same sequence as the move-rotation command, with Unscrew as the tool command.
    /// </summary>
    class SRecordUnscrewAnimationCommand : SRecordAnimationCommand
    {
        public SRecordUnscrewAnimationCommand(MIROVIA.SView.Base.SViewControl sviewControl)
            : base(sviewControl) { }

        public override bool ExecuteCommand()
        {
            SendBeforeEvent(this, this.CommandName);
            PluginManager pluginmgr = MIROVIA.SView.PluginBase.PluginManager.GetInstance();
            int hr = 0;
            if (
                this.sviewControl != null
                &&
                this.sviewControl.AnimationAPI != null
                &&
                !this.sviewControl.AnimationAPI.GetShowRecUI()
            )
                hr = pluginmgr.ExecuteCmd("SetTranscribe");

            // A failed SetTranscribe returns before Unscrew and before the after event, so the
            // before event has no matching after event.
            if (hr != 0)
                return false;

            hr = pluginmgr.ExecuteCmd("Unscrew");

            SendAfterEvent(this, this.GetCommandInfo(hr == 0));

            if (hr != 0)
                return false;

            return true;
        }
    }

    /// <summary>
    /// Same sequence, with MoveAlongTracks as the tool command.
    /// </summary>
    class SRecordMoveAlongTracksAnimationCommand : SRecordAnimationCommand
    {
        public SRecordMoveAlongTracksAnimationCommand(MIROVIA.SView.Base.SViewControl sviewControl)
            : base(sviewControl) { }

        public override bool ExecuteCommand()
        {
            SendBeforeEvent(this, this.CommandName);
            PluginManager pluginmgr = MIROVIA.SView.PluginBase.PluginManager.GetInstance();
            int hr = 0;
            if (
                this.sviewControl != null
                &&
                this.sviewControl.AnimationAPI != null
                &&
                !this.sviewControl.AnimationAPI.GetShowRecUI()
            )
                hr = pluginmgr.ExecuteCmd("SetTranscribe");

            if (hr != 0)
                return false;

            // Reached only after SetTranscribe succeeded or was skipped. The after event reports
            // only this call's result.
            hr = pluginmgr.ExecuteCmd("MoveAlongTracks");

            SendAfterEvent(this, this.GetCommandInfo(hr == 0));

            if (hr != 0)
                return false;

            return true;
        }
    }

    /// <summary>
    /// Same sequence, with MoveCameraAlongTracks as the tool command.
    /// </summary>
    class SRecordMoveCameraAlongTracksAnimationCommand : SRecordAnimationCommand
    {
        public SRecordMoveCameraAlongTracksAnimationCommand(MIROVIA.SView.Base.SViewControl sviewControl)
            : base(sviewControl) { }

        public override bool ExecuteCommand()
        {
            SendBeforeEvent(this, this.CommandName);
            PluginManager pluginmgr = MIROVIA.SView.PluginBase.PluginManager.GetInstance();
            int hr = 0;
            if (
                this.sviewControl != null
                &&
                this.sviewControl.AnimationAPI != null
                &&
                !this.sviewControl.AnimationAPI.GetShowRecUI()
            )
                hr = pluginmgr.ExecuteCmd("SetTranscribe");
            // The skip case keeps hr at 0, so the tool command still runs when recording UI is
            // already shown.
            if (hr != 0)
                return false;

            hr = pluginmgr.ExecuteCmd("MoveCameraAlongTracks");

            SendAfterEvent(this, this.GetCommandInfo(hr == 0));

            if (hr != 0)
                return false;

            return true;
        }
    }

    /// <summary>
    /// Same sequence, with FadeIn as the tool command. FadeOut below differs only in the string.
    /// </summary>
    class SRecordFadeInAnimationCommand : SRecordAnimationCommand
    {
        public SRecordFadeInAnimationCommand(MIROVIA.SView.Base.SViewControl sviewControl)
            : base(sviewControl) { }

        public override bool ExecuteCommand()
        {
            SendBeforeEvent(this, this.CommandName);
            PluginManager pluginmgr = MIROVIA.SView.PluginBase.PluginManager.GetInstance();
            int hr = 0;
            if (
                this.sviewControl != null
                &&
                this.sviewControl.AnimationAPI != null
                &&
                !this.sviewControl.AnimationAPI.GetShowRecUI()
            )
                hr = pluginmgr.ExecuteCmd("SetTranscribe");

            if (hr != 0)
                return false;

            hr = pluginmgr.ExecuteCmd("FadeIn");

            SendAfterEvent(this, this.GetCommandInfo(hr == 0));

            if (hr != 0)
                return false;

            return true;
        }
    }

    /// <summary>
    /// Same sequence, with FadeOut as the tool command.
    /// </summary>
    class SRecordFadeOutAnimationCommand : SRecordAnimationCommand
    {
        public SRecordFadeOutAnimationCommand(MIROVIA.SView.Base.SViewControl sviewControl)
            : base(sviewControl) { }

        public override bool ExecuteCommand()
        {
            SendBeforeEvent(this, this.CommandName);
            PluginManager pluginmgr = MIROVIA.SView.PluginBase.PluginManager.GetInstance();
            int hr = 0;
            if (
                this.sviewControl != null
                &&
                this.sviewControl.AnimationAPI != null
                &&
                !this.sviewControl.AnimationAPI.GetShowRecUI()
            )
                hr = pluginmgr.ExecuteCmd("SetTranscribe");

            if (hr != 0)
                return false;

            hr = pluginmgr.ExecuteCmd("FadeOut");

            SendAfterEvent(this, this.GetCommandInfo(hr == 0));

            if (hr != 0)
                return false;

            return true;
        }
    }

    /// <summary>
    /// Same sequence, with RecordColor as the tool command.
    /// </summary>
    class SRecordColorAnimationCommand : SRecordAnimationCommand
    {
        public SRecordColorAnimationCommand(MIROVIA.SView.Base.SViewControl sviewControl)
            : base(sviewControl) { }

        public override bool ExecuteCommand()
        {
            SendBeforeEvent(this, this.CommandName);
            PluginManager pluginmgr = MIROVIA.SView.PluginBase.PluginManager.GetInstance();
            int hr = 0;
            if (
                this.sviewControl != null
                &&
                this.sviewControl.AnimationAPI != null
                &&
                !this.sviewControl.AnimationAPI.GetShowRecUI()
            )
                hr = pluginmgr.ExecuteCmd("SetTranscribe");

            if (hr != 0)
                return false;
            
            // hr now holds only the RecordColor result. For example, if SetTranscribe returned 0
            // and RecordColor returns 2, the after event gets false and the method returns false.
            hr = pluginmgr.ExecuteCmd("RecordColor");
            SendAfterEvent(this, this.GetCommandInfo(hr == 0));

            if (hr != 0)
                return false;

            return true;
        }
    }

    /// <summary>
    /// Same sequence, with Twinkle as the tool command.
    /// </summary>
    class SRecordTwinkleAnimationCommand : SRecordAnimationCommand
    {
        public SRecordTwinkleAnimationCommand(MIROVIA.SView.Base.SViewControl sviewControl)
            : base(sviewControl) { }

        public override bool ExecuteCommand()
        {
            SendBeforeEvent(this, this.CommandName);
            PluginManager pluginmgr = MIROVIA.SView.PluginBase.PluginManager.GetInstance();
            int hr = 0;
            if (
                this.sviewControl != null
                &&
                this.sviewControl.AnimationAPI != null
                &&
                !this.sviewControl.AnimationAPI.GetShowRecUI()
            )
                hr = pluginmgr.ExecuteCmd("SetTranscribe");

            if (hr != 0)
                return false;

            hr = pluginmgr.ExecuteCmd("Twinkle");
            SendAfterEvent(this, this.GetCommandInfo(hr == 0));
            if (hr != 0)
                return false;

            return true;
        }
    }

    /// <summary>
    /// Same sequence, with InsertPicture as the tool command.
    /// </summary>
    class SRecordImageAnimationCommand : SRecordAnimationCommand
    {
        public SRecordImageAnimationCommand(MIROVIA.SView.Base.SViewControl sviewControl)
            : base(sviewControl) { }

        public override bool ExecuteCommand()
        {
            SendBeforeEvent(this, this.CommandName);
            PluginManager pluginmgr = MIROVIA.SView.PluginBase.PluginManager.GetInstance();
            int hr = 0;
            if (
                this.sviewControl != null
                &&
                this.sviewControl.AnimationAPI != null
                &&
                !this.sviewControl.AnimationAPI.GetShowRecUI()
            )
                hr = pluginmgr.ExecuteCmd("SetTranscribe");

            if (hr != 0)
                return false;

            hr = pluginmgr.ExecuteCmd("InsertPicture");
            SendAfterEvent(this, this.GetCommandInfo(hr == 0));

            if (hr != 0)
                return false;

            return true;
        }
    }

    /// <summary>
    /// Same sequence, with ToolLibrary as the tool command.
    /// </summary>
    class SRecordToolLibraryAnimationCommand : SRecordAnimationCommand
    {
        public SRecordToolLibraryAnimationCommand(MIROVIA.SView.Base.SViewControl sviewControl)
            : base(sviewControl) { }

        public override bool ExecuteCommand()
        {
            SendBeforeEvent(this, this.CommandName);
            PluginManager pluginmgr = MIROVIA.SView.PluginBase.PluginManager.GetInstance();
            int hr = 0;
            if (
                this.sviewControl != null
                &&
                this.sviewControl.AnimationAPI != null
                &&
                !this.sviewControl.AnimationAPI.GetShowRecUI()
            )
                hr = pluginmgr.ExecuteCmd("SetTranscribe");

            if (hr != 0)
                return false;

            hr = pluginmgr.ExecuteCmd("ToolLibrary");
            SendAfterEvent(this, this.GetCommandInfo(hr == 0));

            if (hr != 0)
                return false;

            return true;
        }
    }

    /// <summary>
    /// Although named copy rather than record, this derives from SRecordAnimationCommand and goes
    /// through SetTranscribe in the same way before CopyAnimation.
    /// </summary>
    class SCopyAnimationCommand : SRecordAnimationCommand
    {
        public SCopyAnimationCommand(MIROVIA.SView.Base.SViewControl sviewControl)
            : base(sviewControl) { }

        public override bool ExecuteCommand()
        {
            SendBeforeEvent(this, this.CommandName);
            PluginManager pluginmgr = MIROVIA.SView.PluginBase.PluginManager.GetInstance();
            int hr = 0;
            if (
                this.sviewControl != null
                &&
                this.sviewControl.AnimationAPI != null
                &&
                !this.sviewControl.AnimationAPI.GetShowRecUI()
            )
                hr = pluginmgr.ExecuteCmd("SetTranscribe");

            if (hr != 0)
                return false;

            hr = pluginmgr.ExecuteCmd("CopyAnimation");
            SendAfterEvent(this, this.GetCommandInfo(hr == 0));

            if (hr != 0)
                return false;

            return true;
        }
    }

    /// <summary>
    /// Same sequence, with ReferenceAnimation as the tool command, including the SetTranscribe step
    /// before it.
    /// </summary>
    class SReferenceAnimationCommand : SRecordAnimationCommand
    {
        public SReferenceAnimationCommand(MIROVIA.SView.Base.SViewControl sviewControl)
            : base(sviewControl) { }

        public override bool ExecuteCommand()
        {
            SendBeforeEvent(this, this.CommandName);
            PluginManager pluginmgr = MIROVIA.SView.PluginBase.PluginManager.GetInstance();
            int hr = 0;
            if (
                this.sviewControl != null
                &&
                this.sviewControl.AnimationAPI != null
                &&
                !this.sviewControl.AnimationAPI.GetShowRecUI()
            )
                hr = pluginmgr.ExecuteCmd("SetTranscribe");

            if (hr != 0)
                return false;

            hr = pluginmgr.ExecuteCmd("ReferenceAnimation");
            SendAfterEvent(this, this.GetCommandInfo(hr == 0));

            if (hr != 0)
                return false;

            return true;
        }
    }
    /// <summary>
    /// Each parser from here on pairs with one command above and only forwards sviewControl.
    /// SetViewControl must be called on the parser first, because GetShowRecUI is reached through
    /// that control when the command runs.
    /// </summary>
    class SRecordMoveRotationAnimationCommandParser : SCommandParser
    {
        public SRecordMoveRotationAnimationCommandParser()
            : base()
        {
        }

        public override SCommand ExecuteParse()
        {
            return new SRecordMoveRotationAnimationCommand(sviewControl);
        }
    }

    class SRecordUnscrewAnimationCommandParser : SCommandParser
    {
        public SRecordUnscrewAnimationCommandParser()
            : base()
        {
        }

        public override SCommand ExecuteParse()
        {
            return new SRecordUnscrewAnimationCommand(sviewControl);
        }
    }

    class SRecordMoveAlongTracksAnimationCommandParser : SCommandParser
    {
        public SRecordMoveAlongTracksAnimationCommandParser()
            : base()
        {
        }

        public override SCommand ExecuteParse()
        {
            return new SRecordMoveAlongTracksAnimationCommand(sviewControl);
        }
    }

    class SRecordMoveCameraAlongTracksAnimationCommandParser : SCommandParser
    {
        public SRecordMoveCameraAlongTracksAnimationCommandParser()
            : base()
        {
        }

        public override SCommand ExecuteParse()
        {
            return new SRecordMoveCameraAlongTracksAnimationCommand(sviewControl);
        }
    }

    class SRecordFadeInAnimationCommandParser : SCommandParser
    {
        public SRecordFadeInAnimationCommandParser()
            : base()
        {
        }

        public override SCommand ExecuteParse()
        {
            return new SRecordFadeInAnimationCommand(sviewControl);
        }
    }

    class SRecordFadeOutAnimationCommandParser : SCommandParser
    {
        public SRecordFadeOutAnimationCommandParser()
            : base()
        {
        }

        public override SCommand ExecuteParse()
        {
            return new SRecordFadeOutAnimationCommand(sviewControl);
        }
    }

    class SRecordColorAnimationCommandParser : SCommandParser
    {
        public SRecordColorAnimationCommandParser()
            : base()
        {
        }

        public override SCommand ExecuteParse()
        {
            return new SRecordColorAnimationCommand(sviewControl);
        }
    }

    class SRecordTwinkleAnimationCommandParser : SCommandParser
    {
        public SRecordTwinkleAnimationCommandParser()
            : base()
        {
        }

        public override SCommand ExecuteParse()
        {
            return new SRecordTwinkleAnimationCommand(sviewControl);
        }
    }

    class SRecordImageAnimationCommandParser : SCommandParser
    {
        public SRecordImageAnimationCommandParser()
            : base()
        {
        }

        public override SCommand ExecuteParse()
        {
            return new SRecordImageAnimationCommand(sviewControl);
        }
    }

    class SRecordToolLibraryAnimationCommandParser : SCommandParser
    {
        public SRecordToolLibraryAnimationCommandParser()
            : base()
        {
        }

        public override SCommand ExecuteParse()
        {
            return new SRecordToolLibraryAnimationCommand(sviewControl);
        }
    }

    class SCopyAnimationCommandParser : SCommandParser
    {
        public SCopyAnimationCommandParser()
            : base()
        {
        }

        public override SCommand ExecuteParse()
        {
            return new SCopyAnimationCommand(sviewControl);
        }
    }

    /// <summary>
    /// The last pairing works the same way. Adding a new record command takes both a command
    /// subclass and a parser like this one.
    /// </summary>
    class SReferenceAnimationCommandParser : SCommandParser
    {
        public SReferenceAnimationCommandParser()
            : base()
        {
        }

        public override SCommand ExecuteParse()
        {
            return new SReferenceAnimationCommand(sviewControl);
        }
    }
}
