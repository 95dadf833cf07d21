/*
 * Drives one real frmFreeDB per test through its named controls: it clicks buttons, changes the
 * drive combo box, and reads the track list, labels and status strip. xUnit builds a new FormTests
 * for each test, so the constructor gives every test its own drive folder and form, and Dispose
 * closes the form and deletes the folder. The environment variables are set before the form is
 * built because the stub FreeDB reads CSFREEDB_DRIVES in its constructor. Dialogs lets a test
 * count and dismiss the message boxes an action opens instead of blocking on them.
 */
namespace CSFreeDBExampleVB.Tests;

using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

// Every test drives one frmFreeDB as Program starts it: drive D is the sample disc of stubs/drives,
// E holds no disc, F a disc that the sample database (stubs/freedb) does not know.
public class FormTests : IDisposable
{
    /// <summary>
    /// Four folders up from the test output folder is the repository root, which holds stubs/drives
    /// and stubs/freedb.
    /// </summary>
    private static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
    /// <summary>
    /// A GUID in the name gives each test instance a folder of its own, so tests never share drive
    /// files.
    /// </summary>
    private readonly string drives = Path.Combine(Path.GetTempPath(), "csfreedb-drives-" + Guid.NewGuid().ToString("N"));
    private readonly frmFreeDB form;

    public FormTests()
    {
        Directory.CreateDirectory(drives);
        File.Copy(Path.Combine(Root, "stubs/drives/D.toc"), Path.Combine(drives, "D.toc"));
        // An empty TOC has no lines, so CDIsReady, which needs more than one line, reports drive E
        // as not ready.
        File.WriteAllText(Path.Combine(drives, "E.toc"), "");
        // Drive F holds two audio tracks starting at frames 150 and 20000, with the lead-out at
        // 40000.
        File.WriteAllText(Path.Combine(drives, "F.toc"), "150 Audio\n20000 Audio\n40000\n");
        Environment.SetEnvironmentVariable("CSFREEDB_DRIVES", drives);
        Environment.SetEnvironmentVariable("CSFREEDB_DATABASE", Path.Combine(Root, "stubs/freedb"));
        form = new frmFreeDB();
        form.Show();
    }

    public void Dispose()
    {
        form.Close();
        Directory.Delete(drives, true);
    }

    /// <summary>
    /// Find searches nested controls too, and Single throws if the name is missing or used twice.
    /// </summary>
    private T Find<T>(string name) => (T)(object)form.Controls.Find(name, true).Single();

    private ListView Tracks => Find<ListView>("lstTracks");

    private string Status => Find<StatusStrip>("statusStrip1").Items[0].Text;

    /// <summary>
    /// Column 1 of each row holds the file name after a refresh and the FreeDB track name after a
    /// lookup.
    /// </summary>
    private string[] Names => Tracks.Items.Cast<ListViewItem>().Select(item => item.SubItems[1].Text).ToArray();

    private void Click(string button) => Find<Button>(button).PerformClick();

