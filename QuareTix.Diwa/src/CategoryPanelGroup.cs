/*
 * Hosts category panels as a scrollable vertical stack: AddPanel takes a panel out of any other
 * group, docks it to the top edge and scrolls to it, while RemovePanel detaches it again.
 */
using System.Drawing;
using System.Windows.Forms;

namespace QuareTix.Diwa
{
    internal partial class CategoryPanelGroup : UserControl
    {
        internal int HeaderHeight { get; set; }

        internal CategoryPanelGroup()
        {
            InitializeComponent();
            AutoScroll = true;
        }

        #region internal methods

        internal void AddPanel(CategoryPanel panel, bool atFirst)
        {
            if (panel.PanelGroup == this)
            {
                return;
            }

            panel.PanelGroup?.RemovePanel(panel);

            panel.Dock = DockStyle.Top; //stretch the panel
            panel.PanelGroup = this;
            Controls.Add(panel);

            // WinForms docks the highest child index topmost, so with atFirst the panel lands at
            // the top of the stack and otherwise below all existing panels.
            if (!atFirst)
            {
                Controls.SetChildIndex(panel, 0);
            }
            else
            {
                Controls.SetChildIndex(panel,
                    Controls.Count -
                    1);
            }

            AutoScrollPosition = new Point(0, panel.Top);
        }

        internal void RemovePanel(CategoryPanel panel)
        {
            panel.Parent = null;
            panel.PanelGroup = null;
        }

        #endregion
    }
}
