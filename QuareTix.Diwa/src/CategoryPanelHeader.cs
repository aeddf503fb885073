/*
 * Paints a category header bar: a vertical grey gradient, then a chevron that points right when
 * Collapsed and down otherwise, then the Caption text after it. OnPaint runs these three steps in
 * that order, so chevron and text are drawn over the filled background. Margin and chevron size
 * are DPI-scaled on each paint, and the caption position is built from the same scaled values so
 * it starts right of the chevron.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace QuareTix.Diwa
{
    internal class CategoryPanelHeader : Panel
    {
        /// <summary>
        /// Each row holds three unit points of one polyline and is picked by the integer value of
        /// ChevronDirection: row 0 forms '&lt;', row 1 '&gt;', row 2 '^' and row 3 'v'. Coordinates
        /// run from 0 to 2 and are multiplied by the size passed in.
        /// </summary>
        private readonly Point[,] ARROW_POINTS =
                                              new Point[,] { { new Point(1, 0), new Point(0, 1), new Point(1, 2) },
                                                             { new Point(0, 0), new Point(1, 1), new Point(0, 2) },
                                                             { new Point(0, 1), new Point(1, 0), new Point(2, 1) },
                                                             { new Point(0, 0), new Point(1, 1), new Point(2, 0) } };
        private const int OFFSET = 5;
        private const int CHEVRON_SIZE = 8;

        #region fields 

        internal string Caption { get; set; }
        internal bool Collapsed { get; set; }

        #endregion

        internal CategoryPanelHeader()
        {
            Collapsed = false;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            UpdateHeader(e.Graphics);
        }

        #region private methods

        private void UpdateHeader(Graphics g)
        {
            DrawBackground(g);

            DrawChevron(g);

            DrawCaption(g);
        }

        private void DrawBackground(Graphics g)
        {
            using (LinearGradientBrush backgroundBrush =
                  new LinearGradientBrush(ClientRectangle,
                                          Color.FromArgb(230, 230, 230),
                                          Color.FromArgb(180, 180, 180),
                                          LinearGradientMode.Vertical))
            {
                g.FillRectangle(backgroundBrush, ClientRectangle);
            }
        }

        private void DrawChevron(Graphics g)
        {
            int chevronSize = GuiHelper.ScaleDpi(CHEVRON_SIZE, null);
            int offset = GuiHelper.ScaleDpi(OFFSET, null);

            // Centres the chevron vertically: with a scaled chevron of 8 and a Height of 24 its
            // top lands at y 8, and passing half the size keeps the 0..2 unit points inside those
            // 8 pixels.
            Point location = new Point(offset, (Height - chevronSize) / 2);

            InternalDrawChevron(g, Collapsed ? ChevronDirection.Right : ChevronDirection.Down, location, chevronSize / 2);
        }

        private void DrawCaption(Graphics g)
        {
            int chevronSize = GuiHelper.ScaleDpi(CHEVRON_SIZE, null);
            int offset = GuiHelper.ScaleDpi(OFFSET, null);

            Size textSize = TextRenderer.MeasureText(Caption, Font);
            // Text starts one margin after the chevron's own margin and width, e.g. 5 + 8 + 5 = 18
            // when scaling leaves the constants unchanged, and is centred vertically by its
            // measured height.
            Point textLocation = new Point(offset + chevronSize + offset, (Height - textSize.Height) / 2);

            TextRenderer.DrawText(g, Caption, Font, textLocation, ForeColor);
        }

        private void InternalDrawChevron(Graphics g, ChevronDirection direction, Point location, int size)
        {
            Pen pen = new Pen(Color.Black, 1);

            void DrawLine()
            {
                Point[] points = new Point[3];

                for (int i = 0; i <= 2; i++)
                    points[i] = new Point(ARROW_POINTS[(int)direction, i].X * size + location.X,
                                          ARROW_POINTS[(int)direction, i].Y * size + location.Y);

                g.DrawLines(pen, points);
            }

            // Four copies shifted by 0, 1, 4 and 5 pixels give two strokes two pixels thick with a
            // gap between them, forming a double chevron.
            switch (direction)
            {
                case ChevronDirection.Left:
                case ChevronDirection.Right:
                    DrawLine();
                    location.X += 1;
                    DrawLine();
                    location.X += 3;
                    DrawLine();
                    location.X += 1;
                    DrawLine();
                    break;

                case ChevronDirection.Up:
                case ChevronDirection.Down:
                    DrawLine();
                    location.Y += 1;
                    DrawLine();
                    location.Y += 3;
                    DrawLine();
                    location.Y += 1;
                    DrawLine();
                    break;
            }
        }

        #endregion
    }
}
