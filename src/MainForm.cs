/*
 * Lets the user choose a colour with sliders, number boxes, a known-colour list, the standard
 * colour dialog, or by picking a pixel from the screen. It shows the result as a preview and as a
 * hex string that can be copied. Every path ends in SetColor, which updates all the controls
 * together and keeps colorText current for copying. Screen picking goes through OverlayForm: the
 * screen is captured once, then pollTimer samples that capture under the cursor until the overlay
 * is clicked. When exit-to-tray is checked, a user close hides the form instead of closing it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed partial class MainForm : Form
{
    #region UI Stuff
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Panel colorSpace;
    private System.Windows.Forms.TrackBar redSlider;
    private System.Windows.Forms.TrackBar greenSlider;
    private System.Windows.Forms.TrackBar blueSlider;
    private System.Windows.Forms.TextBox r_value;
    private System.Windows.Forms.TextBox g_value;
    private System.Windows.Forms.TextBox b_value;
    private System.Windows.Forms.TextBox hexSubValue;
    private System.Windows.Forms.Button copyButton;
    private System.Windows.Forms.Label rLabel;
    private System.Windows.Forms.Label gLabel;
    private System.Windows.Forms.Label bLabel;
    private System.Windows.Forms.ColorDialog colorDialog;
    private System.Windows.Forms.NotifyIcon notifyIcon1;
    private System.Windows.Forms.ContextMenuStrip contextMenu;
    private System.Windows.Forms.ToolStripMenuItem contextMenu_about;
    private System.Windows.Forms.ToolStripMenuItem contextMenu_exit;
    private System.Windows.Forms.ToolStripMenuItem contextMenu_pickColor;
    private System.Windows.Forms.ToolStripMenuItem contextMenu_alwaysOnTop;
    private System.Windows.Forms.ToolStripMenuItem contextMenu_exitToTray;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.Label selectedColor;
    private System.Windows.Forms.Timer pollTimer;
    private System.Windows.Forms.Panel colorBackground;
    private System.Windows.Forms.Label rLabel2;
    private System.Windows.Forms.Label gLabel2;
    private System.Windows.Forms.Label bLabel2;
    private System.Windows.Forms.CheckBox showZoom;
    private System.Windows.Forms.Label hexLabel;
    private System.Windows.Forms.ToolStripMenuItem contextMenu_copyHex;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
    private System.Windows.Forms.ToolTip toolTip;
    private System.Windows.Forms.CheckBox showHexSign;
    private System.Windows.Forms.Timer copyTimer;
    private System.Windows.Forms.Button setCustomColors;
    private System.Windows.Forms.CheckBox useKnownColor;
    private System.Windows.Forms.ComboBox colorList;
    private System.Windows.Forms.Label defaultRed;
    private System.Windows.Forms.LinkLabel defaultColors;
    #endregion
    #region Own variables
    /// <summary>
    /// True only between a left-button press and the next release; MainForm_MouseMove moves the
    /// window only while it is set.
    /// </summary>
    bool dragWindow;
    /// <summary>
    /// Press position in client coordinates, which stays under the cursor while dragging.
    /// </summary>
    Point dragStart;
    Color Default_336699, Default_000000;
    OverlayForm zoomWindow;
    /// <summary>
    /// Hex digits without '#', written only by SetColor; copyButton_Click adds the sign when
    /// showHexSign is checked.
    /// </summary>
    private string colorText;
    private Color_Picker.Properties.Settings setting = new Color_Picker.Properties.Settings();
    #endregion

    public MainForm()
    {
        InitializeComponent();
        dragWindow = false;
        // Needs the controls made by InitializeComponent. It runs SetColor, so colorText is
        // "000000" before any copy can happen.
        defaultColors_Click(null, null);
        zoomWindow = new OverlayForm();
        zoomWindow.Click += new System.EventHandler(zoomWindow_Click);
        //The KnownColors list is sorted and is added to the combobox
        string[] Known_Colors = Enum.GetNames(typeof(System.Drawing.KnownColor));
        // Alphabetical order. Setting SelectedIndex raises SelectedIndexChanged, which applies the
        // colour only if useKnownColor is checked.
        System.Array.Sort(Known_Colors);
        colorList.Items.AddRange(Known_Colors);
        if (colorList.Items.Count > 0)
            colorList.SelectedIndex = 0;
    }
    //Releases the window components when main window is closed, do not remove, or it will leak
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Sets the colour for every job that changes it: sliders, boxes, preview and hex value.
    /// </summary>
    private void SetColor(Color color)
    {
        redSlider.Value = color.R;
        greenSlider.Value = color.G;
        blueSlider.Value = color.B;
        r_value.Text = color.R.ToString();
        g_value.Text = color.G.ToString();
        b_value.Text = color.B.ToString();
        // Rebuilding from R, G and B drops alpha, so a known colour with transparency still
        // previews as opaque.
        colorSpace.BackColor = Color.FromArgb(color.R, color.G, color.B);
        // X2 pads each channel to two uppercase hex digits. R=0x33, G=0x66, B=0x99 gives "336699".
        colorText = string.Format("{0:X2}{1:X2}{2:X2}", color.R, color.G, color.B);
        hexSubValue.Text = colorText;
    }

    private void slider_ValueChanged(object sender, EventArgs e)
    {
        SetColor(Color.FromArgb(redSlider.Value, greenSlider.Value, blueSlider.Value));
    }

    private void value_TextChanged(object sender, EventArgs e)
    {
        int value;
        // Accepts only whole numbers from 0 to 255. Text such as "300" or "ab" leaves the slider
        // as it was. Any sender other than r_value or g_value drives the blue slider.
        if (int.TryParse(((TextBox)sender).Text, out value) && value >= 0 && value <= 255)
        {
            (sender == r_value ? redSlider : sender == g_value ? greenSlider : blueSlider).Value = value;
        }
    }

    private void copyButton_Click(object sender, EventArgs e)
    {
        // colorText is never empty here because the constructor already set it, which matters
        // because Clipboard.SetText throws on an empty string.
        Clipboard.SetText((showHexSign.Checked ? "#" : "") + colorText);
        copyButton.Text = "Copied";
        // copyTimer_Tick puts the label back after one interval.
        copyTimer.Start();
    }

    private void copyTimer_Tick(object sender, EventArgs e)
    {
        // Stopping on the first tick makes the timer fire once per copy.
        copyTimer.Stop();
        copyButton.Text = "Copy";
    }

    private void contextMenu_pickColor_Click(object sender, EventArgs e)
    {
        // Lets the menu close before the capture.
        Application.DoEvents();
        // The capture is a still snapshot: PixelAt reads this bitmap, not the live screen, until
        // the next pick.
        zoomWindow.CaptureScreen();
        zoomWindow.Zoom = showZoom.Checked;
        zoomWindow.Show();
        // Keeps the colour under the cursor in sight above the overlay.
        BringToFront();
        // Runs until zoomWindow_Click stops it, and each tick samples the captured pixel under the
        // cursor.
        pollTimer.Start();
    }

    private void pollTimer_Tick(object sender, EventArgs e)
    {
        SetColor(zoomWindow.PixelAt(Cursor.Position));
        if (zoomWindow.Zoom)
        {
            // A repaint is only needed for the magnifier, which OnPaint draws next to the cursor.
            zoomWindow.Invalidate();
        }
    }

    private void zoomWindow_Click(object sender, EventArgs e)
    {
        // Stopped before hiding so no later tick samples after the pick. Hide leaves the overlay's
        // bounds and image in place, so PixelAt can still map the click position.
        pollTimer.Stop();
        zoomWindow.Hide();
        SetColor(zoomWindow.PixelAt(Cursor.Position));
    }

    private void useKnownColor_CheckedChanged(object sender, EventArgs e)
    {
        colorList.Enabled = useKnownColor.Checked;
    }

    private void colorList_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (useKnownColor.Checked)
        {
            SetColor(Color.FromName(colorList.SelectedItem.ToString()));
        }
    }

    private void setCustomColors_Click(object sender, EventArgs e)
    {
        // Opens the dialog on the current preview colour; Cancel leaves everything unchanged.
        colorDialog.Color = colorSpace.BackColor;
        if (colorDialog.ShowDialog() == DialogResult.OK)
        {
            SetColor(colorDialog.Color);
        }
    }

    /// <summary>
    /// Also called from the constructor with null arguments, which it never reads.
    /// </summary>
    private void defaultColors_Click(object sender, EventArgs e)
    {
        Default_336699 = Color.FromArgb(0x33, 0x66, 0x99);
        Default_000000 = Color.FromArgb(0, 0, 0);
        // Only the backdrop panel gets 336699; the chosen colour resets to black.
        colorBackground.BackColor = Default_336699;
        SetColor(Default_000000);
    }

    private void contextMenu_alwaysOnTop_CheckedChanged(object sender, EventArgs e)
    {
        TopMost = contextMenu_alwaysOnTop.Checked;
    }

    private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        // Only a user close is turned into hiding. Application.Exit from the tray menu reports
        // ApplicationExitCall, so the form closes.
        if (contextMenu_exitToTray.Checked && e.CloseReason == CloseReason.UserClosing)
        {
            e.Cancel = true;
            Hide();
        }
        else
        {
            // Mono's NotifyIcon.Dispose leaves the icon in a running tray, and removing it at exit
            // then crashes.
            notifyIcon1.Visible = false;
        }
    }

    /// <summary>
    /// Restores the window hidden by MainForm_FormClosing and brings it to the front.
    /// </summary>
    private void notifyIcon1_DoubleClick(object sender, EventArgs e)
    {
        Show();
        Activate();
    }

    private void contextMenu_about_Click(object sender, EventArgs e)
    {
        MessageBox.Show(Application.ProductName + " " + Application.ProductVersion, "About");
    }

    private void contextMenu_exit_Click(object sender, EventArgs e)
    {
        Application.Exit();
    }

    private void MainForm_MouseDown(object sender, MouseEventArgs e)
    {
        // Only the left button starts a drag; any other button clears the flag.
        dragWindow = e.Button == MouseButtons.Left;
        dragStart = e.Location;
    }

    private void MainForm_MouseMove(object sender, MouseEventArgs e)
    {
        if (dragWindow)
        {
            // Keeps the grab point under the cursor. Pressed at (10, 10), a move to (15, 12)
            // shifts the window 5 right and 2 down, after which the cursor is again at (10, 10) in
            // client terms.
            Location = new Point(Left + e.X - dragStart.X, Top + e.Y - dragStart.Y);
        }
    }

    private void MainForm_MouseUp(object sender, MouseEventArgs e)
    {
        dragWindow = false;
    }
}
