/*
 * Shows a diagram bitmap, a legend bitmap and a list of messages, and passes user input (resizing,
 * navigation buttons, the zoom trackbar, legend clicks, hint drawing) to the presenter given
 * through SetPresenter. The presenter pushes content back through the IDiagrammView members.
 * SetMeldungen turns each message into a TextRow in _rows, whose index matches the grid row index.
 * The grid holds no cell values and is drawn entirely by the RowPrePaint and CellPainting handlers
 * from _rows. A counter lets callers bracket updates during which the trackbar, mouse-move and
 * legend handlers don't call the presenter.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using QuareTix.Common;
using QuareTix.DiwaCalculations;

using Size = System.Drawing.Size;

namespace QuareTix.Diwa {
    internal partial class DiagrammView : UserControl, IDiagrammView {
        internal DiagrammView() {
            InitializeComponent();
        }

        public UserControl AsUserControl {
            get { return this; }
        }

        public int LegendeWidth {
            get { return PNL_Legende.Width; }
        }

        /// <summary>
        /// Until this runs, _presenter is null, and only the Resize handler guards against that.
        /// </summary>
        internal void SetPresenter(DiagrammPresenter presenter) {
            _presenter = presenter;
        }

        /// <summary>
        /// Calls nest: after two SuspendEvents, handlers stay muted until both matching
        /// ResumeEvents have run.
        /// </summary>
        public void SuspendEvents() {
            _eventsAllowedCounter++;
        }

        public void ResumeEvents() {
            _eventsAllowedCounter--;
        }

        /// <summary>
        /// Zero means events are allowed, and each SuspendEvents adds one.
        /// </summary>
        private int _eventsAllowedCounter = 0;

        private bool EventsAllowed {
            get { return _eventsAllowedCounter == 0; }
        }



        #region IDiagrammView Members

        public Size ImageSize {
            get { return IMG_Diagramm.Size; }
        }

        public int ZoomStufe {
            // The value must lie within the trackbar's Minimum (1) and Maximum, or the TrackBar
            // setter throws ArgumentOutOfRangeException; Update repaints the bar at once.
            set {
                BAR_SkalierungZeitachse.Value = value;
                BAR_SkalierungZeitachse.Update();
            }
        }

        /// <summary>
        /// The control takes ownership of bmp, and the previous image is disposed only after it has
        /// been replaced, so the PictureBox never shows a disposed bitmap. A caller must not keep
        /// using a bitmap it passed in earlier.
        /// </summary>
        public void SetDiagram(System.Drawing.Bitmap bmp) {
            var oldImage = IMG_Diagramm.Image;
            IMG_Diagramm.Image = bmp;
            oldImage?.Dispose();
            PNL_Navigation.BackColor = Color.White;
        }

        /// <summary>
        /// bmp must not be null, because its Height is read first; the picture box takes the
        /// bitmap's height.
        /// </summary>
        public void SetLegende(System.Drawing.Bitmap bmp) {
            IMG_Legende.Height = bmp.Height;
            var oldImage = IMG_Legende.Image;
            IMG_Legende.Image = bmp;
            oldImage?.Dispose();
        }

        private void DiagrammView_Resize(object sender, EventArgs e) {
            // Resize can be raised before SetPresenter has run, so the call is skipped while
            // _presenter is null.
            _presenter?.ResizeRequest();
        }

        private void BT_Reset_Click(object sender, EventArgs e) {
            _presenter.ResetScalingRequest();
        }

        private void BT_MoveBack_Click(object sender, EventArgs e) {
            _presenter.MoveBackRequest();
        }

        private void BT_MoveFastBack_Click(object sender, EventArgs e) {
            _presenter.MoveFastBackRequest();
        }

        private void BT_MoveForward_Click(object sender, EventArgs e) {
            _presenter.MoveForwardRequest();
        }

        private void BT_MoveFastForward_Click(object sender, EventArgs e) {
            _presenter.MoveFastForwardRequest();
        }

        private void BAR_SkalierungZeitachse_Scroll(object sender, EventArgs e) {
            // The trackbar's current value is forwarded only while events aren't suspended.
            if (EventsAllowed) {
                _presenter.SkalierungZeitachseChangedRequest(BAR_SkalierungZeitachse.Value);
            }
        }

        private void IMG_Diagramm_MouseMove(object sender, MouseEventArgs e) {
            if (EventsAllowed) {
                // The hint is re-assigned only when the pointer coordinates differ from the last
                // recorded ones. The hint's size and drawing come from the Popup and Draw
                // handlers.
                if (e.X != _lastX || e.Y != _lastY) {
                    HINT_Diagramm.SetToolTip(IMG_Diagramm, "Hallo");
                    _lastX = e.X;
                    _lastY = e.Y;
                }

            }
        }



        /// <summary>
        /// Last pointer position seen over the diagram, starting at 0,0.
        /// </summary>
        private int _lastX = 0;
        private int _lastY = 0;

        private void IMG_Legende_MouseUp(object sender, MouseEventArgs e) {
            if (EventsAllowed) {
                // The coordinates are relative to the legend picture box, for the presenter to
                // hit-test.
                _presenter.LegendeMouseClickRequest(e.X, e.Y);
            }
        }

        public void SetMeldungen(Meldungen meldungen) {
            // Layout is suspended while the grid is reconfigured, and every exit path resumes it.
            LST_Meldungen.SuspendLayout();
            PNL_Legende.BackColor = Color.White;
            // Row heights are set by hand in CellPainting, so the designer's DisplayedCells
            // auto-sizing is switched off here.
            LST_Meldungen.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
            // Selection colours equal the normal ones, so a selected row looks unselected.
            LST_Meldungen.DefaultCellStyle.SelectionBackColor = LST_Meldungen.DefaultCellStyle.BackColor;
            LST_Meldungen.DefaultCellStyle.SelectionForeColor = LST_Meldungen.DefaultCellStyle.ForeColor;
            LST_Meldungen.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            LST_Meldungen.RowTemplate.MinimumHeight = GuiHelper.ScaleDpi(19, null);
            LST_Meldungen.RowTemplate.Height = GuiHelper.ScaleDpi(19, null);
            LST_Meldungen.Rows.Clear();
            // An empty list still gets one grid row; it has no TextRow, so the paint handlers
            // leave it to default painting.
            LST_Meldungen.RowCount = Math.Max(1, meldungen.Count);
            LST_Meldungen.ColumnCount = 3;
            // Column 1 (value) and column 2 (unit) get fixed DPI-scaled widths of 60 and 40, and
            // column 0 fills the rest.
            LST_Meldungen.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            LST_Meldungen.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            LST_Meldungen.Columns[1].Width = GuiHelper.ScaleDpi(60, null);
            LST_Meldungen.Columns[2].Width = GuiHelper.ScaleDpi(40, null);
            LST_Meldungen.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            // The bold title font and the italic hint-text font are rebuilt from the grid's font
            // on each call.
            _titleHinweisFont = new Font(LST_Meldungen.Font, FontStyle.Bold);
            _textHinweisFont = new Font(LST_Meldungen.Font, FontStyle.Italic);
            _rows.Clear();
            if (meldungen.Count == 0) {
                LST_Meldungen.ResumeLayout(true);
                return;
            }

            // Rows are added in message order, so _rows[i] describes grid row i.
            foreach (var meldung in meldungen) {
                var newRow = new TextRow {
                    Separator = meldung.TrennerDanach,
                    Meldung = meldung.Typ
                };
                // Heading, warning and hint types become one-column rows with a title and text;
                // every other type becomes a three-column row with text, value and unit.
                switch (meldung.Typ) {
                    case MeldungTyp.Ueberschrift:
                        // A heading shows only its title, with empty text.
                        newRow.ColumnCount = 1;
                        newRow.Title = meldung.Text;
                        newRow.Text = string.Empty;
                        newRow.TextColor = Color.Black;
                        break;
                    case MeldungTyp.WarnungHeizen:
                        newRow.ColumnCount = 1;
                        // Both warning kinds share the same localized title and differ only in
                        // colour: red for heating, green for storage.
                        newRow.Title = TextHelper.DP(QuareTix.DiwaCalculations.Properties.Resources.rs_Warnung);
                        newRow.Text = meldung.Text;
                        newRow.TextColor = Color.Red;
                        break;
                    case MeldungTyp.WarnungSpeicher:
                        newRow.ColumnCount = 1;
                        newRow.Title = TextHelper.DP(QuareTix.DiwaCalculations.Properties.Resources.rs_Warnung);
                        newRow.Text = meldung.Text;
                        newRow.TextColor = Color.Green;
                        break;
                    case MeldungTyp.Hinweis:
                        newRow.ColumnCount = 1;
                        newRow.Title = TextHelper.DP(QuareTix.DiwaCalculations.Properties.Resources.rs_Hinweis);
                        newRow.Text = meldung.Text;
                        newRow.TextColor = Color.Black;
                        break;
                    default:
                        newRow.ColumnCount = 3;
                        newRow.Text = meldung.Text;
                        newRow.Wert = meldung.Wert;
                        newRow.Einheit = meldung.Einheit;
                        newRow.TextColor = Color.Black;
                        break;
                }

                _rows.Add(newRow);
            }
            LST_Meldungen.ResumeLayout(true);
        }

        public void SetNavigationHints(string fastForward, string fastBack) {
            // Each label carries its text also as a tooltip, so text cut off by the label's size
            // can still be read.
            LBL_FastBack.Text = fastBack;
            toolTip1.SetToolTip(LBL_FastBack, fastBack);
            LBL_FastForward.Text = fastForward;
            toolTip1.SetToolTip(LBL_FastForward, fastForward);
        }

        private void HINT_Diagramm_Draw(object sender, DrawToolTipEventArgs e) {
            // MousePosition is in screen coordinates, so it is converted to the diagram control's
            // client coordinates before the presenter gets it.
            _presenter.DrawHintRequest(e, e.AssociatedControl.PointToClient(Control.MousePosition));
        }

        private void HINT_Diagramm_Popup(object sender, PopupEventArgs e) {
            // The hint is a DPI-scaled 400 wide, and its height is the default font height times
            // the presenter's line count, scaled. With a font height of 15 and 4 lines, 60 is
            // scaled.
            e.ToolTipSize = new Size(GuiHelper.ScaleDpi(400, null), GuiHelper.ScaleDpi(GuiHelper.DefaultFont.Height * _presenter.NrHintLines, null));
        }



        /// <summary>
        /// A one-column row is drawn over the whole row from column 0, so its other cells paint no
        /// background over that text (Mono fills each cell's background before CellPainting).
        /// </summary>
        private void LST_Meldungen_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e) {
            // The empty row shown for an empty list has no TextRow and is painted normally.
            if (e.RowIndex < _rows.Count && _rows[e.RowIndex].ColumnCount == 1) {
                e.PaintParts &= ~DataGridViewPaintParts.Background;
            }
        }

        /// <summary>
        /// Owner-draws every cell of a row that has a TextRow and sizes the row to its measured
        /// text while painting. Three-column rows draw each column on its own. One-column rows draw
        /// only in column 0, across the full row width, and columns 1 and 2 add nothing but the
        /// separator.
        /// </summary>
        private void LST_Meldungen_CellPainting(object sender, DataGridViewCellPaintingEventArgs e) {

            // Rows beyond _rows, such as the empty row, fall back to default painting.
            if (e.RowIndex >= _rows.Count) {
                return;
            }

            var row = _rows[e.RowIndex];
            var heightAdjust = GuiHelper.ScaleDpi(0, null);
            if (row.ColumnCount == 3) {
                switch (e.ColumnIndex) {
                    case 0: {
                            // The text is measured within the column width, 2 px below the top and
                            // at most ten template rows tall, so long text wraps.
                            var textArea = new Rectangle(e.CellBounds.X, e.CellBounds.Y + 2, e.CellBounds.Width, 10 * LST_Meldungen.RowTemplate.Height);
                            var size = e.Graphics.MeasureString(row.Text, _textFont, textArea.Size);
                            // Height is the larger of the measured text and the template height,
                            // with the measured value truncated. Text measuring 34.2 against a
                            // template of 19 gives 34.
                            LST_Meldungen.Rows[e.RowIndex].MinimumHeight = (int)Math.Max(size.Height + heightAdjust, LST_Meldungen.RowTemplate.Height);
                            LST_Meldungen.Rows[e.RowIndex].Height = LST_Meldungen.Rows[e.RowIndex].MinimumHeight;
                            var fillArea = new Rectangle(e.CellBounds.X, e.CellBounds.Y, e.CellBounds.Width, Math.Max(e.CellBounds.Height, LST_Meldungen.Rows[e.RowIndex].MinimumHeight));
                            e.Graphics.FillRectangle(new SolidBrush(e.CellStyle.BackColor), fillArea);
                            // The text is centred vertically in the row. With a row height of 19
                            // and text measuring 15.3, (int)3.7 is 3, and 3 / 2 gives an offset of
                            // 1. For text taller than the template the offset is 0.
                            var top = e.CellBounds.Y + (int)(LST_Meldungen.Rows[e.RowIndex].Height - size.Height) / 2;
                            fillArea.Y = top;
                            TextRenderer.DrawText(e.Graphics, row.Text, _textFont, fillArea, row.TextColor, TextFormatFlags.NoPrefix | TextFormatFlags.WordBreak);
                            break;
                        }
                    case 1: {
                            e.Graphics.FillRectangle(new SolidBrush(e.CellStyle.BackColor), e.CellBounds);
                            var size = e.Graphics.MeasureString(row.Wert, _textFont, e.CellBounds.Size).ToSize();
                            var top = e.CellBounds.Y + (e.CellBounds.Height - size.Height) / 2;
                            // The value is right-aligned: it starts at the cell's right edge minus
                            // the measured width.
                            TextRenderer.DrawText(e.Graphics, row.Wert, _textFont, new Point(e.CellBounds.X + e.CellBounds.Width - size.Width, top), row.TextColor);
                            break;
                        }
                    case 2: {
                            e.Graphics.FillRectangle(new SolidBrush(e.CellStyle.BackColor), e.CellBounds);
                            var size = e.Graphics.MeasureString(row.Einheit, _textFont, e.CellBounds.Size).ToSize();
                            var top = e.CellBounds.Y + (e.CellBounds.Height - size.Height) / 2;
                            // The unit is left-aligned at the cell's left edge and centred
                            // vertically.
                            TextRenderer.DrawText(e.Graphics, row.Einheit, _textFont, new Point(e.CellBounds.X, top), row.TextColor);
                            break;
                        }
                    default:
                        // SetMeldungen creates exactly three columns, so any other index is
                        // rejected.
                        throw new Exception("Invalid Column");
                }
            }
            else {
                if (e.ColumnIndex == 0) {
                    e.Graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
                    var text = row.Text;
                    var backColor = e.CellStyle.BackColor;
                    // Hint rows get a light gray background, and all other one-column rows keep
                    // the cell style's colour.
                    if (row.Meldung == MeldungTyp.Hinweis) {
                        backColor = Color.LightGray;
                    }
                    // The title is measured without a width limit, and the text starts right after
                    // it.
                    var titleSize = e.Graphics.MeasureString(row.Title, _titleHinweisFont).ToSize();
                    // The text spans the row's full width (all three columns), not the clip, which
                    // can be this cell alone.
                    var rowWidth = e.CellBounds.Width + LST_Meldungen.Columns[1].Width + LST_Meldungen.Columns[2].Width;
                    var textArea = new Rectangle(e.CellBounds.X + titleSize.Width, e.CellBounds.Y + 2, rowWidth - titleSize.Width, 10 * LST_Meldungen.RowTemplate.Height);
                    var size = e.Graphics.MeasureString(text, _textFont, textArea.Size).ToSize();
                    LST_Meldungen.Rows[e.RowIndex].MinimumHeight = Math.Max(size.Height + heightAdjust, LST_Meldungen.RowTemplate.Height);
                    LST_Meldungen.Rows[e.RowIndex].Height = LST_Meldungen.Rows[e.RowIndex].MinimumHeight;
                    // The background is filled across all three columns, because columns 1 and 2
                    // of this row paint nothing themselves.
                    var fillArea = new Rectangle(e.CellBounds.X, e.CellBounds.Y, rowWidth, Math.Max(e.CellBounds.Height, LST_Meldungen.Rows[e.RowIndex].MinimumHeight));
                    e.Graphics.FillRectangle(new SolidBrush(backColor), fillArea);
                    // The title is drawn at x 0, the grid's left edge, 2 px below the row top.
                    TextRenderer.DrawText(e.Graphics, row.Title, _titleHinweisFont, new Point(0, e.CellBounds.Y + 2), row.TextColor);
                    TextRenderer.DrawText(e.Graphics, text, _textHinweisFont, textArea, row.TextColor, TextFormatFlags.NoPrefix | TextFormatFlags.WordBreak);
                }
            }

            // Each cell draws its own part of the separator on the row's last pixel line, so
            // columns 1 and 2 of a one-column row also reach this step and complete the line.
            if (row.Separator) {
                using (var p = new Pen(Preferences.Configuration.GroupboxLineColor)) {
                    var y = e.CellBounds.Y + LST_Meldungen.Rows[e.RowIndex].Height - 1;
                    e.Graphics.DrawLine(p, new Point(e.CellBounds.Left, y), new Point(e.CellBounds.Right, y));
                }
            }
            // This suppresses default painting for every cell of a row with a TextRow, including
            // the otherwise unpainted columns 1 and 2 of one-column rows.
            e.Handled = true;

        }

        /// <summary>
        /// One entry per grid row, indexed the same way, rebuilt by each SetMeldungen call.
        /// </summary>
        private readonly List<TextRow> _rows = new List<TextRow>();
        /// <summary>
        /// Created in SetMeldungen; CellPainting can use them only after that call, because _rows
        /// is empty until then.
        /// </summary>
        private Font _textHinweisFont;
        private Font _titleHinweisFont;
        /// <summary>
        /// Reads the grid's current font each time it is used.
        /// </summary>
        private Font _textFont => LST_Meldungen.Font;


        #endregion
    }

    /// <summary>
    /// One message prepared for painting. ColumnCount 3 selects the value and unit layout, and any
    /// other value selects the one-column title-and-text layout. Title is read only by the
    /// one-column layout, and Wert and Einheit only by the three-column layout.
    /// </summary>
    internal class TextRow {
        internal Color TextColor { get; set; }
        internal bool Separator { get; set; }
        internal int ColumnCount { get; set; }
        internal string Title { get; set; }
        internal string Text { get; set; }
        internal string Wert { get; set; }
        internal string Einheit { get; set; }
        internal MeldungTyp Meldung { get; set; }
    }
}
