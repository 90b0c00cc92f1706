// Stand-in for Office's command bars (Microsoft.Office.Core), which can't run here: each command
// bar is a tool strip on the explorer's window, and clicking one of its buttons raises Click.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Microsoft.Office.Core
{
    public enum MsoControlType { msoControlButton }

    public delegate void _CommandBarButtonEvents_ClickEventHandler(CommandBarButton Ctrl, ref bool CancelDefault);

    public class CommandBars
    {
        private readonly Form MWindow;
        private readonly List<CommandBar> MList = new List<CommandBar>();

        internal CommandBars(Form Window)
        {
            MWindow = Window;
        }

        /// <summary>By name, or by number from 1.</summary>
        public CommandBar this[object Index]
        {
            get { return Index is string ? MList.First(B => B.Name == (string)Index) : MList[(int)Index - 1]; }
        }

        /// <summary>
        /// Position, MenuBar and Temporary are ignored in this stub and nothing outlives the run,
        /// whereas in Office a bar added with Temporary true is deleted when the application
        /// closes.
        /// </summary>
        public CommandBar Add(object Name, object Position, object MenuBar, object Temporary)
        {
            CommandBar Bar = new CommandBar((string)Name);
            MList.Add(Bar);
            MWindow.Controls.Add(Bar.MStrip);
            return Bar;
        }
    }

    public class CommandBar
    {
        internal readonly ToolStrip MStrip = new ToolStrip();

        internal CommandBar(string StrName)
        {
            Name = StrName;
            MStrip.Visible = false;
            Controls = new CommandBarControls(MStrip);
        }

        public string Name { get; private set; }
        public CommandBarControls Controls { get; private set; }

        public bool Visible
        {
            get { return MStrip.Visible; }
            set { MStrip.Visible = value; }
        }
    }

    public class CommandBarControls
    {
        private readonly ToolStrip MStrip;
        private readonly List<CommandBarButton> MList = new List<CommandBarButton>();

        internal CommandBarControls(ToolStrip Strip)
        {
            MStrip = Strip;
        }

        public CommandBarButton this[object Index] { get { return MList[(int)Index - 1]; } }

        public CommandBarButton Add(object Type, object Id, object Parameter, object Before, object Temporary)
        {
            CommandBarButton Button = new CommandBarButton();
            MList.Add(Button);
            MStrip.Items.Add(Button.MItem);
            return Button;
        }
    }

    public class CommandBarButton
    {
        internal readonly ToolStripButton MItem = new ToolStripButton();

        public event _CommandBarButtonEvents_ClickEventHandler Click;

        internal CommandBarButton()
        {
            MItem.Click += delegate { Execute(); };
        }

        public string Caption
        {
            get { return MItem.Text; }
            set { MItem.Text = value; }
        }

        /// <summary>
        /// The picture and mask are only stored in this stub and never drawn on the tool strip
        /// button, whereas Office shows them on the button.
        /// </summary>
        public stdole.IPictureDisp Picture { get; set; }
        public stdole.IPictureDisp Mask { get; set; }

        /// <summary>Does what a click on the button does.</summary>
        public void Execute()
        {
            Microsoft.Office.Interop.Outlook.AddInEvents.Raise(Click, this, false);
        }
    }
}
