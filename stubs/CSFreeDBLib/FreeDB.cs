// Stand-in for the CD/FreeDB component that the form uses; the real one can't be had.
// CD drives: each X.toc file in the folder named by CSFREEDB_DRIVES is drive X:\. Its lines are
// the tracks' start frames (75 a second, lead-in counted) with their type, then the lead-out frame;
// an empty file is a drive with no disc. Trays open and close in memory only.
// FreeDB lookup: handed to Debian's libcddb2, cache-only on the local FreeDB database in the
// folder named by CSFREEDB_DATABASE (<category>/<discid> files); no network is used.
namespace CSFreeDBLib;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using CSFreeDB.Core;

public class FreeDB
{
    public delegate void FreeDBAlbumEventHandler(object sender, AlbumInfo e);
    public delegate void FreeDBDoneEventHandler(object sender);
    public delegate void FreeDBErrorEventHandler(object sender, MessageArgs e);
    public delegate void FreeDBStatusEventHandler(object sender, MessageArgs e);
    public delegate void FreeDBTracksEventHandler(object sender, TrackInfo e);

    public event FreeDBAlbumEventHandler FreeDBAlbum;
    public event FreeDBDoneEventHandler FreeDBDone;
    public event FreeDBErrorEventHandler FreeDBError;
    public event FreeDBStatusEventHandler FreeDBStatus;
    public event FreeDBTracksEventHandler FreeDBTracks;

    public class AlbumInfo
    {
        public string AlbumArtist { get; set; }
        public string AlbumName { get; set; }
        public string AlbumDiscID { get; set; }
    }

    public class TrackInfo
    {
        public int TrackNumber { get; set; }
        public string TrackName { get; set; }
        public TimeSpan TrackLength { get; set; }
        public long TrackBytes { get; set; }
        public string TrackType { get; set; }
        public string TrackFile { get; set; }
    }

    public class FreeDBInfo
    {
        public string Artist { get; set; }
        public string AlbumName { get; set; }
        public string DiscID { get; set; }
        public List<string> FreeDBTracksInfo { get; } = new();
    }

    private const int FramesPerSecond = 75;
    private const int BytesPerFrame = 2352;

    private readonly string[] tocFiles;
    private readonly HashSet<int> openTrays = new();

    public FreeDB()
    {
        string folder = Environment.GetEnvironmentVariable("CSFREEDB_DRIVES");
        tocFiles = Directory.Exists(folder)
            ? Directory.GetFiles(folder, "*.toc").OrderBy(f => f, StringComparer.Ordinal).ToArray()
            : new string[0];
    }

    public string UserName { get; set; }

    public string UserKey { get; set; }

    public List<string> DrivesInfo => tocFiles.Select(Drive).ToList();

    public bool CDIsReady(int i) => Toc(i).Length > 1;

    public void CDEject(int i) => openTrays.Add(i);

    public void CDClose(int i) => openTrays.Remove(i);

    public List<TrackInfo> GetTracks(int i)
    {
        string[][] toc = Toc(i);
        var tracks = new List<TrackInfo>();
        for (int t = 0; t < toc.Length - 1; t++)
        {
            long frames = long.Parse(toc[t + 1][0]) - long.Parse(toc[t][0]);
            tracks.Add(new TrackInfo
            {
                TrackNumber = t + 1,
                TrackLength = TimeSpan.FromTicks(frames * TimeSpan.TicksPerSecond / FramesPerSecond),
                TrackBytes = frames * BytesPerFrame,
                TrackType = toc[t][1],
                TrackFile = Drive(tocFiles[i]) + "Track" + (t + 1).ToString("D2") + ".cda"
            });
        }
        return tracks;
    }

    public void GetFreeDBInfo(int i)
    {
        FreeDBInfo info = Lookup(i);
        if (info is null)
        {
            return;
        }

        FreeDBAlbum?.Invoke(this, new AlbumInfo { AlbumArtist = info.Artist, AlbumName = info.AlbumName, AlbumDiscID = info.DiscID });
        for (int t = 0; t < info.FreeDBTracksInfo.Count; t++)
        {
            FreeDBTracks?.Invoke(this, new TrackInfo { TrackNumber = t + 1, TrackName = info.FreeDBTracksInfo[t] });
        }
        FreeDBDone?.Invoke(this);
    }

    public FreeDBInfo GetFreeDBInfoAsync(int i) => Lookup(i) ?? new FreeDBInfo();

    private static string Drive(string tocFile) => Path.GetFileNameWithoutExtension(tocFile) + @":\";

