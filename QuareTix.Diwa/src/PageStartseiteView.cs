/*
 * Start page with a background image, buttons for a new or an existing project, and recently
 * opened projects listed as clickable labels beside the new-project button. The presenter pushes
 * the recent list in through LetzteProjekte when it activates the page, and each call replaces the
 * labels added by the previous one. Button and label clicks go back to the presenter as new, open
 * or open-this-path requests. Each label's Tag keeps the full path, while its text may be
 * shortened.
 */
namespace QuareTix.Diwa
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Windows.Forms;

    using DiwaCalculations;
    using DiwaCalculations.Properties;


    internal class PageStartseiteView : AbstractPageView, IPageStartseiteView {
        private IContainer components;
        private Button BT_ProjektNeu;
        private Button BT_ProjektOeffnen;
        private PictureBox IMG_Background;

        internal PageStartseiteView() {
            InitializeComponent();
        }

        /// <summary>
        /// Shell API that shortens a path with an ellipsis to fit a character limit; its result is
        /// only used as label text, while the full path stays in the label's Tag.
        /// </summary>
        [DllImport("shlwapi.dll", CharSet = CharSet.Auto)]
        private static extern bool PathCompactPathEx([Out] StringBuilder pszOut, String szPath, Int32 cchMax, Int32 dwFlags);

        private PageStartseitePresenter _presenter => _abstractPresenter as PageStartseitePresenter;

        /// <summary>
        /// Heading and path labels added by the last LetzteProjekte call, kept so the next call can
        /// remove them from the background image before adding new ones.
        /// </summary>
        private List<Label> _letzteProjekteLabels = new List<Label>();

        /// <summary>
        /// Loads the background from the configured image folder and styles both buttons; the
        /// new-project button then gets the focus.
        /// </summary>
        protected override void InitInternal() {
            IMG_Background.Image = new Bitmap(Path.Combine(Preferences.ImageFolder, "Start.png"));
            ConfigureButton(BT_ProjektNeu);
            ConfigureButton(BT_ProjektOeffnen);

            BT_ProjektNeu.Focus();
        }

        /// <summary>
        /// Gives a button a DPI-scaled height of 45 and a font 1.2 times the configured default
        /// size; with TabStop off, tabbing skips it.
        /// </summary>
        private void ConfigureButton(Button button) {
            button.Height = GuiHelper.ScaleDpi(45);
            button.Font = new Font(Preferences.Configuration.DefaultFontname, Preferences.Configuration.DefaultFontsize * 1.2f);
            button.TabStop = false;
        }

        public List<String> LetzteProjekte {
            set {
                // Old labels leave the image's control collection before the list is cleared, so
                // repeated activations do not stack labels.
                foreach (Label lbl in _letzteProjekteLabels) {
                    IMG_Background.Controls.Remove(lbl);
                }
                _letzteProjekteLabels.Clear();

                // With no recent projects nothing is shown, not even the heading.
                if (value.Count == 0) {
                    return;
                }

                Label label;

                // The column starts 50 scaled pixels right of the new-project button, level with
                // its top, and each label moves down by one default label height. For example, top
                // 100 and height 20 put the heading at 100 and the first two paths at 120 and 140.
                Int32 left = BT_ProjektNeu.Right + GuiHelper.ScaleDpi(50);
                Int32 top = BT_ProjektNeu.Top;
                Int32 width = GuiHelper.ScaleDpi(this.Width - 200);
                Int32 height = GuiHelper.DefaultLabelHeight;

                // The heading is added to the background image rather than the page, so its
                // transparent background shows the image behind it.
                label = new Label {
                    Text = Resources.rs_LetzteProjekte,
                    BackColor = Color.Transparent,
                    ForeColor = Preferences.Configuration.NavigationTextColor,
                    Font = new Font(GuiHelper.DefaultFont, FontStyle.Bold),
                    Location = new Point(left, top),
                    AutoSize = true
                };
                IMG_Background.Controls.Add(label);
                _letzteProjekteLabels.Add(label);
                top += height;

                foreach (String path in value) {
                    // PathCompactPathEx writes into this buffer, so its capacity matches the limit
                    // of 160 passed in the call.
                    StringBuilder buffer = new StringBuilder(160);
                    try { PathCompactPathEx(buffer, path, 160, 0); }
                    catch (DllNotFoundException) { buffer.Append(path); } // Mono: no shlwapi, the label clips the full path

                    // A fixed size with left and right anchors lets the path label stretch with
                    // the page; the Tag keeps the unshortened path for the click handler.
                    label = new Label {
                        Text = buffer.ToString(),
                        Tag = path,
                        BackColor = Color.Transparent,
                        ForeColor = Preferences.Configuration.NavigationTextColor,
                        Size = new Size(width, height),  // to know width in resize event
                        Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right,
                        Location = new Point(left, top),
                        AutoSize = false
                    };
                    label.Click += LetzteProjekteClick;
                    label.MouseEnter += Label_MouseEnter;
                    label.MouseLeave += Label_MouseLeave;
                    IMG_Background.Controls.Add(label);
                    _letzteProjekteLabels.Add(label);
                    top += height;
                }
            }
        }

        /// <summary>
        /// Leaving the label restores the regular default font and removes the hover underline.
        /// </summary>
        private void Label_MouseLeave(Object sender, EventArgs e) {
            (sender as Label).Font = new Font(GuiHelper.DefaultFont, FontStyle.Regular);
        }

        /// <summary>
        /// Hovering underlines the label so it reads like a link.
        /// </summary>
        private void Label_MouseEnter(Object sender, EventArgs e) {
            (sender as Label).Font = new Font(GuiHelper.DefaultFont, FontStyle.Underline);
        }

        /// <summary>
        /// Opens the full path from the Tag; the visible text is used only when the Tag holds no
        /// string.
        /// </summary>
        private void LetzteProjekteClick(Object sender, EventArgs e) =>
            _presenter.OpenProjectRequest((sender as Label).Tag as String ?? (sender as Label).Text);

        private void BT_ProjektNeu_Click(Object sender, EventArgs e) => _presenter.NewProjectRequest();

        private void BT_ProjektOeffnen_Click(Object sender, EventArgs e) => _presenter.LoadProjectRequest();

        protected override void Dispose(Boolean disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates both buttons and the picture box, applies their layout from the form resources
        /// and wires the button clicks. The picture box is added after the buttons, so the buttons
        /// stay in front of it.
        /// </summary>
        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PageStartseiteView));
            BT_ProjektNeu = new Button();
            BT_ProjektOeffnen = new Button();
            IMG_Background = new PictureBox();
            ((ISupportInitialize)IMG_Background).BeginInit();
            this.SuspendLayout();
            //
            // BT_ProjektNeu
            //
            BT_ProjektNeu.FlatAppearance.BorderSize = 0;
            BT_ProjektNeu.ForeColor = SystemColors.ControlText;
            resources.ApplyResources(BT_ProjektNeu, "BT_ProjektNeu");
            BT_ProjektNeu.Name = "BT_ProjektNeu";
            BT_ProjektNeu.UseVisualStyleBackColor = true;
            BT_ProjektNeu.Click += BT_ProjektNeu_Click;
            //
            // BT_ProjektOeffnen
            //
            resources.ApplyResources(BT_ProjektOeffnen, "BT_ProjektOeffnen");
            BT_ProjektOeffnen.Name = "BT_ProjektOeffnen";
            BT_ProjektOeffnen.UseVisualStyleBackColor = true;
            BT_ProjektOeffnen.Click += BT_ProjektOeffnen_Click;
            //
            // IMG_Background
            //
            resources.ApplyResources(IMG_Background, "IMG_Background");
            IMG_Background.Name = "IMG_Background";
            IMG_Background.TabStop = false;
            //
            // PageStartseiteView
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(BT_ProjektOeffnen);
            this.Controls.Add(BT_ProjektNeu);
            this.Controls.Add(IMG_Background);
            this.Name = "PageStartseiteView";
            ((ISupportInitialize)IMG_Background).EndInit();
            this.ResumeLayout(false);
        }
    }
}
