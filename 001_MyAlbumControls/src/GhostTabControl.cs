/*
 * Shows one child control at a time, like tab pages without headers. Each added child is docked to
 * fill the control and becomes the current page. Selecting a page enables and shows it and
 * disables and hides every other child. activeTabPage holds the shown child, and null means no
 * page is shown. Pages can be selected by reference or by name.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace MyAlbum.Controls
{
    [Designer(typeof(System.Windows.Forms.Design.ParentControlDesigner))]
    public class GhostTabControl : UserControl
    {
        IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // GhostTabControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GhostTabControl";
            this.Size = new System.Drawing.Size(150, 163);
            this.ControlRemoved += new ControlEventHandler(GhostTabControl_ControlRemoved);
            this.ControlAdded += new ControlEventHandler(OnControlAdded);
            this.ResumeLayout(false);

        }

        Control activeTabPage;

        public GhostTabControl()
        {
            InitializeComponent();
        }
        [DefaultValue(false), Browsable(true) ]
        public bool DisableAllTabPages
        {
            // This reads true whenever no page is active, including when the control has no
            // children.
            get { return activeTabPage == null; }
            set 
            {
                if (value)
                {
                    if (activeTabPage != null) 
                    {
                        activeTabPage.Enabled = false;
                        activeTabPage.Visible = false;
                    }
                    activeTabPage = null;
                }
                else
                {
                    // Turning this off selects the first child, not the page shown before, because
                    // activeTabPage was already cleared.
                    if (activeTabPage == null && this.Controls.Count > 0)
                        this.CurrentTabPage = this.Controls[0];
                }
            }
        }
        [Browsable(true)]
        public Control CurrentTabPage
        {
            get
            {
                return activeTabPage;
            }
            set
            {
                // It is cleared first so that a value that is not one of the children leaves every
                // page hidden and activeTabPage null.
                activeTabPage = null;
                foreach (Control ctl in this.Controls) 
                {
                    bool b = (ctl == value);
                    ctl.Enabled = b;
                    ctl.Visible = b;
                    if (b)
                        activeTabPage = ctl;
                }
            }
        }

        [Browsable(false)]
        public string CurrentTabPageName 
        {
            get 
            {
                if (activeTabPage == null)
                    return null;
                else
                    return activeTabPage.Name;
            }
            set 
            {
                // The name match is exact and case-sensitive, and the first match wins. If no
                // child matches, the current page stays unchanged.
                foreach (Control ctl in this.Controls) 
                    if (ctl.Name == value)
                    {
                        this.CurrentTabPage = ctl;
                        break;
                    }
                
            }
        }

        public string[] GetAllGhostTabPageNames()
        {
            string[] names = new string[this.Controls.Count];
            int i = 0;
            foreach (Control ctl in this.Controls)
            {
                names[i++] = ctl.Name;
            }
            return names;
        }

        void OnControlAdded(object sender, ControlEventArgs e)
        {
            // switch on
            e.Control.Dock = DockStyle.Fill;
            // Adding a child always switches to it, so after adding three pages the third is
            // shown.
            this.CurrentTabPage = e.Control;
        }

        void GhostTabControl_ControlRemoved(object sender, ControlEventArgs e)
        {
            // Only removing the active page clears it. The other pages stay hidden until one is
            // selected.
            if (activeTabPage == e.Control)
                activeTabPage = null;
        }
    }
}
