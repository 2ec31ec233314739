using System.Drawing;
using System.Drawing.Drawing2D;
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

    /// <summary>
    /// While set, the window draws a magnified view of the pixels round the cursor.
    /// </summary>
    public bool Zoom;

    /// <summary>
    /// Captures the whole screen as the background, and sizes the window to cover it.
    /// </summary>
    public void CaptureScreen()
    {
        Rectangle screen = SystemInformation.VirtualScreen;
        Bitmap capture = new Bitmap(screen.Width, screen.Height, PixelFormat.Format32bppArgb);
        using (Graphics graphics = Graphics.FromImage(capture))
        {
            graphics.CopyFromScreen(screen.Location, Point.Empty, screen.Size);
        }
        BackgroundImage?.Dispose();
        BackgroundImage = capture;
        Bounds = screen;
    }

    /// <summary>
    /// The captured colour at a point of the screen.
    /// </summary>
    public Color PixelAt(Point point)
    {
        return ((Bitmap)BackgroundImage).GetPixel(point.X - Left, point.Y - Top);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        if (Zoom)
        {
            Point cursor = PointToClient(Cursor.Position);
            Rectangle view = new Rectangle(cursor.X + 16, cursor.Y + 16, 120, 120);
            e.Graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
            e.Graphics.PixelOffsetMode = PixelOffsetMode.Half;
            e.Graphics.DrawImage(BackgroundImage, view, new Rectangle(cursor.X - 7, cursor.Y - 7, 15, 15), GraphicsUnit.Pixel);
            e.Graphics.DrawRectangle(Pens.Black, view);
        }
    }
}
