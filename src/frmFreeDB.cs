/*
 * Windows Forms window that lists the audio tracks on a chosen CD drive and fills in track names,
 * artist, album and disc ID through a CSFreeDBLib.FreeDB component. Each control sits in a backing
 * field behind a property whose setter moves event subscriptions from the old instance to the new
 * one, so InitializeComponent assigning the controls is what wires the click and selection
 * handlers. The component itself is only created in the Load handler, and every drive call passes
 * the combo box's SelectedIndex as the drive number. LoadCDTracks builds one row per track first;
 * the lookup handlers then overwrite only the name column of rows that already exist.
 */
namespace CSFreeDBExampleVB;

using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

[DesignerGenerated()]
public class frmFreeDB : Form
{

    // Form overrides dispose to clean up the component list.
    [DebuggerNonUserCode()]
    protected override void Dispose(bool disposing)
    {
        // The finally block makes sure the base Form cleanup still runs even if disposing the
        // component container throws.
        try
        {
            if (disposing && components is not null)
            {
                components.Dispose();
            }
        }
        finally
        {
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Load is subscribed before InitializeComponent, so frmFreeDB_Load runs only when the form is
    /// first shown, after every control exists and has its handlers attached.
    /// </summary>
    public frmFreeDB() : base()
    {
        Load += frmFreeDB_Load;
        InitializeComponent();
    }

    // Required by the Windows Form Designer
    private IContainer components;

    /// <summary>
    /// All controls are created first, then layout and picture-box initialisation are suspended, so
    /// the property settings below are applied in one pass when ResumeLayout and EndInit run at the
    /// end.
    /// </summary>
    [DebuggerStepThrough()]
    private void InitializeComponent()
    {
        var resources = new ComponentResourceManager(typeof(frmFreeDB));
        label3 = new Label();
        label2 = new Label();
        pictureBox2 = new PictureBox();
        toolStripStatusLabel1 = new ToolStripStatusLabel();
        statusStrip1 = new StatusStrip();
        cboDevice = new ComboBox();
        lblDevice = new Label();
        cTrackFile = new ColumnHeader();
        cTrackType = new ColumnHeader();
        cTrackSize = new ColumnHeader();
        cTrackTime = new ColumnHeader();
        pictureBox1 = new PictureBox();
        cTrackName = new ColumnHeader();
        cmdOrderLicense = new Button();
        lblAlbumDiscID = new Label();
        lblArtist = new Label();
        lblAlbum = new Label();
        btnRefresh = new Button();
        btnClose = new Button();
        btnOpen = new Button();
        cmdLoadFreeDB = new Button();
        cmdLoadFreeDBAsync = new Button();
        lstTracks = new ListView();
        cTrackNum = new ColumnHeader();
        grpSource = new GroupBox();
        ((ISupportInitialize)pictureBox2).BeginInit();
        statusStrip1.SuspendLayout();
        ((ISupportInitialize)pictureBox1).BeginInit();
        grpSource.SuspendLayout();
        SuspendLayout();
        // 
        // label3
        // 
        label3.AutoSize = true;
        label3.BackColor = Color.FromArgb(64, 64, 64);
        label3.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
        label3.ForeColor = Color.White;
        label3.Location = new Point(153, 16);
        label3.Name = "label3";
        label3.Size = new Size(510, 16);
        label3.TabIndex = 294;
        label3.Text = ".NET component to get the information about Audio CD using the FreeDB.";
        // 
        // label2
        // 
        label2.AutoSize = true;
        label2.BackColor = Color.FromArgb(64, 64, 64);
        label2.Font = new Font("Microsoft Sans Serif", 15.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
        label2.ForeColor = Color.White;
        label2.Location = new Point(12, 9);
        label2.Name = "label2";
        label2.Size = new Size(135, 25);
        label2.TabIndex = 293;
        label2.Text = "CSFreeDB |";
        // 
        // pictureBox2
        // 
        pictureBox2.BackColor = SystemColors.ActiveBorder;
        pictureBox2.Location = new Point(-26, 7);
        pictureBox2.Name = "pictureBox2";
        pictureBox2.Size = new Size(957, 45);
        pictureBox2.TabIndex = 296;
        pictureBox2.TabStop = false;
        // 
        // toolStripStatusLabel1
        // 
        toolStripStatusLabel1.Name = "toolStripStatusLabel1";
        toolStripStatusLabel1.Size = new Size(42, 17);
        toolStripStatusLabel1.Text = "Ready.";
        // 
        // statusStrip1
        // 
        statusStrip1.Items.AddRange(new ToolStripItem[] { toolStripStatusLabel1 });
        statusStrip1.Location = new Point(0, 457);
        statusStrip1.Name = "statusStrip1";
        statusStrip1.Size = new Size(818, 22);
        statusStrip1.TabIndex = 292;
        statusStrip1.Text = "statusStrip1";
        // 
        // cboDevice
        // 
        cboDevice.DropDownStyle = ComboBoxStyle.DropDownList;
        cboDevice.Font = new Font("Microsoft Sans Serif", 8.25f);
        cboDevice.FormattingEnabled = true;
        cboDevice.Location = new Point(22, 46);
        cboDevice.Name = "cboDevice";
        cboDevice.Size = new Size(750, 21);
        cboDevice.TabIndex = 175;
        // 
        // lblDevice
        // 
        lblDevice.AutoSize = true;
        lblDevice.Location = new Point(22, 27);
        lblDevice.Name = "lblDevice";
        lblDevice.Size = new Size(44, 13);
        lblDevice.TabIndex = 174;
        lblDevice.Text = "Device:";
        // 
        // cTrackFile
        // 
        cTrackFile.Text = "Track File";
        cTrackFile.Width = 160;
        // 
        // cTrackType
        // 
        cTrackType.Text = "Track Type";
        cTrackType.Width = 100;
        // 
        // cTrackSize
        // 
        cTrackSize.Text = "Track Size";
        cTrackSize.Width = 100;
        // 
        // cTrackTime
        // 
        cTrackTime.Text = "Track Time";
        cTrackTime.Width = 120;
        // 
        // pictureBox1
        // 
        pictureBox1.BackColor = Color.FromArgb(64, 64, 64);
        pictureBox1.Location = new Point(-36, -1);
        pictureBox1.Name = "pictureBox1";
        pictureBox1.Size = new Size(957, 45);
        pictureBox1.TabIndex = 295;
        pictureBox1.TabStop = false;
        // 
        // cTrackName
        // 
        cTrackName.Text = "Track Name";
        cTrackName.Width = 120;
        // 
        // cmdOrderLicense
        // 
        cmdOrderLicense.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 177);
        cmdOrderLicense.Image = (Image)resources.GetObject("cmdOrderLicense.Image");
        cmdOrderLicense.ImageAlign = ContentAlignment.MiddleLeft;
        cmdOrderLicense.Location = new Point(612, 17);
        cmdOrderLicense.Name = "cmdOrderLicense";
        cmdOrderLicense.Size = new Size(160, 23);
        cmdOrderLicense.TabIndex = 288;
        cmdOrderLicense.Text = "Order a license online";
        cmdOrderLicense.UseVisualStyleBackColor = true;
        // 
        // lblAlbumDiscID
        // 
        lblAlbumDiscID.AutoSize = true;
        lblAlbumDiscID.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        lblAlbumDiscID.Location = new Point(642, 336);
        lblAlbumDiscID.Name = "lblAlbumDiscID";
        lblAlbumDiscID.Size = new Size(68, 13);
        lblAlbumDiscID.TabIndex = 202;
        lblAlbumDiscID.Text = "AlbumDiscID";
        // 
        // lblArtist
        // 
        lblArtist.AutoSize = true;
        lblArtist.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        lblArtist.Location = new Point(372, 336);
        lblArtist.Name = "lblArtist";
        lblArtist.Size = new Size(30, 13);
        lblArtist.TabIndex = 201;
        lblArtist.Text = "Artist";
        // 
        // lblAlbum
        // 
        lblAlbum.AutoSize = true;
        lblAlbum.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        lblAlbum.Location = new Point(505, 336);
        lblAlbum.Name = "lblAlbum";
        lblAlbum.Size = new Size(36, 13);
        lblAlbum.TabIndex = 200;
        lblAlbum.Text = "Album";
        // 
        // btnRefresh
        // 
        btnRefresh.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 177);
        btnRefresh.Location = new Point(506, 17);
        btnRefresh.Name = "btnRefresh";
        btnRefresh.Size = new Size(100, 23);
        btnRefresh.TabIndex = 199;
        btnRefresh.Text = "Refresh";
        btnRefresh.UseVisualStyleBackColor = true;
        // 
        // btnClose
        // 
        btnClose.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 177);
        btnClose.Location = new Point(397, 17);
        btnClose.Name = "btnClose";
        btnClose.Size = new Size(103, 23);
        btnClose.TabIndex = 198;
        btnClose.Text = "Close";
        btnClose.UseVisualStyleBackColor = true;
        // 
        // btnOpen
        // 
        btnOpen.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 177);
        btnOpen.Location = new Point(288, 17);
        btnOpen.Name = "btnOpen";
        btnOpen.Size = new Size(103, 23);
        btnOpen.TabIndex = 197;
        btnOpen.Text = "Open";
        btnOpen.UseVisualStyleBackColor = true;
        // 
        // cmdLoadFreeDB
        // 
        cmdLoadFreeDB.Font = new Font("Tahoma", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 177);
        cmdLoadFreeDB.Location = new Point(20, 329);
        cmdLoadFreeDB.Name = "cmdLoadFreeDB";
        cmdLoadFreeDB.Size = new Size(132, 27);
        cmdLoadFreeDB.TabIndex = 196;
        cmdLoadFreeDB.Text = "Load FreeDB";
        cmdLoadFreeDB.UseVisualStyleBackColor = true;
        // 
        // cmdLoadFreeDBAsync
        // 
        cmdLoadFreeDBAsync.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 177);
        cmdLoadFreeDBAsync.Location = new Point(158, 329);
        cmdLoadFreeDBAsync.Name = "cmdLoadFreeDBAsync";
        cmdLoadFreeDBAsync.Size = new Size(132, 27);
        cmdLoadFreeDBAsync.TabIndex = 195;
        cmdLoadFreeDBAsync.Text = "Load FreeDB Async";
        cmdLoadFreeDBAsync.UseVisualStyleBackColor = true;
        // 
        // lstTracks
        // 
        lstTracks.Columns.AddRange(new ColumnHeader[] { cTrackNum, cTrackName, cTrackTime, cTrackSize, cTrackType, cTrackFile });
        lstTracks.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        lstTracks.FullRowSelect = true;
        lstTracks.GridLines = true;
        lstTracks.HideSelection = false;
        lstTracks.Location = new Point(22, 82);
        lstTracks.MultiSelect = false;
        lstTracks.Name = "lstTracks";
        lstTracks.Size = new Size(750, 232);
        lstTracks.TabIndex = 176;
        lstTracks.UseCompatibleStateImageBehavior = false;
        lstTracks.View = View.Details;
        // 
        // cTrackNum
        // 
        cTrackNum.Text = "Track Num";
        cTrackNum.Width = 80;
        // 
        // grpSource
        // 
        grpSource.BackColor = SystemColors.Control;
        grpSource.Controls.Add(cmdOrderLicense);
        grpSource.Controls.Add(lblAlbumDiscID);
        grpSource.Controls.Add(lblArtist);
        grpSource.Controls.Add(lblAlbum);
        grpSource.Controls.Add(btnRefresh);
        grpSource.Controls.Add(btnClose);
        grpSource.Controls.Add(btnOpen);
        grpSource.Controls.Add(cmdLoadFreeDB);
        grpSource.Controls.Add(cmdLoadFreeDBAsync);
        grpSource.Controls.Add(lstTracks);
        grpSource.Controls.Add(cboDevice);
        grpSource.Controls.Add(lblDevice);
        grpSource.Location = new Point(12, 68);
        grpSource.Name = "grpSource";
        grpSource.Size = new Size(793, 374);
        grpSource.TabIndex = 291;
        grpSource.TabStop = false;
        grpSource.Text = "Source";
        // 
        // frmFreeDB
        // 
        AutoScaleDimensions = new SizeF(6f, 13f);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(818, 479);
        Controls.Add(label3);
        Controls.Add(label2);
        Controls.Add(statusStrip1);
        Controls.Add(pictureBox1);
        Controls.Add(grpSource);
        Controls.Add(pictureBox2);
        FormBorderStyle = FormBorderStyle.FixedSingle;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "frmFreeDB";
        StartPosition = FormStartPosition.CenterScreen;
        Text = "CSFreeDB - VB Full Example";
        ((ISupportInitialize)pictureBox2).EndInit();
        statusStrip1.ResumeLayout(false);
        statusStrip1.PerformLayout();
        ((ISupportInitialize)pictureBox1).EndInit();
        grpSource.ResumeLayout(false);
        grpSource.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }

    /// <summary>
    /// Every control below pairs a private field with a property. The Synchronized setters lock on
    /// the form instance while the reference is swapped.
    /// </summary>
    private Label _label3;

    private Label label3
    {
        get
        {
            return _label3;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _label3 = value;
        }
    }

    private Label _label2;

    private Label label2
    {
        get
        {
            return _label2;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _label2 = value;
        }
    }

    private PictureBox _pictureBox2;

    private PictureBox pictureBox2
    {
        get
        {
            return _pictureBox2;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _pictureBox2 = value;
        }
    }

    private ToolStripStatusLabel _toolStripStatusLabel1;

    private ToolStripStatusLabel toolStripStatusLabel1
    {
        get
        {
            return _toolStripStatusLabel1;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _toolStripStatusLabel1 = value;
        }
    }

    private StatusStrip _statusStrip1;

    private StatusStrip statusStrip1
    {
        get
        {
            return _statusStrip1;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _statusStrip1 = value;
        }
    }

    /// <summary>
    /// Stays null until frmFreeDB_Load assigns it. Every button and selection handler calls through
    /// FreeDB1, so it has to be set before any of them run.
    /// </summary>
    private CSFreeDBLib.FreeDB _FreeDB1;

    internal virtual CSFreeDBLib.FreeDB FreeDB1
    {
        get
        {
            return _FreeDB1;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            // The same five handler methods are removed from the outgoing component and added to
            // the incoming one, so assigning null detaches everything.
            CSFreeDBLib.FreeDB.FreeDBAlbumEventHandler albumHandler = FreeDB1_FreeDBAlbum;
            CSFreeDBLib.FreeDB.FreeDBDoneEventHandler doneHandler = FreeDB1_FreeDBDone;
            CSFreeDBLib.FreeDB.FreeDBErrorEventHandler errorHandler = FreeDB1_FreeDBError;
            CSFreeDBLib.FreeDB.FreeDBStatusEventHandler statusHandler = FreeDB1_FreeDBStatus;
            CSFreeDBLib.FreeDB.FreeDBTracksEventHandler tracksHandler = FreeDB1_FreeDBTracks;
            if (_FreeDB1 is not null)
            {
                _FreeDB1.FreeDBAlbum -= albumHandler;
                _FreeDB1.FreeDBDone -= doneHandler;
                _FreeDB1.FreeDBError -= errorHandler;
                _FreeDB1.FreeDBStatus -= statusHandler;
                _FreeDB1.FreeDBTracks -= tracksHandler;
            }

            // Detach, then assign, then attach: this keeps exactly one subscription per event,
            // even when the same component is assigned twice.
            _FreeDB1 = value;
            if (_FreeDB1 is not null)
            {
                _FreeDB1.FreeDBAlbum += albumHandler;
                _FreeDB1.FreeDBDone += doneHandler;
                _FreeDB1.FreeDBError += errorHandler;
                _FreeDB1.FreeDBStatus += statusHandler;
                _FreeDB1.FreeDBTracks += tracksHandler;
            }
        }
    }

    private ComboBox _cboDevice;

    internal virtual ComboBox cboDevice
    {
        get
        {
            return _cboDevice;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            // A new drive selection rebuilds the track list through LoadCDTracks.
            EventHandler handler = cboDevice_SelectedIndexChanged;
            if (_cboDevice is not null)
            {
                _cboDevice.SelectedIndexChanged -= handler;
            }

            _cboDevice = value;
            if (_cboDevice is not null)
            {
                _cboDevice.SelectedIndexChanged += handler;
            }
        }
    }

    private Label _lblDevice;

    internal virtual Label lblDevice
    {
        get
        {
            return _lblDevice;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _lblDevice = value;
        }
    }

    private ColumnHeader _cTrackFile;

    private ColumnHeader cTrackFile
    {
        get
        {
            return _cTrackFile;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _cTrackFile = value;
        }
    }

    private ColumnHeader _cTrackType;

    private ColumnHeader cTrackType
    {
        get
        {
            return _cTrackType;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _cTrackType = value;
        }
    }

    private ColumnHeader _cTrackSize;

    private ColumnHeader cTrackSize
    {
        get
        {
            return _cTrackSize;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _cTrackSize = value;
        }
    }

    private ColumnHeader _cTrackTime;

    private ColumnHeader cTrackTime
    {
        get
        {
            return _cTrackTime;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _cTrackTime = value;
        }
    }

    private PictureBox _pictureBox1;

    private PictureBox pictureBox1
    {
        get
        {
            return _pictureBox1;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _pictureBox1 = value;
        }
    }

    private ColumnHeader _cTrackName;

    private ColumnHeader cTrackName
    {
        get
        {
            return _cTrackName;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _cTrackName = value;
        }
    }

    private Button _cmdOrderLicense;

    private Button cmdOrderLicense
    {
        get
        {
            return _cmdOrderLicense;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            // Only the license button's Click is wired here. The two labels and the list view
            // above carry no handlers.
            EventHandler handler = cmdOrderLicense_Click;
            if (_cmdOrderLicense is not null)
            {
                _cmdOrderLicense.Click -= handler;
            }

            _cmdOrderLicense = value;
            if (_cmdOrderLicense is not null)
            {
                _cmdOrderLicense.Click += handler;
            }
        }
    }

    private Label _lblAlbumDiscID;

    internal virtual Label lblAlbumDiscID
    {
        get
        {
            return _lblAlbumDiscID;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _lblAlbumDiscID = value;
        }
    }

    private Label _lblArtist;

    internal virtual Label lblArtist
    {
        get
        {
            return _lblArtist;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _lblArtist = value;
        }
    }

    private Label _lblAlbum;

    internal virtual Label lblAlbum
    {
        get
        {
            return _lblAlbum;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _lblAlbum = value;
        }
    }

    private Button _btnRefresh;

    private Button btnRefresh
    {
        get
        {
            return _btnRefresh;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            EventHandler handler = btnRefresh_Click;
            if (_btnRefresh is not null)
            {
                _btnRefresh.Click -= handler;
            }

            _btnRefresh = value;
            if (_btnRefresh is not null)
            {
                _btnRefresh.Click += handler;
            }
        }
    }

    private Button _btnClose;

    internal virtual Button btnClose
    {
        get
        {
            return _btnClose;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            EventHandler handler = btnClose_Click;
            if (_btnClose is not null)
            {
                _btnClose.Click -= handler;
            }

            _btnClose = value;
            if (_btnClose is not null)
            {
                _btnClose.Click += handler;
            }
        }
    }

    private Button _btnOpen;

    internal virtual Button btnOpen
    {
        get
        {
            return _btnOpen;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            EventHandler handler = btnOpen_Click;
            if (_btnOpen is not null)
            {
                _btnOpen.Click -= handler;
            }

            _btnOpen = value;
            if (_btnOpen is not null)
            {
                _btnOpen.Click += handler;
            }
        }
    }

    private Button _cmdLoadFreeDB;

    private Button cmdLoadFreeDB
    {
        get
        {
            return _cmdLoadFreeDB;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            EventHandler handler = cmdLoadFreeDB_Click;
            if (_cmdLoadFreeDB is not null)
            {
                _cmdLoadFreeDB.Click -= handler;
            }

            _cmdLoadFreeDB = value;
            if (_cmdLoadFreeDB is not null)
            {
                _cmdLoadFreeDB.Click += handler;
            }
        }
    }

    private Button _cmdLoadFreeDBAsync;

    private Button cmdLoadFreeDBAsync
    {
        get
        {
            return _cmdLoadFreeDBAsync;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            EventHandler handler = cmdLoadFreeDBAsync_Click;
            if (_cmdLoadFreeDBAsync is not null)
            {
                _cmdLoadFreeDBAsync.Click -= handler;
            }

            _cmdLoadFreeDBAsync = value;
            if (_cmdLoadFreeDBAsync is not null)
            {
                _cmdLoadFreeDBAsync.Click += handler;
            }
        }
    }

    private ListView _lstTracks;

    private ListView lstTracks
    {
        get
        {
            return _lstTracks;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _lstTracks = value;
        }
    }

    private ColumnHeader _cTrackNum;

    private ColumnHeader cTrackNum
    {
        get
        {
            return _cTrackNum;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _cTrackNum = value;
        }
    }

    private GroupBox _grpSource;

    private GroupBox grpSource
    {
        get
        {
            return _grpSource;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _grpSource = value;
        }
    }

    private void frmFreeDB_Load(object sender, EventArgs e)
    {
        // The component must exist before DataSource is set. Binding a non-empty list selects its
        // first entry and can raise SelectedIndexChanged, which calls LoadCDTracks and so FreeDB1.
        // Positions in DrivesInfo become the drive numbers passed by every handler.
        FreeDB1 = new();
        FreeDB1.UserName = "Your email";
        FreeDB1.UserKey = "Your registration key";
        cboDevice.DataSource = FreeDB1.DrivesInfo;
    }

    /// <summary>
    /// Each label gets a fixed prefix, so an AlbumArtist of "X" shows as "Artist: X". The value is
    /// not checked for null or empty.
    /// </summary>
    private void FreeDB1_FreeDBAlbum(object sender, CSFreeDBLib.FreeDB.AlbumInfo e)
    {
        lblArtist.Text = "Artist: " + e.AlbumArtist;
        lblAlbum.Text = "Album: " + e.AlbumName;
        lblAlbumDiscID.Text = "DiscID: " + e.AlbumDiscID;
    }

    /// <summary>
    /// Overwrites whatever status text the last status or error event left.
    /// </summary>
    private void FreeDB1_FreeDBDone(object sender)
    {
        toolStripStatusLabel1.Text = "Done.";
    }

    /// <summary>
    /// The number is appended in parentheses with no space. A String of "Timeout" with Number 5
    /// gives "Timeout(5)", which is shown in a dialog and also left in the status bar.
    /// </summary>
    private void FreeDB1_FreeDBError(object sender, CSFreeDB.Core.MessageArgs e)
    {
        MessageBox.Show(e.String + "(" + Conversions.ToString(e.Number) + ")");
        toolStripStatusLabel1.Text = e.String + "(" + Conversions.ToString(e.Number) + ")";
    }
        
    /// <summary>
    /// Status text is mirrored to the console and the status bar. Each event replaces the previous
    /// text.
    /// </summary>
    private void FreeDB1_FreeDBStatus(object sender, CSFreeDB.Core.MessageArgs e)
    {
        Console.WriteLine(e.String);
        toolStripStatusLabel1.Text = e.String;
    }

    /// <summary>
    /// TrackNumber is treated as 1-based. Track 3 writes row index 2, column 1 (Track Name). A
    /// number larger than the row count is ignored, so names only land in rows LoadCDTracks already
    /// built.
    /// </summary>
    private void FreeDB1_FreeDBTracks(object sender, CSFreeDBLib.FreeDB.TrackInfo e)
    {
        Console.WriteLine(e.TrackName);
        if (e.TrackNumber <= lstTracks.Items.Count)
        {
            lstTracks.Items[e.TrackNumber - 1].SubItems[1].Text = e.TrackName;
        }
    }

    /// <summary>
    /// The list is emptied before the drive call, so rows from the previous disc do not stay on
    /// screen.
    /// </summary>
    private void btnOpen_Click(object sender, EventArgs e)
    {
        lstTracks.Items.Clear();
        FreeDB1.CDEject(cboDevice.SelectedIndex);
    }

    /// <summary>
    /// Same order as btnOpen_Click: clear the rows, then call CDClose for the selected drive index.
    /// </summary>
    private void btnClose_Click(object sender, EventArgs e)
    {
        lstTracks.Items.Clear();
        FreeDB1.CDClose(cboDevice.SelectedIndex);
    }

    private void btnRefresh_Click(object sender, EventArgs e)
    {
        LoadCDTracks();
    }

    /// <summary>
    /// Returns -1 after warning when the drive is not ready, leaving the existing rows untouched.
    /// Otherwise it returns 0 after rebuilding one row per track from GetTracks.
    /// </summary>
    private int LoadCDTracks()
    {
        if (!FreeDB1.CDIsReady(cboDevice.SelectedIndex))
        {
            MessageBox.Show("The CD is not ready. Please insert an Audio CD to the drive.");
            return -1;
        }

        lstTracks.Items.Clear();

        // One array is reused for every track. All six entries are overwritten on each pass, so no
        // value carries over from the previous track. The order matches the column order set in
        // InitializeComponent: Num, Name, Time, Size, Type, File.
        string[] items = new string[6];
        foreach (var track in FreeDB1.GetTracks(cboDevice.SelectedIndex))
        {
            items[0] = track.TrackNumber.ToString();
            // The zero-padded number gives a placeholder name such as "Track07.cda" for track 7.
            // The FreeDB lookup handlers later replace it in the same column.
            items[1] = "Track" + track.TrackNumber.ToString("D2") + ".cda";
            // The backslashes make the colons literal in the custom format, so a length of 3
            // minutes 5 seconds shows as 00:03:05.
            items[2] = track.TrackLength.ToString(@"hh\:mm\:ss");
            items[3] = track.TrackBytes.ToString();
            items[4] = track.TrackType;
            items[5] = track.TrackFile;
            lstTracks.Items.Add(new ListViewItem(items));
        }

        // The first row is selected only when at least one track was added, because an empty list
        // has no index 0. HideSelection is false, so the highlight stays visible without focus.
        if (lstTracks.Items.Count > 0)
        {
            lstTracks.Items[0].Selected = true;
        }
        return 0;
    }

    private void cboDevice_SelectedIndexChanged(object sender, EventArgs e)
    {
        LoadCDTracks();
    }

    /// <summary>
    /// Uses the same readiness check as LoadCDTracks. GetFreeDBInfo's return value is not used
    /// here; the album, track, status and done handlers above are what update the window.
    /// </summary>
    private void cmdLoadFreeDB_Click(object sender, EventArgs e)
    {
        if (!FreeDB1.CDIsReady(cboDevice.SelectedIndex))
        {
            MessageBox.Show("The CD is not ready. Please insert an audio cd to the drive.");
            return;
        }

        FreeDB1.GetFreeDBInfo(cboDevice.SelectedIndex);
    }

    /// <summary>
    /// Reads the lookup result directly from GetFreeDBInfoAsync instead of through the events. i is
    /// the row position for each returned name, and names beyond the existing rows are counted but
    /// not written.
    /// </summary>
    private void cmdLoadFreeDBAsync_Click(object sender, EventArgs e)
    {
        int i = 0;
        foreach (var trackName in FreeDB1.GetFreeDBInfoAsync(cboDevice.SelectedIndex).FreeDBTracksInfo)
        {
            if (i < lstTracks.Items.Count)
            {
                lstTracks.Items[i].SubItems[1].Text = trackName.ToString();
            }
            i = i + 1;
        }

        // The labels are only updated when at least one track name came back. With no names, the
        // artist, album and disc ID from an earlier lookup stay on screen.
        if (i > 0)
        {
            lblArtist.Text = "Artist: " + FreeDB1.GetFreeDBInfoAsync(cboDevice.SelectedIndex).Artist;
            lblAlbum.Text = "Album: " + FreeDB1.GetFreeDBInfoAsync(cboDevice.SelectedIndex).AlbumName;
            lblAlbumDiscID.Text = "DiscID: " + FreeDB1.GetFreeDBInfoAsync(cboDevice.SelectedIndex).DiscID;
        }
    }

    /// <summary>
    /// Hands the order address to Process.Start so it opens outside the application.
    /// </summary>
    private void cmdOrderLicense_Click(object sender, EventArgs e)
    {
        Process.Start("https://www.vendor.example/developers/cs-freedb/?cmd=order");
    }
}
