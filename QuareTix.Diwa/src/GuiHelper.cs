/*
 * Applies the shared WinForms look and DPI scaling: fonts and colors come from
 * Preferences.Configuration, and pixel sizes are scaled from a 96 DPI base. ConfigureForm and
 * ConfigureFrame set the scaling and root properties, then pass each child to ConfigureComponent,
 * which styles it by type and recurses. The hint helpers draw with DefaultFont and move a
 * caller-owned point down, so successive calls stack lines.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using QuareTix.Diwa.Properties;

namespace QuareTix.Diwa
{
  static class GuiHelper
  {
    internal static Form MainView
    {
      get
      {
        // Returns the first open form of type MainView, or null when none is open.
        foreach (Form form in Application.OpenForms)
        {
          if (form is QuareTix.Diwa.MainView)
            return form;
        }

        return null;
      }
    }

    internal static void DrawHintLinebreak(ref Point pos)
    {
      // Advances by one regular-font line height without drawing, which leaves an empty line.
      pos.Y += DefaultFont.Height;
    }

    internal static void DrawHintText(Graphics g, String text, ref Point pos, bool bold, Color color)
    {
      using (Font font = new Font(DefaultFont, (bold) ? FontStyle.Bold : FontStyle.Regular))
      {
        TextRenderer.DrawText(g, text, font, pos, color);
        // Moves the point down by the height of the font actually used, so bold and regular lines
        // stack correctly in later calls.
        pos.Y += font.Height;
      }
    }

    internal static Size MeasureText(String text, bool bold = false)
    {
      using (Font font = new Font(DefaultFont, (bold) ? FontStyle.Bold : FontStyle.Regular))
        return TextRenderer.MeasureText(text, font);
    }

    internal static int DefaultLabelHeight
    {
      get
      {
        return ScaleDpi(23);
      }
    }

    internal static Size ScaleDpi(Size oldSize)
    {
      return new Size(ScaleDpi(oldSize.Width), ScaleDpi(oldSize.Height));
    }

    internal static int ScaleDpi(int oldSize, Control control = null)
    {
      if (control == null)
        return (int)(((long)oldSize * CurrentDpi() + 48) / 96);
      // DeviceDpi is read by name, because not every WinForms runtime has the property.
      return (int)(((long)oldSize * ((int?)typeof(Control).GetProperty("DeviceDpi")?.GetValue(control) ?? CurrentDpi()) + 48) / 96);
    }

    private static int CurrentDpi()
    {
      // Uses the desktop's graphics context, so the result is the screen's horizontal DPI rounded
      // to an integer.
      using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
        return (int)Math.Round(g.DpiX);
    }

    internal static void ConfigureForm(Form form)
    {
      form.AutoScaleMode = AutoScaleMode.Font;
      form.AutoScaleDimensions = new SizeF(7, 15);
      // Needs an open MainView form; otherwise MainView is null here.
      form.Icon = MainView.Icon;

      // Only direct children are visited here; ConfigureComponent recurses into the deeper levels.
      foreach (Object control in form.Controls)
      {
        if (control is Control)
          ConfigureComponent(control as Control);
      }
    }

    internal static void ConfigureFrame(UserControl frame)
    {
      frame.AutoScaleMode = AutoScaleMode.Inherit;
      frame.AutoScaleDimensions = new SizeF(7, 15);
      frame.BackColor = Preferences.Configuration.BackgroundColor;

      foreach (Object component in frame.Controls)
      {
        if (component is Control)
          ConfigureComponent(component as Control);
      }
    }


    internal static Color ColorTwoThirds(Color color)
    {
      // Integer division darkens each channel to two thirds, e.g. 255 becomes 170 and 100 becomes
      // 66; the result is fully opaque whatever the input alpha.
      return Color.FromArgb((color.R * 2) / 3, (color.G * 2) / 3, (color.B * 2) / 3);
    }

    internal static Font DefaultFont
    {
      get
      {
        // Builds a new Font on each read, so every caller and every configured control gets its
        // own instance.
        return new Font(Preferences.Configuration.DefaultFontname, Preferences.Configuration.DefaultFontsize);
      }
    }

    private static void ConfigureComponent(Control c)
    {
      c.Font = DefaultFont;

      TextBox textBox = c as TextBox;
      if (textBox != null)
      {
        textBox.Height = ScaleDpi(21);
        textBox.BorderStyle = BorderStyle.FixedSingle;
      }

      Button button = c as Button;
      if (button != null)
      {
        button.Height = ScaleDpi(25);
        button.FlatStyle = FlatStyle.Flat;
        button.BackColor = Preferences.Configuration.BackgroundColor2;
        button.FlatAppearance.BorderSize = 1;
        button.FlatAppearance.BorderColor = Preferences.Configuration.GroupboxLineColor;
        button.FlatAppearance.MouseOverBackColor = Color.FromArgb(255, 229, 241, 251);
        button.FlatAppearance.MouseDownBackColor = Color.FromArgb(255, 204, 228, 247);
      }

      Panel panel = c as Panel;
      if (panel != null)
      {
        panel.BackColor = Preferences.Configuration.BackgroundColor;
      }

      DataGridView dataGrid = c as DataGridView;
      if (dataGrid != null)
      {
        dataGrid.DefaultCellStyle.SelectionBackColor = Preferences.Configuration.SelectionBackgroundColor;
        dataGrid.DefaultCellStyle.SelectionForeColor = Preferences.Configuration.SelectionTextColor;
        dataGrid.EnableHeadersVisualStyles = false; // Überschriften sonst in Farben gezeichnet
        dataGrid.BackgroundColor = Preferences.Configuration.BackgroundColor;
        dataGrid.GridColor = Preferences.Configuration.BackgroundColor;
      }

      foreach (Control control in c.Controls)
        ConfigureComponent(control);
    }
  }
}