    // The drive's lines split into words; none while the drive is missing or its tray is open.
    private string[][] Toc(int i)
    {
        if (i < 0 || i >= tocFiles.Length || openTrays.Contains(i))
        {
            return new string[0][];
        }
        return File.ReadAllLines(tocFiles[i])
            .Select(line => line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries))
            .Where(words => words.Length > 0)
            .ToArray();
    }

    // libcddb computes the disc ID from the table of contents, queries and reads the entry.
    private FreeDBInfo Lookup(int i)
    {
        string[][] toc = Toc(i);
        IntPtr conn = cddb_new();
        IntPtr disc = cddb_disc_new();
        try
        {
            cddb_cache_only(conn);
            cddb_cache_set_dir(conn, Environment.GetEnvironmentVariable("CSFREEDB_DATABASE") ?? "");
            for (int t = 0; t < toc.Length - 1; t++)
            {
                IntPtr track = cddb_track_new();
                cddb_track_set_frame_offset(track, int.Parse(toc[t][0]));
                cddb_disc_add_track(disc, track);
            }
            if (toc.Length > 0)
            {
                cddb_disc_set_length(disc, uint.Parse(toc[toc.Length - 1][0]) / FramesPerSecond);
            }
            cddb_disc_calc_discid(disc);

            string discID = cddb_disc_get_discid(disc).ToString("x8");
            FreeDBStatus?.Invoke(this, new MessageArgs("Querying FreeDB for disc " + discID + "...", 0));
            if (cddb_query(conn, disc) <= 0)
            {
                return Failed(conn);
            }
            FreeDBStatus?.Invoke(this, new MessageArgs("Reading FreeDB entry " + discID + "...", 0));
            if (cddb_read(conn, disc) != 1)
            {
                return Failed(conn);
            }

            var info = new FreeDBInfo
            {
                Artist = Text(cddb_disc_get_artist(disc)),
                AlbumName = Text(cddb_disc_get_title(disc)),
                DiscID = discID
            };
            for (int t = 0; t < toc.Length - 1; t++)
            {
                info.FreeDBTracksInfo.Add(Text(cddb_track_get_title(cddb_disc_get_track(disc, t))));
            }
            return info;
        }
        finally
        {
            cddb_disc_destroy(disc);
            cddb_destroy(conn);
        }
    }

    private FreeDBInfo Failed(IntPtr conn)
    {
        int number = cddb_errno(conn);
        FreeDBError?.Invoke(this, new MessageArgs(Text(cddb_error_str(number)), number));
        return null;
    }

    private static string Text(IntPtr utf8) => utf8 == IntPtr.Zero ? "" : Marshal.PtrToStringAnsi(utf8);

    private const string Cddb = "libcddb.so.2";
    [DllImport(Cddb)] private static extern IntPtr cddb_new();
    [DllImport(Cddb)] private static extern void cddb_destroy(IntPtr c);
    [DllImport(Cddb)] private static extern void cddb_cache_only(IntPtr c);
    [DllImport(Cddb)] private static extern int cddb_cache_set_dir(IntPtr c, string dir);
    [DllImport(Cddb)] private static extern int cddb_errno(IntPtr c);
    [DllImport(Cddb)] private static extern IntPtr cddb_error_str(int errnum);
    [DllImport(Cddb)] private static extern IntPtr cddb_disc_new();
    [DllImport(Cddb)] private static extern void cddb_disc_destroy(IntPtr disc);
    [DllImport(Cddb)] private static extern void cddb_disc_add_track(IntPtr disc, IntPtr track);
    [DllImport(Cddb)] private static extern IntPtr cddb_disc_get_track(IntPtr disc, int trackNo);
    [DllImport(Cddb)] private static extern void cddb_disc_set_length(IntPtr disc, uint seconds);
    [DllImport(Cddb)] private static extern int cddb_disc_calc_discid(IntPtr disc);
    [DllImport(Cddb)] private static extern uint cddb_disc_get_discid(IntPtr disc);
    [DllImport(Cddb)] private static extern IntPtr cddb_disc_get_title(IntPtr disc);
    [DllImport(Cddb)] private static extern IntPtr cddb_disc_get_artist(IntPtr disc);
    [DllImport(Cddb)] private static extern IntPtr cddb_track_new();
    [DllImport(Cddb)] private static extern void cddb_track_set_frame_offset(IntPtr track, int offset);
    [DllImport(Cddb)] private static extern IntPtr cddb_track_get_title(IntPtr track);
    [DllImport(Cddb)] private static extern int cddb_query(IntPtr c, IntPtr disc);
    [DllImport(Cddb)] private static extern int cddb_read(IntPtr c, IntPtr disc);
}
