partial class OverlayForm
{
    private void InitializeComponent()
    {
        this.SuspendLayout();
        this.Cursor = System.Windows.Forms.Cursors.Cross;
        this.DoubleBuffered = true;
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
        this.TopMost = true;
        this.ResumeLayout(false);
    }
}
