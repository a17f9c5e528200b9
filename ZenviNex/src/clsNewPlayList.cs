/*
 * Pages song, artist, album, genre, playlist, radio and now-playing lists from a remote SOAP
 * service onto fixed arrays of ImageLabelButton controls, and sends playback and queue commands to
 * that service. Each GetNoOf... method stores a list length in m_iNoOfParentItems and, for song
 * lists, also in m_noOfSongs. The matching add... method then clamps its fetch window to that
 * count, so it must run after the count. Fetched entries go into one Hashtable per list kind,
 * keyed by absolute position, and a fill step copies the page starting at pStartIndex onto the
 * buttons and hides any buttons left over. Every song source shares m_objHashSongs, so a clear
 * method has to run when the source changes. The play, queue and path methods later read '@'- or
 * '&'-separated records back out of that cache by absolute index.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using ZenviNex.BranonorWebReference;
using ZenviNex.Classes;
using System.Collections;

namespace ZenviNex
{
    /// <summary>
    /// Client-side state for browsing and playback. It holds one page cache per list kind, keyed by
    /// absolute item position, and sends commands to the server. Every call builds a new proxy from
    /// the address fields in clsMessage, so a changed server address takes effect on the next call.
    /// </summary>
    public class clsNewPlayList : IDisposable
    {
        /// <summary>
        /// Scratch buffer for the last batch of playlist, artist, album or genre names returned by
        /// the server. Only the Hashtables keep entries across calls. Each of those four fill
        /// methods overwrites this array on a cache miss.
        /// </summary>
        string[] m_strArrItems;

        /// <summary>
        /// Proxy used by the most recent server call. Most methods replace it before use.
        /// addSongToNowPlaying and addSongsForGenre call it as the previous method left it, so the
        /// address they reach is whatever clsMessage held when that proxy was built.
        /// </summary>
        BranonorServiceService objServerService;

        /// <summary>
        /// Playlist names keyed by absolute playlist position. Only addPlayLists fills it, fetching
        /// from the requested start forward. Only clearMusicInfo empties it.
        /// </summary>
        Hashtable m_objHashPlayList;

        /// <summary>
        /// Artist names keyed by absolute position in the server's artist list. addArtists fills it
        /// and clearMusicInfo empties it.
        /// </summary>
        Hashtable m_objHashArtist;

        /// <summary>
        /// Genre names keyed by absolute position. addGenres fills it and clearMusicInfo empties
        /// it.
        /// </summary>
        Hashtable m_objHashGenres;

        /// <summary>
        /// Album names keyed by absolute position. addAlbums fills it. addAlbumsForArtist bypasses
        /// it and fills a ListBox directly.
        /// </summary>
        Hashtable m_objHashAlbum;

        /// <summary>
        /// Song records keyed by absolute position in whichever song list was browsed last: a
        /// playlist, search, artist, album, genre, the whole library or the now-playing queue. The
        /// list kind is not part of the key, so a record cached for one source is served for
        /// another until clearMusicInfo or clearNowPlayingStatusInfo empties the table.
        /// </summary>
        Hashtable m_objHashSongs;

        /// <summary>
        /// Handle for the now-playing count request. Each method that sets it passes it straight to
        /// the matching End call before returning.
        /// </summary>
        IAsyncResult iASyncResultfromServer;

        /// <summary>
        /// Handle shared by the metadata, position, song-info and album-image requests. Each of
        /// those methods passes it to its own End call before returning, so one value is in use at
        /// a time.
        /// </summary>
        IAsyncResult iASyncResultMetaData;

        /// <summary>
        /// Last window of song records returned by a library or search fetch, before the records
        /// are copied into m_objHashSongs.
        /// </summary>
        string[] _strSongs;

        /// <summary>
        /// Length of the current song list as reported by the server. The song fill methods clamp
        /// their fetch window to it, and SplitSongs shows nothing unless the start index is below
        /// it. It is 0 after clearMusicInfo or a failed now-playing count, and -1 after
        /// clearNowPlayingStatusInfo.
        /// </summary>
        public int m_noOfSongs;
              
        /// <summary>
        /// Raw '&amp;'-separated now-playing records from the last metadata fetch, indexed from
        /// that fetch's begin position rather than from the start of the queue.
        /// GetNowPlayingMetaData sets it to null after caching. PlayPrevOrNextSong and
        /// PlayASelectedSong leave it holding their fetched window.
        /// </summary>
        public string[] m_strNowPlaying;
        
        /// <summary>
        /// Only STOPPED, PAUSED, PLAY, READY and MEDIAENDED are checked, in GetMediaStatus.
        /// </summary>
        enum PlayState
        {
            /// <summary>
            /// UNDEFINED takes value 0, so the codes GetMediaStatus compares are STOPPED 1, PAUSED
            /// 2, PLAY 3, MEDIAENDED 8 and READY 10.
            /// </summary>
            UNDEFINED,
            STOPPED,
            PAUSED,
            PLAY,
            SCANFORWARD,
            SCANREVERSE,
            BUFFERING,
            WAITING,
            MEDIAENDED,
            TRANSITIONING,
            READY,
            RECONNECTING,
            LAST
        };

        /// <summary>
        /// Static fields are shared by every instance of this class.
        /// </summary>
        public static string m_strCurrentPosition;

        /// <summary>
        /// Separator the song page fills split records on. It is '@' for library and search records
        /// and becomes '&amp;' only while GetNowPlayingMetaData fills its page. Every add...Songs
        /// method resets it to '@' before filling. addNextPageSongs uses it as it stands.
        /// </summary>
        private string _strSymbolAt = "@";

        public static int m_iPlayingSongIndex = 0;

        public void Play()
        {
            try
            {
                objServerService = new BranonorServiceService("http://" + clsMessage.msg_strServerIpAddress + ":" + clsMessage.msg_strServerPort + "/" + clsMessage.msg_strServerService);
                // Begin with a null callback is fire-and-forget. The catch covers only building
                // the proxy and starting the request. Errors from the server are never observed.
                objServerService.BeginPlay(null,null);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sends the resume command as an operation of its own, distinct from Play, and does not
        /// wait for the reply. The caller chooses between the two, so it has to know whether
        /// playback was paused.
        /// </summary>
        public void PlayAfterPause()
        {
            try
            {
                objServerService = new BranonorServiceService("http://" + clsMessage.msg_strServerIpAddress + ":" + clsMessage.msg_strServerPort + "/" + clsMessage.msg_strServerService);
                objServerService.BeginPlayAfterPause(null, null);
            }
            catch
            {
            }
        }

        public void Pause()
        {
            try
            {
                objServerService = new BranonorServiceService("http://" + clsMessage.msg_strServerIpAddress + ":" + clsMessage.msg_strServerPort + "/" + clsMessage.msg_strServerService);
                objServerService.BeginPause(null,null);
            }
            catch
            {
            }
        }

        public void Stop()
        {
            try
            {
                objServerService = new BranonorServiceService("http://" + clsMessage.msg_strServerIpAddress + ":" + clsMessage.msg_strServerPort + "/" + clsMessage.msg_strServerService);
                objServerService.BeginStop(null,null);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Unlike the setter below, this waits for the server's answer. No Timeout is set here, so
        /// the proxy's default timeout bounds the wait.
        /// </summary>
        public bool GetShuffleStatus()
        {
            try
            {
                objServerService = new BranonorServiceService("http://" + clsMessage.msg_strServerIpAddress + ":" + clsMessage.msg_strServerPort + "/" + clsMessage.msg_strServerService);
                // A synchronous call. False is returned both for "shuffle off" and for any
                // failure.
                return objServerService.GetShuffle();

            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Starts the change and returns without waiting. A GetShuffleStatus issued straight
        /// afterwards can therefore still report the previous value.
        /// </summary>
        public void SetShuffleStatus(bool pShuffleStatus)
        {
            try
            {
                objServerService = new BranonorServiceService("http://" + clsMessage.msg_strServerIpAddress + ":" + clsMessage.msg_strServerPort + "/" + clsMessage.msg_strServerService);
                objServerService.BeginSetShuffle(pShuffleStatus,null,null);

            }
            catch
            {
            }
        }
        /// <summary>
        /// Call this when leaving a browse view. Without it, the next add... call finds its start
        /// key already cached and shows the previous list's entries.
        /// </summary>
        public void clearMusicInfo()
        {
            try
            {
                // Resets every list cache and both counts. Any page shown afterwards must first
                // fetch its count again.
                m_iNoOfParentItems = 0;
                m_noOfSongs = 0;
                m_objHashGenres.Clear();
                m_objHashAlbum.Clear();
                m_objHashArtist.Clear();
                m_objHashPlayList.Clear();
                m_objHashSongs.Clear();
            }
            catch
            {
            }
        }

        public void clearNowPlayingStatusInfo()
        {
            // -1 makes every SplitSongs range check (start < m_noOfSongs) fail, so no song rows
            // are filled until a count is fetched again. clearMusicInfo uses 0 instead.
            m_noOfSongs = -1;
            m_objHashSongs.Clear();
            // Dropping the array means a SaveNowPlayingStatus run afterwards stores null.
            m_strNowPlaying = null;
        }

        /// <summary>
        /// Loads the now-playing queue length into both counts, so that GetNowPlayingMetaData can
        /// page through the queue. The nested try lets the inner catch zero the count before the
        /// outer finally copies it.
        /// </summary>
        public void GetNoOfSongsInNowPlaying()
        {
            try
            {
                try
                {
                    objServerService = new BranonorServiceService("http://" + clsMessage.msg_strServerIpAddress + ":" + clsMessage.msg_strServerPort + "/" + clsMessage.msg_strServerService);
                    // A 3000 ms limit keeps a missing server from blocking the UI thread for long.
                    // Begin followed at once by End is a blocking call.
                    objServerService.Timeout = 3000;
                    iASyncResultfromServer = objServerService.BeginNoOfSongsInNowPlaying(null, null);
                    m_noOfSongs = objServerService.EndNoOfSongsInNowPlaying(iASyncResultfromServer);
                }
                catch 
                {
                    m_noOfSongs = 0;
                }
            }
            finally
            {
                // Runs whether or not the call failed, so the page count always mirrors
                // m_noOfSongs. After a failure both are 0.
                m_iNoOfParentItems = m_noOfSongs;
            }
         }

        /// <summary>
        /// Runs the same query as GetNoOfSongsInNowPlaying but returns the count instead of storing
        /// it. m_noOfSongs and m_iNoOfParentItems are left alone, so another list can be browsed
        /// meanwhile. It returns 0 on any failure, the same value as an empty queue.
        /// </summary>
        public int GetNoOfSongsInNowPlayingToQueue()
        {
            try
            {
                objServerService = new BranonorServiceService("http://" + clsMessage.msg_strServerIpAddress + ":" + clsMessage.msg_strServerPort + "/" + clsMessage.msg_strServerService);
                objServerService.Timeout = 3000;
                iASyncResultfromServer = objServerService.BeginNoOfSongsInNowPlaying(null, null);
                return objServerService.EndNoOfSongsInNowPlaying(iASyncResultfromServer);
                
            }
            catch
            {
                return 0;
            }
        }
       
    
        public clsNewPlayList()
        {
            // The caches are created outside the try, so they exist even when building the proxy
            // fails.
            m_objHashPlayList = new Hashtable();
            m_objHashSongs = new Hashtable();
            m_objHashArtist = new Hashtable();
            m_objHashAlbum = new Hashtable();
            m_objHashGenres = new Hashtable();           
            try
            {
                objServerService = new BranonorServiceService("http://" + clsMessage.msg_strServerIpAddress + ":" + clsMessage.msg_strServerPort + "/" + clsMessage.msg_strServerService);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Station names from the first successful GetRadioStations call. The list is fetched again
        /// only while it is null or empty.
        /// </summary>
        public string[] m_strRadioStations = null;
        /// <summary>
        /// Shows stations one per button, starting at pStartIndex, and hides the buttons past the
        /// end. Example: with 10 stations, 4 buttons and start 8, buttons 0 and 1 get stations 8
        /// and 9 and buttons 2 and 3 are hidden. There is no try, so a failed station fetch reaches
        /// the caller.
        /// </summary>
        public void GetRadioStations(ImageLabelButton[] pControl,  int pStartIndex)
        {
            int pI = 0;
            int j = 0;
            // Stations are fetched once and reused. Later calls only page through the cached
            // array.
            if (m_strRadioStations == null || m_strRadioStations.Length == 0)
            {
                objServerService = new BranonorServiceService("http://" + clsMessage.msg_strServerIpAddress + ":" + clsMessage.msg_strServerPort + "/" + clsMessage.msg_strServerService);
                m_strRadioStations = objServerService.GetRadioStations();
            }            
            for (pI = 0, j = pStartIndex; j < m_strRadioStations.Length && pI < pControl.Length; j++, pI++)
            {
                pControl[pI].Text = "";
                pControl[pI].Text = m_strRadioStations[j].Trim();
                pControl[pI].Caption = m_strRadioStations[j].Trim();
                pControl[pI].Enabled = true;
                pControl[pI].Visible = true;
                pControl[pI].ForeColor = Color.White;
                pControl[pI].Refresh();
                // Only the SplitSongs methods reset m_noOfSongLabelsVisible to 0. Here and in the
                // list-filling methods it counts on from its current value.
                m_noOfSongLabelsVisible++;
            }

            // Leftover buttons are hidden but keep their old Text and Caption. The same applies in
            // every fill method.
            if (pI < pControl.Length)
            {
                for (int j1 = pI; j1 < pControl.Length; j1++)
                {
                    pControl[j1].Visible = false;
                    pControl[j1].Refresh();
                }
            }
        }

        /// <summary>
        /// Sends the station name unchanged and does not wait. Names in m_strRadioStations are kept
        /// untrimmed, while the buttons show trimmed ones.
        /// </summary>
        public void PlayRadio(string RadioStation)
        {
            try
            {
                objServerService = new BranonorServiceService("http://" + clsMessage.msg_strServerIpAddress + ":" + clsMessage.msg_strServerPort + "/" + clsMessage.msg_strServerService);
                objServerService.BeginPlayRadio(RadioStation,null,null);
            }
            catch
            {
            }
        }

        public int NoOfRadioStations
        {
            get
            {
                // Throws NullReferenceException until GetRadioStations has loaded the stations,
                // because the array starts null.
                return m_strRadioStations.Length;
            }
        }

        public void allSongs(ImageLabelButton[] pControl, int pStartIndex)
        {
        
        }

        /// <summary>
        /// Item count of the list currently being paged. addPlayLists, addArtists, addAlbums,
        /// addGenres and addSongsBySearch clamp their windows to it. The other song fills clamp to
        /// m_noOfSongs, which each song count method sets to the same value.
        /// </summary>
        public int m_iNoOfParentItems=0;

        /// <summary>
        /// Run this before addSongs for the same playlist, because addSongs clamps its window to
        /// the count set here.
        /// </summary>
        public void GetNoOfSongsInAPlayList(int pPlayListIndex)
        {
            objServerService = new BranonorServiceService("http://" + clsMessage.msg_strServerIpAddress + ":" + clsMessage.msg_strServerPort + "/" + clsMessage.msg_strServerService);
            // This has no try block, so network errors from this call reach the caller. The same
            // holds for the other count methods without a try.
            m_noOfSongs = objServerService.NoOfSongsInAPlayList(pPlayListIndex);
            m_iNoOfParentItems = m_noOfSongs;
        }
        /// <summary>
        /// Pages the songs of one playlist onto the buttons. On a cache miss it fetches a window
        /// around pStartIndex, then fills the page from the cache through SplitSongs. Any
        /// exception, including a failed fetch, is swallowed and leaves the buttons as they were.
        /// </summary>
        public void addSongs(ImageLabelButton[] pControl, int pPlayListIndex, int pStartIndex)
        {
            try
            {
                // Only the page's first key is checked. If it is cached, nothing is fetched, even
                // when later keys on the page are absent.
                if (!m_objHashSongs.Contains(pStartIndex))
                {
                    // The fetch window reaches one page back and two pages forward from the
                    // requested start, so paging either way is usually served from the cache.
                    // Example: 8 buttons, start 16, 30 songs gives begin 8 and end 32, clamped to
                    // 30. At start 0 the window is 0..16.
                    int pBegin = ((pStartIndex <= 0) ? (0) : (pStartIndex - pControl.Length));
                    int pEnd = pStartIndex + 2 * pControl.Length;

                    if (pEnd > m_noOfSongs)
                    {
                        pEnd = m_noOfSongs;
                    }

                    objServerService = new BranonorServiceService("http://" + clsMessage.msg_strServerIpAddress + ":" + clsMessage.msg_strServerPort + "/" + clsMessage.msg_strServerService);
                    _strSongs = objServerService.GetSongsWithPlayListIndex(pPlayListIndex, pBegin, pEnd);

                    // The server may return fewer rows than requested. Only returned rows are
                    // cached, and SplitSongs skips the missing keys.
                    for (int pI = 0; pI < _strSongs.Length; pI++)
                    {
                        if (!m_objHashSongs.Contains(pBegin + pI))
                        {
                            // Keys are absolute list positions (pBegin + offset). A key that is
                            // already present keeps its old value, so overlapping windows never
                            // overwrite.
                            m_objHashSongs.Add(pBegin + pI, _strSongs[pI]);
                        }
                    }
                }
                // Reset here so that library records are split on '@', whichever separator the
                // previous fill used.
                _strSymbolAt = "@";
                // The Count test means an empty cache leaves the buttons as they were, instead of
                // hiding them all.
                if ((m_objHashSongs != null) && (m_objHashSongs.Count > 0))
                {
                    SplitSongs(m_objHashSongs, pControl, pStartIndex);
                }
            }
            catch
            {
            }

        }

        /// <summary>
        /// Loads the match count for pSearchValue into both fields. If another count method runs
        /// before addSongsBySearch, the search page is clamped to that other list's count.
        /// </summary>
        public void GetNoOfSongsBySearch(string pSearchValue)
        {
            objServerService = new BranonorServiceService("http://" + clsMessage.msg_strServerIpAddress + ":" + clsMessage.msg_strServerPort + "/" + clsMessage.msg_strServerService);
            m_noOfSongs = objServerService.NoOfSongsBySearch(pSearchValue);
            m_iNoOfParentItems = m_noOfSongs;
        }

        /// <summary>
        /// Same window and first-key cache rule as addSongs, but the rows are search records shown
        /// through SplitSongsForSearch with a type prefix. The window is clamped to
        /// m_iNoOfParentItems rather than m_noOfSongs.
        /// </summary>
        public void addSongsBySearch(ImageLabelButton[] pControl,string pSearchValue, int pStartIndex)
        {
            try
            {
                if (!m_objHashSongs.Contains(pStartIndex))
                {
                    int pBegin = ((pStartIndex <= 0) ? (0) : (pStartIndex - pControl.Length));
                    int pEnd = pStartIndex + 2 * pControl.Length;

                    if (pEnd > m_iNoOfParentItems)
                    {
                        pEnd = m_iNoOfParentItems;
                    }
                   
                    // SplitSongsForSearch bounds the start index by m_noOfSongs, so it is synced
                    // here to the search count set by GetNoOfSongsBySearch.
                    m_noOfSongs = m_iNoOfParentItems;
                    objServerService = new BranonorServiceService("http://" + clsMessage.msg_strServerIpAddress + ":" + clsMessage.msg_strServerPort + "/" + clsMessage.msg_strServerService);
                    _strSongs = objServerService.GetSongsBySearch(pSearchValue, pBegin, pEnd);

                    for (int pI = 0; pI < _strSongs.Length; pI++)
                    {
                        if (!m_objHashSongs.Contains(pBegin+pI))
                        {
                           
                            m_objHashSongs.Add(pBegin + pI, _strSongs[pI]);
                        }
                    }
                }
                _strSymbolAt = "@";
                if ((m_objHashSongs != null) && (m_objHashSongs.Count > 0))
                {
                    SplitSongsForSearch(m_objHashSongs, pControl, pStartIndex);
                }
                _strSymbolAt = "@";
            }
            catch
            {
            }

        }

        /// <summary>
        /// Sets both counts to the number of songs for pArtistName, which is sent unchanged, ready
        /// for addSongsForArtist.
        /// </summary>
        public void GetNoOfSongsInAnArtist(string pArtistName)
        {
            objServerService = new BranonorServiceService("http://" + clsMessage.msg_strServerIpAddress + ":" + clsMessage.msg_strServerPort + "/" + clsMessage.msg_strServerService);
            m_noOfSongs = objServerService.NoOfSongsInAnArtist(pArtistName);
            m_iNoOfParentItems = m_noOfSongs;
        }

        /// <summary>
        /// Pages one artist's songs. Apart from the server query it matches addSongs, so it shares
        /// the position-keyed song cache and its first-key rule.
        /// </summary>
        public void addSongsForArtist(ImageLabelButton[] pControl, string pArtistName, int pStartIndex)
        {
            try
            {
                if (!m_objHashSongs.Contains(pStartIndex))
                {
                    int pBegin = ((pStartIndex <= 0) ? (0) : (pStartIndex - pControl.Length));
                    int pEnd = pStartIndex + 2 * pControl.Length;

                    if (pEnd > m_noOfSongs)
                    {
                        pEnd = m_noOfSongs;
                    }

                    objServerService = new BranonorServiceService("http://" + clsMessage.msg_strServerIpAddress + ":" + clsMessage.msg_strServerPort + "/" + clsMessage.msg_strServerService);
                    _strSongs = objServerService.GetSongsWithArtist(pArtistName, pBegin, pEnd);

                    for (int pI = 0; pI < _strSongs.Length; pI++)
                    {
                        if (!m_objHashSongs.Contains(pBegin + pI))
                        {
                            m_objHashSongs.Add(pBegin + pI, _strSongs[pI]);
                        }
                    }
                }
                _strSymbolAt = "@";
                if ((m_objHashSongs != null) && (m_objHashSongs.Count > 0))
                {
                    SplitSongs(m_objHashSongs, pControl, pStartIndex);
                }
            }
            catch
            {
            }

        }


        /// <summary>
        /// Fills a ListBox rather than the button array, with every album of one artist fetched in
        /// a single request. Nothing is cached, so each call asks the server again, and there is no
        /// try, so failures reach the caller.
        /// </summary>
        public void addAlbumsForArtist(string pArtistName, ListBox pControl)
        {
            objServerService = new BranonorServiceService("http://" + clsMessage.msg_strServerIpAddress + ":" + clsMessage.msg_strServerPort + "/" + clsMessage.msg_strServerService);
            string[] pStr = objServerService.GetAlbums(pArtistName);

            // The list is emptied before the server call returns data. If GetAlbums throws, it has
            // already thrown before this point and the list keeps its old items.
            pControl.Items.Clear();

            for (int pI = 0; pI < pStr.Length; pI++)
            {
                pControl.Items.Add(pStr[pI]);
            }
        }


        /// <summary>
        /// Sets both counts to the number of songs on pAlbumName, ready for addSongsForAlbum.
        /// </summary>
        public void GetNoOfSongsInAnAlbum(string pAlbumName)
        {
            objServerService = new BranonorServiceService("http://" + clsMessage.msg_strServerIpAddress + ":" + clsMessage.msg_strServerPort + "/" + clsMessage.msg_strServerService);
            m_noOfSongs = objServerService.NoOfSongsInAnAlbum(pAlbumName);
            m_iNoOfParentItems = m_noOfSongs;
        }

        /// <summary>
        /// Pages one album's songs with the same window and cache rules as addSongs.
        /// </summary>
        public void addSongsForAlbum(ImageLabelButton[] pControl, string pAlbumName, int pStartIndex)
        {
            try
            {
                if (!m_objHashSongs.Contains(pStartIndex))
                {
                    int pBegin = ((pStartIndex <= 0) ? (0) : (pStartIndex - pControl.Length));
                    int pEnd = pStartIndex + 2 * pControl.Length;

                    if (pEnd > m_noOfSongs)
                    {
                        pEnd = m_noOfSongs;
                    }

                    objServerService = new BranonorServiceService("http://" + clsMessage.msg_strServerIpAddress + ":" + clsMessage.msg_strServerPort + "/" + clsMessage.msg_strServerService);
                    _strSongs = objServerService.GetSongsWithAlbum(pAlbumName, pBegin, pEnd);

                    for (int pI = 0; pI < _strSongs.Length; pI++)
                    {
                        if (!m_objHashSongs.Contains(pBegin + pI))
                        {
                            m_objHashSongs.Add(pBegin + pI, _strSongs[pI]);
                        }
                    }

                }
                _strSymbolAt = "@";
                if ((m_objHashSongs != null) && (m_objHashSongs.Count > 0))
                {
                    SplitSongs(m_objHashSongs, pControl, pStartIndex);
                }
            }
            catch
            {
            }

        }

        /// <summary>
        /// Number of buttons that hold an item on the current page, as counted by the fill methods.
        /// </summary>
        public int m_noOfSongLabelsVisible = 0;

        /// <summary>
        /// The current-song fields below are filled from a now-playing record by PlayPrevOrNextSong
        /// and PlayASelectedSong. They keep their previous values until one of those methods
        /// reaches them.
        /// </summary>
        public string m_strCurrentSongName = "";
        public string m_strCurrentSongLength = "";
        public string m_strCurrentSongPath = "";
        public string m_strCurrentAlbum = "";
        public string m_strCurrentAlbumArtId = "";

        /// <summary>
        /// Album text used when both album fields of a now-playing record are blank. The trailing
        /// spaces are part of the value.
        /// </summary>
        private string m_strUnknown = "UnKnown  ";

        /// <summary>
        /// Copies up to one page of cached songs onto the buttons, starting at key pStartIndex and
        /// showing only the text before the first separator. Keys are tried in the order
        /// pStartIndex, pStartIndex+1 and so on. A missing key is skipped without using a button.
        /// Example: with start 16, 8 buttons, 30 songs and keys 8..29 cached, keys 16..23 fill
        /// buttons 0..7.
        /// </summary>
        private void SplitSongs(Hashtable _objHashSongs, ImageLabelButton[] pControl, int pStartIndex)
        {
            int pJ = 0;
            int pI;
            m_noOfSongLabelsVisible = 0;
            // A start outside 0 to m_noOfSongs-1 fills nothing, and the loop below then hides
            // every button.
            if ((pStartIndex >= 0) && (pStartIndex < m_noOfSongs))
            {
                // At most Count keys are tried. Example: with keys 0, 1 and 3 cached and start 0,
                // only keys 0, 1 and 2 are tried, so two buttons are filled and the rest hidden,
                // although key 3 exists.
                for (pI = 0; pI < _objHashSongs.Count && pJ < pControl.Length; pI++)
                {
                    int pIndex = pStartIndex + pI;

                    // This reads m_objHashSongs rather than the _objHashSongs argument. Every
                    // caller in this class passes that same table.
                    if (m_objHashSongs.Contains(pIndex))
                    {
                        // Trim runs before Split, so spaces around the record are dropped. With
                        // '@', the record "Title@x@y" shows "Title" as both Text and Caption.
                        string[] pStrArrTemp = _objHashSongs[pIndex].ToString().Trim().Split(_strSymbolAt.ToCharArray());
                        string pSong = pStrArrTemp[0];
                        pControl[pJ].Text = "";                       
                        pControl[pJ].Text = pSong;
                        pControl[pJ].Caption = pSong;
                        pControl[pJ].Enabled = true;
                        pControl[pJ].Visible = true;
                        pControl[pJ].ForeColor = Color.White;
                        pControl[pJ].Refresh();
                        pJ++;
                        m_noOfSongLabelsVisible++;
                    }
                }
            }

            if (pJ < pControl.Length)
            {
                for (pI = pJ; pI < pControl.Length; pI++)
                {
                    pControl[pI].Visible = false;
                    pControl[pI].Refresh();
                }
            }
        }

        /// <summary>
        /// Fills the page from search records, each shown as a two-letter type and then the name.
        /// Example: "Blue:ALBUM@x" shows "AL  Blue" with the caption "Blue:ALBUM". Key order, gap
        /// skipping and the hiding of leftover buttons match SplitSongs.
        /// </summary>
        private void SplitSongsForSearch(Hashtable _objHashSongs, ImageLabelButton[] pControl, int pStartIndex)
        {
            int pJ = 0;
            int pI;
            m_noOfSongLabelsVisible = 0;
            if ((pStartIndex >= 0) && (pStartIndex < m_noOfSongs))
            {
                for (pI = 0; pI < _objHashSongs.Count && pJ < pControl.Length; pI++)
                {
                    int pIndex = pStartIndex + pI;

                    if (m_objHashSongs.Contains(pIndex))
                    {
                        // Search records look like "name:TYPE@...". The part before the first '@'
                        // is split on ':'. A record with no '@' makes Substring throw, and one
                        // with no ':' makes index 1 throw. Either exception ends the whole page
                        // fill through the caller's catch.
                        string pTemp1 = _objHashSongs[pIndex].ToString().Trim();
                        int pIndx = pTemp1.IndexOf(_strSymbolAt);
                        string pStr1 = pTemp1.Substring(0, pIndx);
                        string[] pStrArr2 = pStr1.Split(":".ToCharArray());

                        // Names are cut to 19 characters so the type prefix fits on the button.
                        // Example: a 25-character artist name becomes its first 19 characters,
                        // then "AR  " is put in front.
                        if (pStrArr2[0].Length > 19)
                        {
                            pStrArr2[0] = pStrArr2[0].Remove(19, pStrArr2[0].Length - 19);
                        }
                                               
                        // Types other than the four listed keep their text unchanged as the
                        // prefix.
                        switch (pStrArr2[1].ToUpper())
                        {
                            case "ARTIST":
                                pStrArr2[1] = "AR";
                                break;
                            case "ALBUM":
                                pStrArr2[1] = "AL";
                                break;
                            case "GENRE":
                                pStrArr2[1] = "GR";
                                break;
                            case "SONG":
                                pStrArr2[1] = "SG";
                                break;
                        }

                        // The prefix and name are joined with two spaces. For the four known
                        // types, the visible text is at most 2 + 2 + 19 = 23 characters.
                        pStrArr2[0] = pStrArr2[1] + "  " + pStrArr2[0];                        
                        
                        pControl[pJ].Text = "";
                        pControl[pJ].Text = pStrArr2[0];
                        // The Caption keeps the untruncated "name:TYPE" text, so a later lookup by
                        // caption sees the full name.
                        pControl[pJ].Caption = pStr1;
                        pControl[pJ].Enabled = true;
                        pControl[pJ].Visible = true;
                        pControl[pJ].ForeColor = Color.White;
                        pControl[pJ].Refresh();
                        pJ++;
                        m_noOfSongLabelsVisible++;
                    }                   
                }
            }

            if (pJ < pControl.Length)
            {
                for (pI = pJ; pI < pControl.Length; pI++)
                {
                    pControl[pI].Visible = false;
                    pControl[pI].Refresh();
                }
            }
        }

       

        private void SplitSongs(string[] _strSongs, ImageLabelButton[] pControl, int pStartIndex)
        {
            int pI;
            int pJ = 0;
            m_noOfSongLabelsVisible = 0;
            if ((pStartIndex >= 0) && (pStartIndex < _strSongs.Length))
            {
                for (pI = pStartIndex; pI < _strSongs.Length && pJ < pControl.Length; pI++, pJ++)
                {
                    string[] pStrArrTemp = _strSongs[pI].Trim().Split(_strSymbolAt.ToCharArray());
                    string pSong = pStrArrTemp[0];
                    pControl[pJ].Text = "";
                    pControl[pJ].Text = pSong;
                    pControl[pJ].Caption = pSong;
                    pControl[pJ].Enabled = true;
                    pControl[pJ].Visible = true;
                    pControl[pJ].ForeColor = Color.White;
                    pControl[pJ].Refresh();
                    m_noOfSongLabelsVisible++;
                }
            }

            if (pJ < pControl.Length)
            {
                for (pI = pJ; pI < pControl.Length; pI++)
                {
                    pControl[pI].Visible = false;
                    pControl[pI].Refresh();
                }
            }
        }

        private void SplitPlayLists(string[] _strSongs, ListView pControl)
        {
        }

        public void PlaySong(int pSelectedSongIndex)
        {
            string pTmp = "@";
            string pPath = m_strNowPlaying[pSelectedSongIndex].Trim();
            string pSongTitle;
            int pIndx = pPath.IndexOf(pTmp);
            pSongTitle = pPath.Substring(0, pIndx);
            pPath = pPath.Substring(pIndx + 1);
            pIndx = pPath.IndexOf(pTmp);
            pSongTitle = pPath.Substring(0, pIndx);
            pPath = pPath.Substring(pIndx + 1);
            pIndx = pPath.IndexOf(pTmp);
            pSongTitle = pPath.Substring(0, pIndx);
            pPath = pPath.Substring(pIndx + 1);
            pIndx = pPath.IndexOf(pTmp);
            pSongTitle = pPath.Substring(0, pIndx);
            pPath = pPath.Substring(pIndx + 1);
            pIndx = pPath.IndexOf(pTmp);
            pSongTitle = pPath.Substring(0, pIndx);
        }

        /// <summary>
        /// Refills the buttons from the cache only, with no server request, so keys not yet fetched
        /// show up as gaps. The separator is left as the last fill set it.
        /// </summary>
        public void addNextPageSongs(ImageLabelButton[] pControl, int pStartIndex)
        {
            try
            {
                SplitSongs(m_objHashSongs, pControl, pStartIndex);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sets only m_iNoOfParentItems. m_noOfSongs keeps the previous song list's count. There is
        /// no try, so failures reach the caller.
        /// </summary>
        public void GetNoOfPlayList()
        {
            objServerService = new BranonorServiceService("http://" + clsMessage.msg_strServerIpAddress + ":" + clsMessage.msg_strServerPort + "/" + clsMessage.msg_strServerService);
            m_iNoOfParentItems = objServerService.NoOfPlayLists();
        }

        /// <summary>
        /// Pages playlist names onto the buttons, with Text and Caption both trimmed. Unlike the
        /// song fills, hidden leftover buttons are not refreshed here, and m_noOfSongLabelsVisible
        /// counts on from its previous value.
        /// </summary>
        public void addPlayLists(ImageLabelButton[] pControl, int pStartIndex)
        {
            try
            {
                if (!m_objHashPlayList.Contains(pStartIndex))
                {
                    // Unlike the other lists, playlists are fetched from pStartIndex itself with
                    // no page before it. The window is two pages, clamped to the playlist count.
                    int pEnd = pStartIndex + 2 * pControl.Length;
                    if (pEnd > m_iNoOfParentItems)
                    {
                        pEnd = m_iNoOfParentItems;
                    }
                    objServerService = new BranonorServiceService("http://" + clsMessage.msg_strServerIpAddress + ":" + clsMessage.msg_strServerPort + "/" + clsMessage.msg_strServerService);
                    // Stored at absolute keys pStartIndex plus offset. A later start one page back
                    // is therefore a cache miss and is fetched on its own.
                    m_strArrItems = objServerService.GetPlayLists(pStartIndex, pEnd);

                    for (int pI = 0; pI < m_strArrItems.Length; pI++)
                    {
                        if (!m_objHashPlayList.Contains(pStartIndex + pI))
                        {
                            m_objHashPlayList.Add(pStartIndex + pI, m_strArrItems[pI]);
                        }
                    }
                }
                int j = 0;
                for (int pI = 0; pI < m_objHashPlayList.Count && j < pControl.Length; pI++)
                {
                    int pIndex = pStartIndex + pI;

                    if (m_objHashPlayList.Contains(pIndex))
                    {
                        pControl[j].Text = "";
                        pControl[j].Text = m_objHashPlayList[pIndex].ToString().Trim();
                        pControl[j].Caption = m_objHashPlayList[pIndex].ToString().Trim();
                        pControl[j].Enabled = true;
                        pControl[j].Visible = true;
                        pControl[j].ForeColor = Color.White;
                        pControl[j].Refresh();
                        j++;
                        m_noOfSongLabelsVisible++;
                    }
                }

                if (j < pControl.Length)
                {
                    for (int pI = j; pI < pControl.Length; pI++)
                    {
                        pControl[pI].Visible = false;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Sets only m_iNoOfParentItems. On failure it keeps the previous list's count, which
        /// addArtists then clamps to.
        /// </summary>
        public void GetNoOfArtist()
        {
            try
            {
                objServerService = new BranonorServiceService("http://" + clsMessage.msg_strServerIpAddress + ":" + clsMessage.msg_strServerPort + "/" + clsMessage.msg_strServerService);
                m_iNoOfParentItems = objServerService.NoOfArtists();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Pages artist names with the same window as the song lists, one page back and two
        /// forward. Text is trimmed, but Caption keeps the server's exact string, so code reading
        /// the caption sees it untrimmed.
        /// </summary>
        public void addArtists(ImageLabelButton[] pControl, int pStartIndex)
        {
            try
            {
                if (!m_objHashArtist.Contains(pStartIndex))
                {
                    int pBegin = ((pStartIndex <= 0) ? (0) : (pStartIndex - pControl.Length));
                    int pEnd = pStartIndex + 2 * pControl.Length;

                    if (pEnd > m_iNoOfParentItems)
                    {
                        pEnd = m_iNoOfParentItems;
                    }

                    objServerService = new BranonorServiceService("http://" + clsMessage.msg_strServerIpAddress + ":" + clsMessage.msg_strServerPort + "/" + clsMessage.msg_strServerService);
                    m_strArrItems = objServerService.GetArtists(pBegin, pEnd);

                    for (int pI = 0; pI < m_strArrItems.Length; pI++)
                    {
                        if (!m_objHashArtist.Contains(pBegin + pI))
                        {
                            m_objHashArtist.Add(pBegin + pI, m_strArrItems[pI]);
                        }
                    }
                }
                int pJ = 0;
                for (int pI = 0; pI < m_objHashArtist.Count && pJ < pControl.Length; pI++)
                {
                    int pIndex = pStartIndex + pI;

                    if (m_objHashArtist.Contains(pIndex))
                    {


                        pControl[pJ].Text = "";
                        pControl[pJ].Text = m_objHashArtist[pIndex].ToString().Trim();
                        pControl[pJ].Caption = m_objHashArtist[pIndex].ToString();

                        pControl[pJ].Enabled = true;
                        pControl[pJ].Visible = true;
                        pControl[pJ].ForeColor = Color.White;
                        pControl[pJ].Refresh();
                        pJ++;
                        m_noOfSongLabelsVisible++;
                    }
                }

                if (pJ < pControl.Length)
                {
                    for (int pI = pJ; pI < pControl.Length; pI++)
                    {
                        pControl[pI].Visible = false;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sets only m_iNoOfParentItems, ready for addAlbums. On failure it keeps the previous
        /// count.
        /// </summary>
        public void GetNoOfAlbum()
        {
            try
            {
                objServerService = new BranonorServiceService("http://" + clsMessage.msg_strServerIpAddress + ":" + clsMessage.msg_strServerPort + "/" + clsMessage.msg_strServerService);
                m_iNoOfParentItems = objServerService.NoOfAlbum();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Pages the whole album list with the same window and caching as addArtists. It calls the
        /// ranged GetAlbums overload, while addAlbumsForArtist calls the one taking an artist name.
        /// </summary>
        public void addAlbums(ImageLabelButton[] pControl, int pStartIndex)
        {
            try
            {
                if (!m_objHashAlbum.Contains(pStartIndex))
                {
                    int pBegin = ((pStartIndex <= 0) ? (0) : (pStartIndex - pControl.Length));
                    int pEnd = pStartIndex + 2 * pControl.Length;

                    if (pEnd > m_iNoOfParentItems)
                    {
                        pEnd = m_iNoOfParentItems;
                    }

                    objServerService = new BranonorServiceService("http://" + clsMessage.msg_strServerIpAddress + ":" + clsMessage.msg_strServerPort + "/" + clsMessage.msg_strServerService);
                    m_strArrItems = objServerService.GetAlbums(pBegin, pEnd);

                    for (int pI = 0; pI < m_strArrItems.Length; pI++)
                    {
                        if (!m_objHashAlbum.Contains(pBegin + pI))
                        {
                            m_objHashAlbum.Add(pBegin + pI, m_strArrItems[pI]);
                        }
                    }
                }
                int pJ = 0;
                for (int pI = 0; pI < m_objHashAlbum.Count && pJ < pControl.Length; pI++)
                {
                    int pIndex = pStartIndex + pI;

                    if (m_objHashAlbum.Contains(pIndex))
                    {
                        pControl[pJ].Text = "";
                        pControl[pJ].Text = m_objHashAlbum[pIndex].ToString().Trim();
                        pControl[pJ].Caption = m_objHashAlbum[pIndex].ToString();
                        pControl[pJ].Enabled = true;
                        pControl[pJ].Visible = true;
                        pControl[pJ].ForeColor = Color.White;
                        pControl[pJ].Refresh();
                        pJ++;
                        m_noOfSongLabelsVisible++;
                    }
                }

                if (pJ < pControl.Length)
                {
                    for (int pI = pJ; pI < pControl.Length; pI++)
                    {
                        pControl[pI].Visible = false;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// pSelectedSongIndex is an absolute key in m_objHashSongs, not a button index. Example:
        /// the record "Song@A@B@C@/m/s.mp3" sends "Song&amp;/m/s.mp3", and the server's reply
        /// string is returned unchanged.
        /// </summary>
        public string addSongToNowPlaying(int pSelectedSongIndex)
        {
            string pTmp = "@";
            string pPath = m_objHashSongs[pSelectedSongIndex].ToString().Trim();
            int pIndx = pPath.IndexOf(pTmp);
            string pTitle = pPath.Substring(0, pIndx);
            pIndx = pPath.LastIndexOf(pTmp);
            string pTmpLen = pPath.Substring(pIndx + 1);
            string pStr1 = pTitle + "&" + pTmpLen;
            // This uses the stored proxy rather than a new one. The request is "title&last field",
            // where the title is the text before the first '@' and the last field is the text
            // after the last '@'. A missing key or a record with no '@' throws to the caller.
            return objServerService.AddASongToNowPlayList(pStr1);
        }

        /// <summary>
        /// Maps a numeric player state from the server to the labels the UI uses: "PAUSED", "PLAY",
        /// or "NORMAL" for stopped, ready and ended. Example: 2 gives "PAUSED", and 10 or 8 give
        /// "NORMAL".
        /// </summary>
        public string GetMediaStatus(int _iStatus)
        {
            switch (_iStatus)
            {
                // These cases cast enum members to int, so the values compared are the members'
                // declared positions. Reordering PlayState changes which server codes match.
                case (int)PlayState.STOPPED:
                    _strStatus = "NORMAL";
                    break;
                case (int)PlayState.PAUSED:
                    _strStatus = "PAUSED";
                    break;
                case (int)PlayState.PLAY:
                    _strStatus = "PLAY";
                    break;
                case (int)PlayState.READY:
                    _strStatus = "NORMAL";
                    break;
                case (int)PlayState.MEDIAENDED:
                    _strStatus = "NORMAL";
                    break;
                // Codes not listed keep the status from the previous call, which starts as "".
                default:

                    break;
            }
            return _strStatus;
        }

        private string _strStatus = "";
        /// <summary>
        /// Pages the now-playing queue onto the buttons. On a cache miss it fetches the shifted
        /// window with a blocking Begin/End pair and caches the '&amp;'-separated records at their
        /// absolute positions. It then fills the page with '&amp;' as the separator.
        /// GetNoOfSongsInNowPlaying must run first so that m_noOfSongs bounds the window.
        /// </summary>
        public void GetNowPlayingMetaData(ImageLabelButton[] pControl, int pStartIndex)
        {
            try
            {

                if (!m_objHashSongs.Contains(pStartIndex))
                {

                    int pBegin = ((pStartIndex <= 0) ? (0) : (pStartIndex - pControl.Length));
                    int pEnd = pStartIndex + 2 * pControl.Length;

                    if (pEnd > m_noOfSongs)
                    {
                        pEnd = m_noOfSongs;
                    }
                    try
                    {

                        objServerService = new BranonorServiceService("http://" + clsMessage.msg_strServerIpAddress + ":" + clsMessage.msg_strServerPort + "/" + clsMessage.msg_strServerService);
                        // The same shifted page window as the song lists, bounded by the
                        // now-playing count in m_noOfSongs.
                        iASyncResultMetaData = objServerService.BeginGetNowPlayingMetaData(pBegin, pEnd,null,null);
                        m_strNowPlaying = objServerService.EndGetNowPlayingMetaData(iASyncResultMetaData);
                        // Timeout -1 is infinite for a SOAP client proxy. It applies only to this
                        // proxy instance, because every call builds a new one.
                        objServerService.Timeout = -1;

                    }
                    catch
                    {
                       
                        objServerService.Timeout = -1;     
                    }
                    try
                    {
                        // A failed fetch leaves m_strNowPlaying null or stale. A null makes this
                        // index throw, and the inner catch then skips caching. The "No Media Items
                        // Present" sentinel is shown on the first button, disabled, and is never
                        // cached as a song.
                        if (m_strNowPlaying[0].Equals("No Media Items Present"))
                        {

                            // Only button 0 is changed. Because the sentinel is not cached, an
                            // otherwise empty cache also skips the fill below, and the other
                            // buttons keep what they showed.
                            pControl[0].Enabled = false;
                            pControl[0].Text = "No Media Items Present";
                            pControl[0].Refresh();
                        }
                        else
                        {
                            for (int pI = 0; pI < m_strNowPlaying.Length; pI++)
                            {
                                if (!m_objHashSongs.Contains(pBegin + pI))
                                {

                                    m_objHashSongs.Add(pBegin + pI, m_strNowPlaying[pI]);
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                if (m_strNowPlaying != null)
                {
                    // Cleared after every call. A later SaveNowPlayingStatus therefore copies null
                    // unless m_strNowPlaying was filled again in between.
                    m_strNowPlaying = null;
                }
                if ((m_objHashSongs != null) && (m_objHashSongs.Count > 0))
                {
                    // Now-playing records are '&'-separated, while every other song list in this
                    // class uses '@'. SplitSongs reads the shared _strSymbolAt, so it is switched
                    // for this one call and put back at once. The finally block restores it as
                    // well if anything throws.
                    _strSymbolAt = "&";
                    SplitSongs(m_objHashSongs, pControl, pStartIndex);
                    _strSymbolAt = "@";
                }
            }
            catch
            {
            }

            finally
            {
                _strSymbolAt = "@";
            }
        }

        /// <summary>
        /// Plays the now-playing entry at absolute index pSongIndex. If the entry is not cached, it
        /// first fetches a window around it. It copies the record's fields into the current-song
        /// members before sending the play request without waiting.
        /// </summary>
        public void PlayPrevOrNextSong(int pSongIndex, string SongPosition, int pNoOfClick)
        {
            // The proxy is built outside the try, so an exception while building it reaches the
            // caller.
            objServerService = new BranonorServiceService("http://" + clsMessage.msg_strServerIpAddress + ":" + clsMessage.msg_strServerPort + "/" + clsMessage.msg_strServerService);
            try
            {


                if (!m_objHashSongs.Contains(pSongIndex))
                {
                    // This window is fixed at 5 entries back and 10 forward, not tied to the page
                    // size. Example: index 20 with 25 songs fetches 15..25.
                    int pBegin = ((pSongIndex <= 0) ? (0) : (pSongIndex - 5));
                    int pEnd = pSongIndex + 10;

                    if (pEnd > m_noOfSongs)
                    {
                        pEnd = m_noOfSongs;

                    }

                    iASyncResultMetaData = objServerService.BeginGetNowPlayingMetaData(pBegin, pEnd,null,null);
                    m_strNowPlaying = objServerService.EndGetNowPlayingMetaData(iASyncResultMetaData);
                    // If the fetch throws, the catch skips caching. The lookup below then finds no
                    // key, and its catch sends no play request.
                    for (int pI = 0; pI < m_strNowPlaying.Length; pI++)
                    {
                        if (!m_objHashSongs.Contains(pBegin + pI))
                        {

                            m_objHashSongs.Add(pBegin + pI, m_strNowPlaying[pI]);
                        }
                    }
                }
            }
            catch
            {
            }


            try
            {
                // Now-playing record fields split on '&': 0 name, 1 and 2 album candidates, 3
                // path, 4 length, 5 album-art id. Fewer than six fields throws, and the catch
                // leaves the earlier current-song fields partly updated and sends no play command.
                string pTempStr = m_objHashSongs[pSongIndex].ToString();
                string[] pTempVal = pTempStr.Split("&".ToCharArray());

                m_strCurrentSongName = pTempVal[0];

                // Text before a '*' is used as the album only when '*' is past position 0.
                // Otherwise the album is field 2 if non-blank, else field 1, else m_strUnknown.
                if (pTempVal[2].IndexOf("*") > 0)
                {
                    // Example: field 2 "Best Of*3" gives the album "Best Of". A field "*3" has '*'
                    // at position 0, so it is not cut and is kept whole as a non-blank album.
                    m_strCurrentAlbum = pTempVal[2].Substring(0, pTempVal[2].IndexOf("*"));
                }
                else
                {
                    m_strCurrentAlbum = ((pTempVal[2].Trim().Length > 0) ? (pTempVal[2].Trim()) : ((pTempVal[1].Trim().Length > 0) ? (pTempVal[1].Trim()) : (m_strUnknown)));
                }


                m_strCurrentSongPath = pTempVal[3];

                m_strCurrentSongLength = pTempVal[4];
                m_strCurrentAlbumArtId = pTempVal[5];

                // The server gets "name&index". The index is the position in the client's
                // now-playing numbering.
                objServerService.BeginPlayASelectedSong(m_strCurrentSongName + "&" + pSongIndex.ToString(), null, null);

            }
            catch
            {
            }
        }

        /// <summary>
        /// Takes the same fetch, parse and play steps as PlayPrevOrNextSong. Only the handling of
        /// '*' in the album differs.
        /// </summary>
        public void PlayASelectedSong(int pSongIndex)
        {
             objServerService = new BranonorServiceService("http://" + clsMessage.msg_strServerIpAddress + ":" + clsMessage.msg_strServerPort + "/" + clsMessage.msg_strServerService);
            try
            {


                if (!m_objHashSongs.Contains(pSongIndex))
                {
                    int pBegin = ((pSongIndex <= 0) ? (0) : (pSongIndex - 5));
                    int pEnd = pSongIndex + 10;
                    if (pEnd > m_noOfSongs)
                    {
                        pEnd = m_noOfSongs;

                    }


                    iASyncResultMetaData = objServerService.BeginGetNowPlayingMetaData(pBegin, pEnd,null,null);
                    m_strNowPlaying = objServerService.EndGetNowPlayingMetaData(iASyncResultMetaData);
                    for (int pI = 0; pI < m_strNowPlaying.Length; pI++)
                    {
                        if (!m_objHashSongs.Contains(pBegin + pI))
                        {

                            m_objHashSongs.Add(pBegin + pI, m_strNowPlaying[pI]);
                        }
                    }
                }

                // Split keeps empty fields, so "A&&B&p&l&i" still puts the path at index 3 and the
                // length at index 4.
                string[] szVal = m_objHashSongs[pSongIndex].ToString().Split("&".ToCharArray());
                m_strCurrentSongName = szVal[0];
                // The album falls back from field 2 to field 1 to m_strUnknown first. Any '*' is
                // then cut off, including one at position 0, which leaves an empty album.
                m_strCurrentAlbum = ((szVal[2].Trim().Length > 0) ? (szVal[2].Trim()) : ((szVal[1].Trim().Length > 0) ? (szVal[1].Trim()) : (m_strUnknown)));

                if (m_strCurrentAlbum.IndexOf("*") >= 0)
                {
                    m_strCurrentAlbum = m_strCurrentAlbum.Substring(0, m_strCurrentAlbum.IndexOf("*"));
                }
                m_strCurrentSongPath = szVal[3];
                m_strCurrentSongLength = szVal[4];
                m_strCurrentAlbumArtId = szVal[5];

                objServerService.BeginPlayASelectedSong(m_strCurrentSongName+"&"+pSongIndex.ToString(), null, null);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Starts the server removal without waiting and updates the local cache and count at once,
        /// so the page reflects the change whether or not the request later fails. The count drops
        /// by one even when the key was not cached.
        /// </summary>
        public void RemoveASong(int pSongIndex)
        {
            try
            {
                objServerService = new BranonorServiceService("http://" + clsMessage.msg_strServerIpAddress + ":" + clsMessage.msg_strServerPort + "/" + clsMessage.msg_strServerService);
                objServerService.BeginRemoveASong(pSongIndex,null,null);
                // Only this key is removed. Keys above it keep their old numbers, so cached
                // positions and server positions can differ until the cache is cleared.
                m_objHashSongs.Remove(pSongIndex);
                m_noOfSongs--;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Blocks until the server returns the playback position as a string. No Timeout is set, so
        /// the proxy's default applies.
        /// </summary>
        public string GetCurrentPosition()
        {
            try
            {
                objServerService = new BranonorServiceService("http://" + clsMessage.msg_strServerIpAddress + ":" + clsMessage.msg_strServerPort + "/" + clsMessage.msg_strServerService);
                iASyncResultMetaData = objServerService.BeginGetMediaCurrentPosition(null,null);
                // Returns "" on any failure. Callers cannot tell a failure from an empty position.
                return objServerService.EndGetMediaCurrentPosition(iASyncResultMetaData);
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Sends a new playback position and returns without waiting for the server.
        /// </summary>
        public void putCurrentPosition(Double pPosition)
        {
            try
            {
                objServerService = new BranonorServiceService("http://" + clsMessage.msg_strServerIpAddress + ":" + clsMessage.msg_strServerPort + "/" + clsMessage.msg_strServerService);
                objServerService.BeginPutMediaCurrentPosition(pPosition,null,null);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Blocking query for the server's description of the current song. It returns "" on any
        /// failure, the same as an empty reply.
        /// </summary>
        public string GetCurrentSongInfo()
        {
            try
            {
                objServerService = new BranonorServiceService("http://" + clsMessage.msg_strServerIpAddress + ":" + clsMessage.msg_strServerPort + "/" + clsMessage.msg_strServerService);
                iASyncResultMetaData = objServerService.BeginGetCurrentSongInfo(null, null);
                return objServerService.EndGetCurrentSongInfo(iASyncResultMetaData);
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Blocking query keyed by the song title. The server's string is returned unchanged, or ""
        /// on failure.
        /// </summary>
        public string GetAlbumImage(string pSongTitle)
        {
            try
            {
                objServerService = new BranonorServiceService("http://" + clsMessage.msg_strServerIpAddress + ":" + clsMessage.msg_strServerPort + "/" + clsMessage.msg_strServerService);
                iASyncResultMetaData = objServerService.BegingetAlbumImage(pSongTitle,null,null);
                return objServerService.EndgetAlbumImage(iASyncResultMetaData);
            }
            catch
            {
                return "";
            }
        }
        public void SaveNowPlayingStatus()
        {
            try
            {
                // Stores a reference to the current now-playing array and clears the saved
                // current-song fields.
                clsMessage.m_strNowPlayingSongs = m_strNowPlaying;
                clsMessage.m_nowPlayingCurrentSong = null;
                clsMessage.m_nowPlayingCurrentSongLength = null;
            }
            catch
            {
            }
        }


        /// <summary>
        /// Asks the server to queue a whole named list of kind pListType. The proxy takes the type
        /// first and the name second, the reverse of this method's parameters.
        /// </summary>
        public void AddAListOfSongs(string pListName, string pListType)
        {
            try
            {
                objServerService = new BranonorServiceService("http://" + clsMessage.msg_strServerIpAddress + ":" + clsMessage.msg_strServerPort + "/" + clsMessage.msg_strServerService);
                objServerService.BeginAddAListOfSongs(pListType, pListName,null,null);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same request as AddAListOfSongs by name and type, sent to the operation that also starts
        /// playback.
        /// </summary>
        public void AddAndPlayListOfSongs(string pListName, string pListType)
        {
            try
            {
                objServerService = new BranonorServiceService("http://" + clsMessage.msg_strServerIpAddress + ":" + clsMessage.msg_strServerPort + "/" + clsMessage.msg_strServerService);
                objServerService.BeginAddAListOfSongsandPlay(pListType, pListName,null,null);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Queues the songs at the given absolute cache keys by sending their paths in the same
        /// order. Example: keys {3, 7} send the path fields of records 3 and 7, in that order.
        /// </summary>
        public void AddAListOfSongs(int[] pList)
        {
            try
            {
                string[] szList = new string[pList.Length];
                for (int i = 0; i < pList.Length; i++)
                {
                    // Field 4 of each '@'-separated record is taken as the path. A missing key or
                    // a short record aborts the whole batch, so nothing is sent.
                    string szSongPath = m_objHashSongs[pList[i]].ToString().Trim().Split("@".ToCharArray())[4];
                    szList[i] = szSongPath;
                }
                // An empty index list sends no request.
                if (szList.Length > 0)
                {
                    objServerService = new BranonorServiceService("http://" + clsMessage.msg_strServerIpAddress + ":" + clsMessage.msg_strServerPort + "/" + clsMessage.msg_strServerService);
                    objServerService.BeginAddAListOfSongs1(szList,null,null);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The proxy is built before the record is read. A record with fewer than five '@' fields
        /// throws at index 4, and nothing is sent.
        /// </summary>
        public void AddAndPlayASong(int pSongIndex)
        {
            try
            {
                objServerService = new BranonorServiceService("http://" + clsMessage.msg_strServerIpAddress + ":" + clsMessage.msg_strServerPort + "/" + clsMessage.msg_strServerService);
                string[] pStrArrTemp = m_objHashSongs[pSongIndex].ToString().Trim().Split("@".ToCharArray());
                // The server gets "title&path" built from fields 0 and 4.
                objServerService.BeginAddAndPlayASong(pStrArrTemp[0]+"&"+pStrArrTemp[4], null, null);
                pStrArrTemp = null;
            }
            catch
            {
            }

        }

        /// <summary>
        /// Here the path is the last '@' field, while AddAndPlayASong and AddAListOfSongs take
        /// field 4. The two agree only when a record has exactly five fields. A missing key reaches
        /// the catch and returns "".
        /// </summary>
        public string SelectedSongPath(int pSongIndex)
        {
            try
            {
                string pTmp = m_objHashSongs[pSongIndex].ToString().Trim();
                // Returns the text after the last '@'. With no '@', LastIndexOf gives -1, so the
                // whole record is returned.
                return pTmp.Substring(pTmp.LastIndexOf("@") + 1);
            }
            catch
            {
                return "";
            }

        }

        /// <summary>
        /// Returns the whole trimmed record for the caller to split. A missing key reaches the
        /// catch and returns "".
        /// </summary>
        public string SelectedSongPathwithAlbum(int pSongIndex)
        {
            try
            {
                return m_objHashSongs[pSongIndex].ToString().Trim();
            }
            catch
            {
                return "";
            }

        }
        /// <summary>
        /// Sets only m_iNoOfParentItems, ready for addGenres. On failure it keeps the previous
        /// count.
        /// </summary>
        public void GetNoOfGenres()
        {
            try
            {
                objServerService = new BranonorServiceService("http://" + clsMessage.msg_strServerIpAddress + ":" + clsMessage.msg_strServerPort + "/" + clsMessage.msg_strServerService);
                m_iNoOfParentItems = objServerService.NoOfGenres();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Pages genre names with the same window, first-key cache rule and trimming as addArtists.
        /// </summary>
        public void addGenres(ImageLabelButton[] pControl, int pStartIndex)
        {
            try
            {
                if (!m_objHashGenres.Contains(pStartIndex))
                {
                    int pBegin = ((pStartIndex <= 0) ? (0) : (pStartIndex - pControl.Length));
                    int pEnd = pStartIndex + 2 * pControl.Length;

                    if (pEnd > m_iNoOfParentItems)
                    {
                        pEnd = m_iNoOfParentItems;
                    }

                    objServerService = new BranonorServiceService("http://" + clsMessage.msg_strServerIpAddress + ":" + clsMessage.msg_strServerPort + "/" + clsMessage.msg_strServerService);
                    m_strArrItems = objServerService.GetGenres(pBegin, pEnd);

                    for (int pI = 0; pI < m_strArrItems.Length; pI++)
                    {
                        if (!m_objHashGenres.Contains(pBegin + pI))
                        {
                            m_objHashGenres.Add(pBegin + pI, m_strArrItems[pI]);
                        }
                    }
                }
                int pJ = 0;
                for (int pI = 0; pI < m_objHashGenres.Count && pJ < pControl.Length; pI++)
                {
                    int pIndex = pStartIndex + pI;

                    if (m_objHashGenres.Contains(pIndex))
                    {
                        pControl[pJ].Text = "";
                        pControl[pJ].Text = m_objHashGenres[pIndex].ToString().Trim();
                        // As the artist's, the caption is sent back as the server gave it, with
                        // the Unknown placeholder's trailing spaces.
                        pControl[pJ].Caption = m_objHashGenres[pIndex].ToString();
                        pControl[pJ].Enabled = true;
                        pControl[pJ].Visible = true;
                        pControl[pJ].ForeColor = Color.White;
                        pControl[pJ].Refresh();
                        pJ++;
                        m_noOfSongLabelsVisible++;
                    }
                }

                if (pJ < pControl.Length)
                {
                    for (int pI = pJ; pI < pControl.Length; pI++)
                    {
                        pControl[pI].Visible = false;
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Unlike the playlist, artist and album song counts, failures here are swallowed and leave
        /// both counts at their previous values.
        /// </summary>
        public void GetNoOfSongsInAGenre(string pGenreName)
        {
            try
            {
                objServerService = new BranonorServiceService("http://" + clsMessage.msg_strServerIpAddress + ":" + clsMessage.msg_strServerPort + "/" + clsMessage.msg_strServerService);
                m_noOfSongs = objServerService.NoOfSongsInAGenre(pGenreName);
                m_iNoOfParentItems = m_noOfSongs;
            }
            catch
            {
            }
        }
        /// <summary>
        /// Pages one genre's songs with the same window and cache rules as addSongs.
        /// </summary>
        public void addSongsForGenre(ImageLabelButton[] pControl, string pGenreName, int pStartIndex)
        {
            try
            {
                if (!m_objHashSongs.Contains(pStartIndex))
                {
                    int pBegin = ((pStartIndex <= 0) ? (0) : (pStartIndex - pControl.Length));
                    int pEnd = pStartIndex + 2 * pControl.Length;

                    if (pEnd > m_noOfSongs)
                    {
                        pEnd = m_noOfSongs;
                    }

                    // This uses the proxy that is already stored. Before this call the constructor
                    // or GetNoOfSongsInAGenre must have built objServerService.
                    _strSongs = objServerService.GetSongsWithGenre(pGenreName, pBegin, pEnd);

                    for (int pI = 0; pI < _strSongs.Length; pI++)
                    {
                        if (!m_objHashSongs.Contains(pBegin + pI))
                        {
                            m_objHashSongs.Add(pBegin + pI, _strSongs[pI]);
                        }
                    }

                }
                _strSymbolAt = "@";
                if ((m_objHashSongs != null) && (m_objHashSongs.Count > 0))
                {
                    SplitSongs(m_objHashSongs, pControl, pStartIndex);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Loads the whole library's song count into both fields for addAllSongs. Failures keep the
        /// previous counts.
        /// </summary>
        public void GetTotalNoOfSongs()
        {
            try
            {
                objServerService = new BranonorServiceService("http://" + clsMessage.msg_strServerIpAddress + ":" + clsMessage.msg_strServerPort + "/" + clsMessage.msg_strServerService);
                m_noOfSongs = objServerService.TotalNoOfSongs();
                m_iNoOfParentItems = m_noOfSongs;
            }
            catch
            {
            }
        }
        /// <summary>
        /// Pages the whole library's songs with the same window and cache rules as addSongs.
        /// </summary>
        public void addAllSongs(ImageLabelButton[] pControl, int pStartIndex)
        {
            try
            {
                if (!m_objHashSongs.Contains(pStartIndex))
                {

                    int pBegin = ((pStartIndex <= 0) ? (0) : (pStartIndex - pControl.Length));
                    int pEnd = pStartIndex + 2 * pControl.Length;

                    if (pEnd > m_noOfSongs)
                    {
                        pEnd = m_noOfSongs;
                    }

                    objServerService = new BranonorServiceService("http://" + clsMessage.msg_strServerIpAddress + ":" + clsMessage.msg_strServerPort + "/" + clsMessage.msg_strServerService);
                    _strSongs = objServerService.GetAllSongs(pBegin, pEnd);

                    for (int pI = 0; pI < _strSongs.Length; pI++)
                    {
                        if (!m_objHashSongs.Contains(pBegin + pI))
                        {
                            m_objHashSongs.Add(pBegin + pI, _strSongs[pI]);
                        }
                    }

                }
                _strSymbolAt = "@";
                if ((m_objHashSongs != null) && (m_objHashSongs.Count > 0))
                {
                    SplitSongs(m_objHashSongs, pControl, pStartIndex);
                }
            }
            catch
            {
            }

        }

        /// <summary>
        /// Fetches one search record by index and caches it at key 0. It shows the record's first
        /// field on button 0 only and leaves the other buttons untouched. Example: the record
        /// "T@a@b@c@p@q" shows "T" and returns "p&amp;q".
        /// </summary>
        public string addSongsForSearch(ImageLabelButton[] pControl, int pStartIndex)
        {
            string pData = "";
            try
            {

                const int pJ = 0;

                objServerService = new BranonorServiceService("http://" + clsMessage.msg_strServerIpAddress + ":" + clsMessage.msg_strServerPort + "/" + clsMessage.msg_strServerService);
                string pRecord = objServerService.GetSongsForSearch(pStartIndex);
                // Hashtable.Add throws on a key that already exists. If key 0 is present, the
                // catch returns "" and no button is filled, so the song cache must be cleared
                // before this call.
                m_objHashSongs.Add(0, pRecord);
                _strSymbolAt = "@";
                string[] szVal = pRecord.Split(_strSymbolAt.ToCharArray());
                pControl[pJ].Text = "";
                pControl[pJ].Text = szVal[0];
                pControl[pJ].Caption = szVal[0];
                pControl[pJ].Enabled = true;
                pControl[pJ].Visible = true;
                pControl[pJ].ForeColor = Color.White;
                pControl[pJ].Refresh();
                // The result is fields 4 and 5 of the '@'-separated record, joined with '&'.
                pData = szVal[4] + "&" + szVal[5];
            }
            catch
            {
                return "";

            }
            return pData; 
        }

        public void Dispose()
        {
            // Only the proxy reference is dropped. The caches stay filled until the object itself
            // is collected.
            objServerService = null;

            // GC.Collect forces a full blocking collection each time Dispose is called, which
            // pauses the calling thread while it runs.
            GC.SuppressFinalize(this);
            GC.Collect();
        }
    }
}
