// Stand-in for Windows Media Player's interop library (Microsoft.MediaPlayer.Interop), which this
// machine lacks: only the types and members that the server calls. The media library is read from
// the text file that the environment variable WMP_LIBRARY_FILE names, one item a line:
//   type|title|artist|album|genre|seconds|path     (type: audio, video or radio)
//   playlist|name|path;path;...
// No file, no media. Every instance in a process shares one player, as Media Center has one: one
// now-playing list, one current item, one position and one shuffle setting; the play, pause and
// stop keys that reach Media Center (stubs/win32) play, pause and stop it. An item with a duration
// that plays to its end gives way to the next of the now-playing list, in list order; after the
// last the player stops. An item without one (a radio station) plays on.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace Microsoft.MediaPlayer.Interop
{
    public enum WMPPlayState { wmppsUndefined = 0, wmppsStopped = 1, wmppsPaused = 2, wmppsPlaying = 3 }

    public interface IWMPMedia
    {
        string name { get; }
        string sourceURL { get; }
        double duration { get; }
        string durationString { get; }
        string getItemInfo(string bstrItemName);
    }

    public interface IWMPPlaylist
    {
        int count { get; }
        IWMPMedia this[int lIndex] { get; }
        string getItemInfo(string bstrName);
        void appendItem(IWMPMedia pIWMPMedia);
        void removeItem(IWMPMedia pIWMPMedia);
        void moveItem(int lIndexOld, int lIndexNew);
        void clear();
    }

    public interface IWMPPlaylistArray
    {
        int count { get; }
        IWMPPlaylist Item(int lIndex);
    }

    public interface IWMPStringCollection
    {
        int count { get; }
        string Item(int lIndex);
    }

    class Media : IWMPMedia
    {
        readonly string[] fields;
        public Media(string[] pFields) { fields = pFields; }
        public string name { get { return fields[1]; } }
        public string sourceURL { get { return fields[6]; } }
        public double duration { get { double d; return double.TryParse(fields[5], NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : 0; } }
        public string durationString { get { return Player.Format(duration); } }

        public string getItemInfo(string bstrItemName)
        {
            switch (bstrItemName.ToUpperInvariant())
            {
                case "MEDIATYPE": return fields[0];
                case "TITLE": case "NAME": return fields[1];
                case "ARTIST": case "AUTHOR": return fields[2];
                case "ALBUM": case "WM/ALBUMTITLE": return fields[3];
                case "GENRE": case "WM/GENRE": return fields[4];
                case "SOURCEURL": return fields[6];
                default: return "";
            }
        }
    }

    class Playlist : IWMPPlaylist, IWMPPlaylistArray, IWMPStringCollection
    {
        readonly string title;
        readonly List<object> items;
        public Playlist(string pTitle, IEnumerable<object> pItems) { title = pTitle; items = pItems.ToList(); }
        public int count { get { lock (Player.Sync) return items.Count; } }
        public IWMPMedia this[int lIndex] { get { lock (Player.Sync) return (IWMPMedia)items[lIndex]; } }
        IWMPPlaylist IWMPPlaylistArray.Item(int lIndex) { return (IWMPPlaylist)items[lIndex]; }
        string IWMPStringCollection.Item(int lIndex) { return (string)items[lIndex]; }
        public string getItemInfo(string bstrName) { return bstrName == "Title" || bstrName == "Name" ? title : ""; }
        public void appendItem(IWMPMedia pIWMPMedia) { lock (Player.Sync) items.Add(pIWMPMedia); }
        public void removeItem(IWMPMedia pIWMPMedia) { lock (Player.Sync) items.Remove(pIWMPMedia); }
        public void clear() { lock (Player.Sync) items.Clear(); }

        public void moveItem(int lIndexOld, int lIndexNew)
        {
            lock (Player.Sync)
            {
                object item = items[lIndexOld];
                items.RemoveAt(lIndexOld);
                items.Insert(lIndexNew, item);
            }
        }
    }

    /// <summary>The state that every player object of the process shares.</summary>
    static class Player
    {
        public static readonly object Sync = new object();
        public static readonly Playlist NowPlaying = new Playlist("Now Playing", new object[0]);
        public static IWMPMedia Current;
        public static WMPPlayState State = WMPPlayState.wmppsUndefined;
        public static double Position;
        public static DateTime Since;
        public static bool Shuffle;

        static string loadedFile;
        static DateTime loadedAt;
        static List<string[]> lines = new List<string[]>();
        static List<Media> media = new List<Media>();

        [DllImport("win32stub")]
        static extern int MediaCenterTransport();
        static bool mediaCenter = true;

        /// <summary>
        /// Takes the play, pause or stop key that last reached Media Center (the Win32 stand-in), as
        /// Media Center plays through this player.
        /// </summary>
        public static void TakeKeys()
        {
            int key = 0;
            try
            {
                key = mediaCenter ? MediaCenterTransport() : 0;
            }
            catch (Exception)
            {
                mediaCenter = false;
            }
            if (key != 0)
            {
                Transport(key);
            }
        }

        /// <summary>1 plays the current item (the list's first when there is none), 2 pauses, 3 stops.</summary>
        public static void Transport(int action)
        {
            lock (Sync)
            {
                Elapsed();
                if (action == 1 && Current == null && NowPlaying.count > 0)
                {
                    Current = NowPlaying[0];
                }
                if (action == 1 && Current != null && State != WMPPlayState.wmppsPlaying)
                {
                    Since = DateTime.Now;
                    State = WMPPlayState.wmppsPlaying;
                }
                else if (action == 2 && State == WMPPlayState.wmppsPlaying)
                {
                    Position = Elapsed();
                    State = WMPPlayState.wmppsPaused;
                }
                else if (action == 3)
                {
                    Position = 0;
                    State = WMPPlayState.wmppsStopped;
                }
            }
        }

        /// <summary>Seconds into the current item, which gives way to the next once it has ended.</summary>
        public static double Elapsed()
        {
            lock (Sync)
            {
                TakeKeys();
                if (State != WMPPlayState.wmppsPlaying || Current == null)
                {
                    return Position;
                }
                double position = Position + (DateTime.Now - Since).TotalSeconds;
                while (Current.duration > 0 && position >= Current.duration)
                {
                    // The item has ended: the next of the now-playing list plays from the time
                    // past the end; after the last, or for an item not in the list, it stops.
                    position -= Current.duration;
                    int next = Enumerable.Range(0, NowPlaying.count).Where(i => NowPlaying[i] == Current).DefaultIfEmpty(NowPlaying.count).First() + 1;
                    if (next >= NowPlaying.count)
                    {
                        Position = 0;
                        State = WMPPlayState.wmppsStopped;
                        return 0;
                    }
                    Current = NowPlaying[next];
                    Position = position;
                    Since = DateTime.Now;
                }
                return position;
            }
        }

        public static string Format(double pSeconds)
        {
            int seconds = (int)pSeconds;
            return (seconds / 60).ToString("00") + ":" + (seconds % 60).ToString("00");
        }

        /// <summary>The library's items, read again when the file or its time changes.</summary>
        public static List<Media> Library()
        {
            lock (Sync)
            {
                string file = Environment.GetEnvironmentVariable("WMP_LIBRARY_FILE");
                DateTime time = file != null && File.Exists(file) ? File.GetLastWriteTimeUtc(file) : DateTime.MinValue;
                if (file != loadedFile || time != loadedAt)
                {
                    loadedFile = file;
                    loadedAt = time;
                    lines = time == DateTime.MinValue ? new List<string[]>() : File.ReadAllLines(file)
                        .Where(l => l.Trim().Length > 0 && !l.StartsWith("#")).Select(l => l.Split('|')).ToList();
                    media = lines.Where(f => f.Length >= 7).Select(f => new Media(f)).ToList();
                }
                return media;
            }
        }

        /// <summary>The library's playlist lines: playlist, name, paths.</summary>
        public static List<string[]> Playlists()
        {
            lock (Sync)
            {
                Library();
                return lines.Where(f => f.Length == 3 && f[0] == "playlist").ToList();
            }
        }
    }

    public class MediaCollection
    {
        static bool Same(string a, string b) { return string.Equals(a, b, StringComparison.OrdinalIgnoreCase); }

        public IWMPStringCollection getAttributeStringCollection(string bstrAttribute, string bstrMediaType)
        {
            return new Playlist("", Player.Library().Where(m => Same(m.getItemInfo("MediaType"), bstrMediaType))
                .Select(m => m.getItemInfo(bstrAttribute)).Distinct(StringComparer.OrdinalIgnoreCase).OrderBy(s => s, StringComparer.OrdinalIgnoreCase));
        }

        public IWMPPlaylist getByAttribute(string bstrAttribute, string bstrValue)
        {
            return new Playlist(bstrValue, Player.Library().Where(m => Same(m.getItemInfo(bstrAttribute), bstrValue)));
        }

        public IWMPPlaylist getByAuthor(string bstrAuthor) { return getByAttribute("Author", bstrAuthor); }
        public IWMPPlaylist getByAlbum(string bstrAlbum) { return getByAttribute("Album", bstrAlbum); }
        public IWMPPlaylist getByGenre(string bstrGenre) { return getByAttribute("Genre", bstrGenre); }
    }

    public class PlaylistCollection
    {
        public IWMPPlaylistArray getAll()
        {
            List<Media> library = Player.Library();
            return new Playlist("", Player.Playlists().Select(p => new Playlist(p[1],
                p[2].Split(';').Select(path => library.FirstOrDefault(m => m.sourceURL == path)).Where(m => m != null))));
        }
    }

    public class Controls
    {
        public void play() { Player.Transport(1); }
        public void pause() { Player.Transport(2); }
        public void stop() { Player.Transport(3); }

        public void playItem(IWMPMedia pIWMPMedia)
        {
            lock (Player.Sync)
            {
                Player.TakeKeys();
                Player.Current = pIWMPMedia;
                Player.Position = 0;
                Player.Since = DateTime.Now;
                Player.State = WMPPlayState.wmppsPlaying;
            }
        }

        /// <summary>Seconds into the current item; it runs on while playing.</summary>
        public double currentPosition
        {
            get { return Player.Elapsed(); }
            set
            {
                lock (Player.Sync)
                {
                    Player.Position = value;
                    Player.Since = DateTime.Now;
                }
            }
        }

        public string currentPositionString { get { return Player.Format(currentPosition); } }
    }

    public class Settings
    {
        public bool getMode(string bstrMode) { return bstrMode == "shuffle" && Player.Shuffle; }

        public void setMode(string bstrMode, bool varfMode)
        {
            if (bstrMode == "shuffle")
            {
                Player.Shuffle = varfMode;
            }
        }
    }

    public class WindowsMediaPlayerClass
    {
        public MediaCollection mediaCollection { get { return new MediaCollection(); } }
        public PlaylistCollection playlistCollection { get { return new PlaylistCollection(); } }
        public IWMPPlaylist currentPlaylist { get { return Player.NowPlaying; } }
        public IWMPMedia currentMedia { get { Player.Elapsed(); return Player.Current; } }
        public Controls controls { get { return new Controls(); } }
        public Settings settings { get { return new Settings(); } }
        public WMPPlayState playState { get { Player.Elapsed(); return Player.State; } }

        /// <summary>The library's item at this address, or a new item named after the file.</summary>
        public IWMPMedia newMedia(string bstrURL)
        {
            return Player.Library().FirstOrDefault(m => m.sourceURL == bstrURL)
                ?? (IWMPMedia)new Media(new[] { "audio", Path.GetFileNameWithoutExtension(bstrURL), "", "", "", "0", bstrURL });
        }
    }
}
