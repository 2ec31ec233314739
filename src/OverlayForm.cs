using System.Drawing.Imaging;
using System.Windows.Forms;

public sealed partial class OverlayForm : Form
{
    #region Windows Constructor
    /// <summary>
    /// MainForm creates one instance in its constructor and handles its Click.
    /// </summary>
    public OverlayForm()
    {
        InitializeComponent();
    }
    #endregion
}
