/*
 * Tests for SvgDrawing and ModelDrawingContext. Each test builds styled SVG elements, renders them
 * onto a GDI+ bitmap and checks single pixels against the expected colours. Separate tests cover
 * rounded rectangle corners, view-box scaling in GetBitmap, and the exception thrown for an
 * element that Draw does not handle.
 */
using System;
using System.Drawing;
using QuareTix.Common.Drawing;
using QuareTix.Drawing;
using QuareTix.Drawing.SVG;
using Xunit;

namespace Diwa.Tests
{
  public class SvgDrawingTests
  {
    /// <summary>
    /// An element whose node name the renderer does not handle, used to trigger the error path in
    /// the last test.
    /// </summary>
    private class FremdesElement : SvgElement
    {
      public override string GetNodeName() => "polygon";
    }

    private static SvgStyle Stil(Color farbe, double breite = 3) =>
      new SvgStyle { Color = farbe, Width = breite, FontFamily = "DejaVu Sans", FontSize = 20 };

    private static SvgRectangle GelbesRechteck(DrawingRect lage, Color rand)
    {
      var rechteck = new SvgRectangle { Rectangle = lage, Style = Stil(rand) };
      // Stil has just created the Style object, so the fill settings can be changed on it
      // directly.
      rechteck.Style.IsFilled = true;
      rechteck.Style.FillColor = Color.Yellow;
      return rechteck;
    }

    /// <summary>Draws the file on a white bitmap of the given size.</summary>
    private static Bitmap Zeichne(SvgFile svg, int breite, int hoehe)
    {
      var bmp = new Bitmap(breite, hoehe);
      using (var g = Graphics.FromImage(bmp))
      {
        // Without this clear, background pixels would not equal White and the white-pixel checks
        // would fail.
        g.Clear(Color.White);
        new SvgDrawing().Draw(g, svg);
      }
      return bmp;
    }

    [Fact]
    public void Draw_zeichnet_jedes_Element_an_seiner_Stelle()
    {
      var svg = new SvgFile();
      svg.AddElement(GelbesRechteck(new DrawingRect(10, 10, 50, 50), Color.Blue), "a");
      svg.AddElement(new SvgLine { StartPoint = new DrawingPoint(60, 5), EndPoint = new DrawingPoint(60, 95), Style = Stil(Color.Red) }, "a");
      svg.AddElement(new SvgCircle { Position = new DrawingPoint(150, 50), Radius = 20, Style = Stil(Color.Green) }, "b");
      svg.AddElement(new SvgText { Text = "XXXX", Position = new DrawingPoint(10, 110), Style = Stil(Color.Black) }, "b");

      using (var bmp = Zeichne(svg, 200, 150))
      {
        // (30,30) is inside the 10–60 square, so it shows the yellow fill; (30,10) lies on the top
        // edge, which the 3-wide blue border covers.
        Assert.Equal(Color.Yellow.ToArgb(), bmp.GetPixel(30, 30).ToArgb());
        Assert.Equal(Color.Blue.ToArgb(), bmp.GetPixel(30, 10).ToArgb());
        // (60,70) is below the square, so only the red vertical line from y 5 to 95 can colour it.
        Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(60, 70).ToArgb());
        // 150 + radius 20 gives x 170, a point on the green outline; the circle is not filled, so
        // its centre stays white.
        Assert.Equal(Color.Green.ToArgb(), bmp.GetPixel(170, 50).ToArgb());
        Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(150, 50).ToArgb());
        // The text is checked for dark pixels anywhere in a 70×30 box at its position, not at one
        // exact pixel.
        Assert.True(Programmstart.DunklesPixel(bmp, new Rectangle(10, 110, 70, 30)));
      }
    }

    [Fact]
    public void Abgerundetes_Rechteck_laeuft_einmal_um_seine_Ecken()
    {
      var svg = new SvgFile();
      var rechteck = GelbesRechteck(new DrawingRect(10, 10, 110, 90), Color.Black);
      rechteck.RadiusEdge = new DrawingSize(20, 0);
      svg.AddElement(rechteck, "a");
      using (var bmp = Zeichne(svg, 130, 100))
      {
        Assert.Equal(Color.Black.ToArgb(), bmp.GetPixel(104, 16).ToArgb());
        Assert.Equal(Color.Black.ToArgb(), bmp.GetPixel(60, 10).ToArgb());
        // (108,12) lies in the corner that the rounding cuts away, so it stays white, while
        // (104,16) is on the curved black outline.
        Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(108, 12).ToArgb());
        Assert.Equal(Color.Yellow.ToArgb(), bmp.GetPixel(100, 22).ToArgb());
        Assert.Equal(Color.Yellow.ToArgb(), bmp.GetPixel(70, 30).ToArgb());
        Assert.Equal(Color.Yellow.ToArgb(), bmp.GetPixel(100, 80).ToArgb());
      }
    }

    [Fact]
    public void GetBitmap_zeichnet_die_ViewBox_skaliert()
    {
      var stile = new SvgStyleDictionary();
      var stil = Guid.NewGuid();
      stile.AddStyle(stil, Color.Blue, Color.Yellow, 1, true);
      var kontext = new ModelDrawingContext(stile) { ViewBox = new DrawingRect(100, 100, 200, 150) };
      kontext.DrawRectangle(new DrawingPoint(120, 110), new DrawingSize(20, 10), stil, true);
      // An outline of the same style leaves the first rectangle filled.
      kontext.DrawRectangle(new DrawingPoint(150, 110), new DrawingSize(20, 10), stil, false);
      using (var bmp = kontext.GetBitmap(2))
      {
        Assert.Equal(201, bmp.Width);
        // These checks expect pixel = (model − view box origin) × 2. The filled rectangle then
        // covers x 40–80 and y 20–40, so (60,30) is yellow. The outlined rectangle covers x
        // 100–140, so (120,30) is its white interior, and (90,30) lies in the gap between the two.
        Assert.Equal(Color.Yellow.ToArgb(), bmp.GetPixel(60, 30).ToArgb());
        Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(120, 30).ToArgb());
        Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(90, 30).ToArgb());
      }
    }

    [Fact]
    public void Draw_wirft_bei_unbekanntem_Element()
    {
      var svg = new SvgFile();
      svg.AddElement(new FremdesElement(), "a");
      using (var bmp = new Bitmap(10, 10))
      using (var g = Graphics.FromImage(bmp))
      {
        // Assert.Throws requires the exact type Exception. A subclass would fail this test.
        var ex = Assert.Throws<Exception>(() => new SvgDrawing().Draw(g, svg));
        Assert.Contains("Unknown SVG element", ex.Message);
      }
    }
  }
}
