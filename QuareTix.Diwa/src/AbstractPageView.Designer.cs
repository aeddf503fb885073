namespace QuareTix.Diwa
{
    partial class AbstractPageView
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AbstractPageView));
            this.SuspendLayout();
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "AbstractPageView";
            this.Resize += new System.EventHandler(this.AbstractPageView_Resize);
            this.ResumeLayout(false);

        }
    }
}
