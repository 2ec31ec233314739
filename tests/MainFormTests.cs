/*
 * Tests MainForm by reaching its private fields through reflection by name and calling protected
 * Control event methods, then checking the hex text box and the preview panel together. xUnit
 * builds a new test class instance for each test, so every test gets a fresh form that is shown in
 * the constructor and disposed afterwards. The assembly attribute runs the tests one after
 * another.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// Mono's Windows Forms is not thread-safe: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MainFormTests : IDisposable
{
    /// <summary>
    /// Matches private instance fields for Get and protected instance methods such as OnClick for
    /// Raise.
    /// </summary>
    const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
    readonly MainForm form = new MainForm();

    public MainFormTests()
    {
        form.Show();
    }

    public void Dispose()
    {
        form.Dispose();
    }

    /// <summary>
    /// The field is found by its exact name. A misspelled name makes GetField return null, so the
    /// test fails with NullReferenceException instead of an assertion.
    /// </summary>
    T Get<T>(string field)
    {
        return (T)typeof(MainForm).GetField(field, Private).GetValue(form);
    }

    /// <summary>
    /// Invokes a protected On... method so the control's handlers run as if the user acted.
    /// Overrides still run through virtual dispatch.
    /// </summary>
    static void Raise(Control control, string method, EventArgs e)
    {
        typeof(Control).GetMethod(method, Private).Invoke(control, new object[] { e });
    }

    /// <summary>
    /// Compares ToArgb values because Color equality treats a named color and an unnamed color with
    /// the same ARGB as different.
    /// </summary>
    void AssertColor(string hex)
    {
        Assert.Equal(hex, Get<TextBox>("hexSubValue").Text);
        Assert.Equal(ColorTranslator.FromHtml("#" + hex).ToArgb(), Get<Panel>("colorSpace").BackColor.ToArgb());
    }

    [Fact]
    public void StartListsSortedKnownColorsAndAppliesDefaults()
    {
        // Expected: every KnownColor name, sorted with the default string comparison.
        string[] names = Enum.GetNames(typeof(KnownColor));
        Array.Sort(names);
        ComboBox list = Get<ComboBox>("colorList");
        Assert.Equal(names, list.Items.Cast<string>());
        Assert.Equal(0, list.SelectedIndex);
        Assert.False(list.Enabled);
        Assert.Equal(ColorTranslator.FromHtml("#336699").ToArgb(), Get<Panel>("colorBackground").BackColor.ToArgb());
        AssertColor("000000");
    }

    [Fact]
    public void SlidersAndBoxesMixTheColor()
    {
        // Red 255, green left at 0 and blue 16 give FF, 00, 10.
        Get<TrackBar>("redSlider").Value = 255;
        Get<TrackBar>("blueSlider").Value = 16;
        AssertColor("FF0010");
        // Setting the box also moves its slider; 128 is 0x80, which gives FF8010.
        Get<TextBox>("g_value").Text = "128";
        Assert.Equal(128, Get<TrackBar>("greenSlider").Value);
        AssertColor("FF8010");
    }

    [Fact]
    public void BoxWithoutANumberFrom0To255LeavesTheColor()
    {
        TextBox box = Get<TextBox>("r_value");
        // 12 is 0x0C, so red alone reads 0C0000, and each rejected text must keep that color.
        box.Text = "12";
        foreach (string bad in new[] { "", "abc", "300", "-1" })
        {
            box.Text = bad;
            AssertColor("0C0000");
        }
    }

    [Fact]
    public void CopyPutsTheHexValueOnTheClipboard()
    {
        Button copy = Get<Button>("copyButton");
        Get<TrackBar>("redSlider").Value = 255;
        copy.PerformClick();
        Assert.Equal("FF0000", Clipboard.GetText());
        Assert.Equal("Copied", copy.Text);
        Get<CheckBox>("showHexSign").Checked = true;
        // With showHexSign checked, the copied text gains a leading "#".
        Get<ToolStripMenuItem>("contextMenu_copyHex").PerformClick();
        Assert.Equal("#FF0000", Clipboard.GetText());
        // The label is restored by a timer that fires only while messages are pumped, so this
        // waits at most 30 × 100 ms = 3 s.
        for (int i = 0; i < 30 && copy.Text != "Copy"; i++)
        {
            System.Threading.Thread.Sleep(100);
            Application.DoEvents();
        }
        Assert.Equal("Copy", copy.Text);
    }

    [Fact]
    public void PickingTakesThePixelUnderTheCursor()
    {
        using (Form target = new Form { BackColor = ColorTranslator.FromHtml("#123456"), StartPosition = FormStartPosition.Manual, Location = new Point(500, 300) })
        {
            target.Show();
            Application.DoEvents();
            // The cursor sits 50 pixels right of and below the target window's corner, over its
            // #123456 background.
            Cursor.Position = new Point(550, 350);
            Get<ToolStripMenuItem>("contextMenu_pickColor").PerformClick();
            OverlayForm overlay = Get<OverlayForm>("zoomWindow");
            Assert.True(overlay.Visible);
            // One click on the overlay ends the pick. The overlay is then hidden but kept, and
            // pollTimer stops.
            Raise(overlay, "OnClick", EventArgs.Empty);
            AssertColor("123456");
            Assert.False(overlay.Visible || overlay.IsDisposed || Get<System.Windows.Forms.Timer>("pollTimer").Enabled);
        }
    }

    [Fact]
    public void KnownColorIsUsableOnlyWhileChecked()
    {
        ComboBox list = Get<ComboBox>("colorList");
        CheckBox useKnownColor = Get<CheckBox>("useKnownColor");
        useKnownColor.Checked = true;
        list.SelectedItem = "Red";
        AssertColor("FF0000");
        useKnownColor.Checked = false;
        Assert.False(list.Enabled);
        list.SelectedItem = "Blue";
        AssertColor("FF0000");
    }

    [Fact]
    public void MenuTogglesTopMostAndExitToTray()
    {
        // The tray icon shares the form's own context menu.
        Assert.Same(form.ContextMenuStrip, Get<NotifyIcon>("notifyIcon1").ContextMenuStrip);
        ToolStripMenuItem onTop = Get<ToolStripMenuItem>("contextMenu_alwaysOnTop");
        onTop.PerformClick();
        Assert.False(form.TopMost);
        onTop.PerformClick();
        Assert.True(form.TopMost);
        // Close only hides the form until exit-to-tray is chosen; after that, Close disposes it.
        form.Close();
        Assert.False(form.Visible || form.IsDisposed);
        Get<ToolStripMenuItem>("contextMenu_exitToTray").PerformClick();
        form.Show();
        form.Close();
        Assert.True(form.IsDisposed);
    }

    [Fact]
    public void DraggingWithTheLeftButtonMovesTheWindow()
    {
        Point start = form.Location;
        // A right-button drag must not move the window.
        Raise(form, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, 10, 10, 0));
        Raise(form, "OnMouseMove", new MouseEventArgs(MouseButtons.Right, 0, 50, 50, 0));
        Assert.Equal(start, form.Location);
        // Pressing at (10,10) and moving to (40,30) shifts the window by (30,20). Movement after
        // release is ignored.
        Raise(form, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
        Raise(form, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 40, 30, 0));
        Raise(form, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 40, 30, 0));
        Raise(form, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 90, 90, 0));
        Assert.Equal(new Point(start.X + 30, start.Y + 20), form.Location);
    }
}