    // Runs the action and closes each message box it opens; returns how many it opened.
    private int Dialogs(Action action)
    {
        int count = 0;
        // A Windows Forms timer ticks on the UI thread while a modal message box pumps messages.
        // Each tick closes every form other than the main one, which lets the blocked action
        // return.
        using var timer = new Timer { Interval = 100 };
        timer.Tick += (sender, e) =>
        {
            foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList())
            {
                count++;
                dialog.Close();
            }
        };
        timer.Start();
        action();
        return count;
    }

    [Fact]
    public void Start_ListsDrivesAndFirstDriveTracks()
    {
        Assert.Equal(new[] { @"D:\", @"E:\", @"F:\" }, Find<ComboBox>("cboDevice").Items.Cast<string>());
        Assert.Equal(5, Tracks.Items.Count);
    }

    [Fact]
    public void Refresh_ListsEachTrackOfTheSelectedDrive()
    {
        Click("btnRefresh");
        // 41588064 bytes / 2352 = 17682 frames, and 17682 / 75 = 235.76 s, which shows as
        // 00:03:55.
        Assert.Equal(new[] { "1", "Track01.cda", "00:03:55", "41588064", "Audio", @"D:\Track01.cda" },
            Tracks.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
        // 64233120 / 2352 = 27310 frames, which is 364.13 s, or 00:06:04.
        Assert.Equal(new[] { "5", "Track05.cda", "00:06:04", "64233120", "Data", @"D:\Track05.cda" },
            Tracks.Items[4].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
    }

    [Fact]
    public void DriveWithNoDisc_ShowsNotReady()
    {
        // Selecting drive E gives one not-ready box, and the lookup gives another. The artist
        // label keeps its default text.
        Assert.Equal(1, Dialogs(() => Find<ComboBox>("cboDevice").SelectedIndex = 1));
        Assert.Equal(1, Dialogs(() => Click("cmdLoadFreeDB")));
        Assert.Equal("Artist", Find<Label>("lblArtist").Text);
    }

    [Fact]
    public void Open_ClearsTheListAndTheDriveIsNotReady()
    {
        Click("btnOpen");
        Assert.Empty(Tracks.Items);
        // With the tray open the drive is not ready, so a refresh shows one message box and lists
        // nothing.
        Assert.Equal(1, Dialogs(() => Click("btnRefresh")));
        Assert.Empty(Tracks.Items);
    }

    [Fact]
    public void Close_MakesTheDriveReadyAgain()
    {
        Click("btnOpen");
        Click("btnClose");
        Assert.Empty(Tracks.Items);
        // Closing the tray leaves the list empty until a refresh, which then succeeds with no
        // message box.
        Assert.Equal(0, Dialogs(() => Click("btnRefresh")));
        Assert.Equal(5, Tracks.Items.Count);
    }

    private static readonly string[] SampleNames = { "Lead-In Blues", "Frames Per Second", "Table of Contents", "Lead-Out Groove", "Data Track" };

    private void AssertSampleAlbum()
    {
        Assert.Equal(SampleNames, Names);
        Assert.Equal("Artist: The Sample Players", Find<Label>("lblArtist").Text);
        Assert.Equal("Album: Plain Files", Find<Label>("lblAlbum").Text);
        // The disc ID is shown as eight lowercase hex digits.
        Assert.Equal("DiscID: 3c052205", Find<Label>("lblAlbumDiscID").Text);
    }

    [Fact]
    public void LoadFreeDB_NamesTheTracksAndEndsOnDone()
    {
        Click("cmdLoadFreeDB");
        AssertSampleAlbum();
        Assert.Equal("Done.", Status);
    }

    [Fact]
    public void LoadFreeDBAsync_NamesTheTracksFromTheReturnedInfo()
    {
        Click("cmdLoadFreeDBAsync");
        AssertSampleAlbum();
    }

    [Fact]
    public void LoadFreeDB_AfterOpenAndCloseClearedTheList_StillShowsTheAlbum()
    {
        Click("btnOpen");
        Click("btnClose");
        Click("cmdLoadFreeDB");
        Assert.Equal("Done.", Status);
        Click("cmdLoadFreeDBAsync");
        // After the list is cleared, the async lookup still sets the album labels but leaves the
        // track list empty.
        Assert.Empty(Tracks.Items);
        Assert.Equal("DiscID: 3c052205", Find<Label>("lblAlbumDiscID").Text);
    }

    [Fact]
    public void UnknownDisc_ShowsTheLookupError()
    {
        Find<ComboBox>("cboDevice").SelectedIndex = 2;
        Assert.Equal(1, Dialogs(() => Click("cmdLoadFreeDB")));
        Assert.Equal("Artist", Find<Label>("lblArtist").Text);
        // The status ends on the lookup's error text followed by its error number in parentheses.
        Assert.Equal("disc not found(12)", Status);
    }
}
