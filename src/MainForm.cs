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
    bool dragWindow;
    Color Default_336699, Default_000000;
    OverlayForm zoomWindow;
    private string colorText;
    /// <summary>
    /// This is a separate instance from Settings.Default, and each instance keeps its own loaded
    /// copy of the stored values.
    /// </summary>
    private Color_Picker.Properties.Settings setting = new Color_Picker.Properties.Settings();
    #endregion

    public MainForm()
    {
        InitializeComponent();
        dragWindow = false;
        // Runs after InitializeComponent so any controls the handler touches already exist. It
        // gets a null sender and null event args, so the handler must not read either.
        defaultColors_Click(null, null);
        // One overlay is created here for the life of the main window; its clicks go to
        // zoomWindow_Click.
        zoomWindow = new OverlayForm();
        zoomWindow.Click += new System.EventHandler(zoomWindow_Click);
        //The KnownColors list is sorted and is added to the combobox
        string[] Known_Colors = GetValues(typeof(System.Drawing.KnownColor));
        // Array.Sort on strings uses the current culture's comparison, so the list order can
        // differ between locales.
        System.Array.Sort(Known_Colors);
        colorList.Items.AddRange(Known_Colors);
        // Setting SelectedIndex to 0 on an empty list would throw ArgumentOutOfRangeException.
        if (colorList.Items.Count > 0)
            colorList.SelectedIndex = 0;
    }
    //Releases the window components when main window is closed, do not remove, or it will leak
    protected override void Dispose(bool disposing)
    {
        // Managed components are released only on an explicit Dispose, when disposing is true.
        // components stays null if the designer created nothing that needs it.
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

}
