// Stand-in for the rest of Office's Microsoft.Office.Core that the add-in calls: the ribbon's callback
// arguments and the command bars (toolbars and context menus) of Outlook before 2010. Office can't be had here.
namespace Microsoft.Office.Core
{
    using System;
    using System.Collections;
    using System.Collections.Generic;

    public interface IRibbonUI
    {
    }

    public interface IRibbonControl
    {
        object Context { get; }
    }

    public enum MsoBarPosition
    {
        msoBarTop = 1
    }

    public enum MsoControlType
    {
        msoControlButton = 1
    }

    public interface CommandBars : IEnumerable
    {
        CommandBar Add(object Name, object Position, object MenuBar, object Temporary);
    }

    public interface CommandBar
    {
        CommandBarControls Controls { get; }
        bool Visible { get; set; }
    }

    public interface CommandBarControls : IEnumerable
    {
        CommandBarControl Add(object Type, object Id, object Parameter, object Before, object Temporary);
    }

    public interface CommandBarControl
    {
        string Caption { get; set; }
    }

    public interface CommandBarButton : CommandBarControl
    {
        event _CommandBarButtonEvents_ClickEventHandler Click;
    }

    // What the host hands to the ribbon's callbacks.
    public class RibbonUI : IRibbonUI
    {
    }

    public class RibbonControl : IRibbonControl
    {
        public object Context { get; set; }
    }

    public class CommandBarsClass : List<CommandBar>, CommandBars
    {
        /// <summary>
        /// Name, Position, MenuBar and Temporary are ignored, so the bar is unnamed and unplaced,
        /// whereas Office's CommandBars.Add names and positions it.
        /// </summary>
        public CommandBar Add(object Name, object Position, object MenuBar, object Temporary)
        {
            CommandBar bar = new CommandBarClass();
            Add(bar);
            return bar;
        }
    }

    public class CommandBarClass : CommandBar
    {
        private readonly CommandBarControlsClass controls = new CommandBarControlsClass();

        public CommandBarControls Controls { get { return controls; } }

        public bool Visible { get; set; }
    }

    // Only buttons are made.
    public class CommandBarControlsClass : List<CommandBarButtonClass>, CommandBarControls
    {
        /// <summary>
        /// Before is ignored and the button is always appended, whereas Office inserts the control
        /// before the given position.
        /// </summary>
        public CommandBarControl Add(object Type, object Id, object Parameter, object Before, object Temporary)
        {
            CommandBarButtonClass button = new CommandBarButtonClass();
            Add(button);
            return button;
        }
    }

    public class CommandBarButtonClass : CommandBarButton
    {
        public string Caption { get; set; }

        public event _CommandBarButtonEvents_ClickEventHandler Click;

        // A click on the button.
        public void Execute()
        {
            bool cancel = false;
            if (Click != null) Click(this, ref cancel);
        }
    }
}
