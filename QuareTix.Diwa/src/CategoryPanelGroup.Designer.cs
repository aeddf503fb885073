#region

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace QuareTix.Diwa
{
    internal partial class CategoryPanelGroup
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // CategoryPanelGroup
            // 
            AutoScaleDimensions = new SizeF      (8F, 20F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "CategoryPanelGroup";
            Size = new Size      (545, 410);
            ResumeLayout(false);
        }
    }
}
