/*
 * Hosts one content control under a clickable header and toggles between a full height and a
 * collapsed height. AddControl docks the content to fill and the header to the top, then sizes the
 * panel to header height plus content height. A header click calls Collapse or Expand, which both
 * use the header's Collapsed flag as the shared state. Collapse stores the current height in
 * _expandedHeight, and Expand restores it. AddControl must run before either, because both use
 * _content.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace QuareTix.Diwa {
	/// <summary>
	/// Collapsible panel with a <see cref="CategoryPanelHeader"/>.
	/// </summary>
	internal class CategoryPanel : Panel {
		/// <summary>
		/// Constructor.
		/// </summary>
		internal CategoryPanel() {
			Height = GuiHelper.ScaleDpi(200);
		}

		/// <summary>
		/// Panel group.
		/// </summary>
		internal CategoryPanelGroup PanelGroup { get; set; }

		/// <summary>
		/// Caption.
		/// </summary>
		internal string Caption { get { return _header.Caption; } set { _header.Caption = value; } }

		/// <summary>
		/// Content control.
		/// </summary>
		private Control _content = null;

		/// <summary>
		/// Header control.
		/// </summary>
		private CategoryPanelHeader _header = new CategoryPanelHeader();

		/// <summary>
		/// Header height.
		/// </summary>
		private int _headerHeight {
			// Without a PanelGroup the header gets no space, so the panel height is just the
			// content height.
			get {
				if (PanelGroup != null) {
					return PanelGroup.HeaderHeight;
				} else {
					return 0;
				}
			}
		}

		/// <summary>
		/// Collapsed height.
		/// </summary>
		private int _collapsedHeight { get { return _headerHeight + GuiHelper.ScaleDpi(COLLAPSED_CONTENT_HEIGHT); } }

		/// <summary>
		/// Height of the content area when collapsed.
		/// </summary>
		private const int COLLAPSED_CONTENT_HEIGHT = 6;

		private int _expandedHeight = 0;

		/// <summary>
		/// Adds a control to the panel.
		/// </summary>
		/// <param name="control">Control.</param>
		internal void AddControl(Control control) {
			// Sizes the panel from the content's height before docking, so a 150px control under a
			// 24px header gives a height of 174.
			Height = _headerHeight + control.Height;

			_content = control;
			_content.Parent = this;
			_content.Dock = DockStyle.Fill;
			// Keeps the panel height in step with later content resizes, using the same
			// header-plus-content rule.
			_content.SizeChanged += new EventHandler(Control_SizeChanged);

			_header.Height = _headerHeight;
			_header.Parent = this;
			_header.Dock = DockStyle.Top;
			_header.Click += new EventHandler(HeaderClicked);
		}

		private void Control_SizeChanged(object sender, EventArgs e) {
			var c = sender as Control;
			Height = _headerHeight + c.Height;
		}

		private void DrawHeader() {
			_header.Invalidate();
			if (_header.Collapsed) {
				DrawCollapsedPanel();
			}
		}

		private void HeaderClicked(object sender, EventArgs e) {
			if (_header.Collapsed) {
				Expand();
			} else {
				Collapse();
			}
		}

		internal void Collapse() {
			if (_header.Collapsed) return;

			_content.Visible = false;
			// Saved before the height changes, so that Expand can return to exactly this size.
			_expandedHeight = Height;
			_header.Collapsed = true;
			// Collapsed height is the header height plus 6 scaled pixels, for example 24 + 6 = 30
			// at 100% scaling.
			Height = _collapsedHeight;

			DrawHeader();
		}

		internal void Expand() {
			if (!_header.Collapsed) return;

			_header.Collapsed = false;
			Height = _expandedHeight;
			_content.Visible = true;

			DrawHeader();

			// Relies on PanelGroup being set, since it is dereferenced without a check.
			PanelGroup.ScrollControlIntoView(this);
		}

		/// <summary>
		/// Only repaints the header and, when collapsed, the strip beneath it; the base painting is
		/// not called.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e) {
			DrawHeader();
		}

		private void DrawCollapsedPanel() {
			using (Graphics g = CreateGraphics()) {
				Rectangle r = new Rectangle(0, _headerHeight, Width, Height);
				g.FillRectangle(new SolidBrush(BackColor), r);

				Point p1 = new Point(3, _headerHeight + 3);
				// The line stops short of the right edge, so with Width 200 it runs from x 3 to x
				// 194, three pixels below the header.
				Point p2 = new Point(Width - 2 * p1.X, p1.Y);
				g.DrawLine(new Pen(SystemColors.ButtonShadow), p1, p2);
			}
		}
	}
}
