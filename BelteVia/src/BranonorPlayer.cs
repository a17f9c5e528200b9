/*
 * Reads the media library through the media player COM interop and returns counts and pages of
 * strings: artist, album and genre values, songs, search hits and playlist titles. Most public
 * methods open a fresh WindowsMediaPlayerClass, query it, and swallow exceptions, returning 0,
 * null, an empty string or a partly filled array. Paging runs in pairs: a count method gives the
 * total, then a list method copies end minus start entries, at least one, from start onward. Empty
 * values come out as m_strUnknown, which the lookup methods map back to an empty name. For the
 * Unknown genre, GetNoOfSongsInAGenre must run before GetSongsForAGenre.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using Microsoft.MediaPlayer.Interop;

namespace BelteVia
{
    public class BranonorPlayer : IDisposable
    {
        /// <summary>
        /// Shared by every instance. GetNoOfSongsInAGenre resets it and counts the videos among the
        /// nonzero-duration items of the Unknown genre. GetSongsForAGenrePlayList subtracts it when
        /// sizing that genre's song array.
        /// </summary>
        private static int intVideoCtr = 0;
        /// <summary>
        /// Holds a player only while a method that assigns it is running. Each such method sets it
        /// back to null in its finally block, so it is null between calls.
        /// </summary>
        private WindowsMediaPlayerClass m_objMediaPlayer;
        /// <summary>
        /// Label returned in place of an empty artist, album, genre or title. The lookup methods
        /// compare against it with Equals, so a caller must pass back this exact string, both
        /// trailing spaces included, for it to become an empty name. A plain "Unknown" is searched
        /// as a literal name.
        /// </summary>
        private string m_strUnknown = "Unknown  ";

        /// <summary>
        /// Audio attributes whose distinct values are searched, in this order, by both
        /// noOfSongsBySearch and GetSongsBySearch. Because both walk this same array, the count and
        /// the fill stay in step if its contents change.
        /// </summary>
        public string[] strAttributeName = new string[] { "Artist", "Album", "Genre" };

        public BranonorPlayer()
        {
        }

        /// <summary>
        /// Returns no of songs that satiesfies the search condition
        /// </summary>
        public int noOfSongsBySearch(string pSearchCondition)
        {
            // Counts case-insensitive substring hits in two passes: first each distinct Artist,
            // Album and Genre value of audio items, then each audio item's name. A value hit
            // counts once, however many songs carry it. Example: searching "love" against one
            // album "Love Songs" and two titles containing "Love" gives 3.
            int noOfSong = 0;
            int noOfSongsCtr = 0;
            int length = 0;
            int itemIndex = 0;
            IWMPStringCollection strings;
            IWMPPlaylist list;
            try
            {
                m_objMediaPlayer = new WindowsMediaPlayerClass();
                string[] strArray = this.strAttributeName;
                int index = 0;
                while (index < strArray.Length)
                {
                    string str = strArray[index];
                    strings = m_objMediaPlayer.mediaCollection.getAttributeStringCollection(str, "AUDIO");
                    length = strings.count;
                    itemIndex = 0;
                    while (itemIndex < length)
                    {
                        // Upper-casing both sides makes the test case-insensitive. IndexOf >= 0
                        // means the text appears anywhere, so an empty search text matches every
                        // value.
                        if (strings.Item(itemIndex).ToUpper().IndexOf(pSearchCondition.ToUpper()) >= 0)
                        {
                            noOfSong += 1;
                        }
                        itemIndex++;
                    }
                    index++;
                }
                // In this second pass every audio item's name is matched the same way. A title hit
                // and an attribute hit are therefore counted separately.
                list = m_objMediaPlayer.mediaCollection.getByAttribute("MediaType", "Audio");
                length = list.count;
                for (itemIndex = 0; itemIndex < length; itemIndex++)
                {
                    if (list[itemIndex].name.ToUpper().IndexOf(pSearchCondition.ToUpper()) >= 0)
                    {
                        noOfSong++;
                    }
                }
                // The result is copied only after both passes finish, so an exception partway
                // through returns 0 rather than a partial count.
                noOfSongsCtr = noOfSong;
            }
            catch
            {
            }
            finally
            {
                m_objMediaPlayer = null;
                strings = null;
                list = null;
            }
            return noOfSongsCtr;
        }

        /// <summary>
        /// Returns songs that satiesfies the search condition
        /// </summary>
        public string[] GetSongsBySearch(string pSearchCondition, int pStartIndex, int pEndIndex)
        {
            IWMPStringCollection attributeValues;
            IWMPPlaylist songList;
            var count = 0;
            // Holds the page length, not a start index: end minus start, raised to 1 when the
            // range is empty or reversed. Example: start 20, end 30 copies sorted hits 20 through
            // 29.
            var startIndex = pEndIndex - pStartIndex;
            string[] pagedResult = null;
            string[] matches = null;
            int itemCount = 0;
            try
            {
                if (startIndex <= 0)
                {
                    startIndex = 1;
                }
                pagedResult = new string[startIndex];
                // The hit array is sized by noOfSongsBySearch, which applies the same tests in the
                // same order, so each hit below gets a slot. If the library changes between the
                // two passes, the fill can run past the end, and the caught exception returns the
                // page as allocated.
                matches = new string[this.noOfSongsBySearch(pSearchCondition)];
                m_objMediaPlayer = new WindowsMediaPlayerClass();
                foreach (string str in this.strAttributeName)
                {
                    attributeValues = m_objMediaPlayer.mediaCollection.getAttributeStringCollection(str, "AUDIO");
                    itemCount = attributeValues.count;
                    for (var i = 0; i < itemCount; i++)
                    {
                        if (attributeValues.Item(i).ToUpper().IndexOf(pSearchCondition.ToUpper()) >= 0)
                        {
                            // Attribute hits are stored as value:attribute, for example
                            // "Jazz:Genre".
                            matches[count++] = attributeValues.Item(i) + ":" + str;
                        }
                    }
                }
                songList = m_objMediaPlayer.mediaCollection.getByAttribute("MediaType", "Audio");
                itemCount = songList.count;
                for (var j = 0; j < itemCount; j++)
                {
                    var songName = songList[j].name;
                    if (songName.ToUpper().IndexOf(pSearchCondition.ToUpper()) >= 0)
                    {
                        // Title hits are stored as name:Song:position, where position is the
                        // item's index in the unsorted MediaType=Audio list. GetSongForSearch
                        // takes that index over the same list to fetch the song's full details.
                        matches[count++] = songName + ":Song" + ":" + j;
                    }
                }
                // Sorting the combined hits before copying means consecutive page requests walk
                // one ordering of all attribute and title hits.
                Array.Sort(matches);
                // If start plus page length exceeds the number of hits, Array.Copy throws before
                // copying anything. The catch swallows it, and every entry of the page stays null.
                Array.Copy(matches, pStartIndex, pagedResult, 0, startIndex);
            }
            catch
            {
            }
            finally
            {
                m_objMediaPlayer = null;
                matches = null;
            }
            return pagedResult;
        }

        /// <summary>
        /// Returns total no of songs
        /// </summary>
        public int TotalNoOfSongs()
        {
            var noOfSongs = 0;
            try
            {
                // Counts every item whose MediaType is Audio, which is the list GetSongs pages
                // through. Returns 0 if the query throws.
                noOfSongs = new WindowsMediaPlayerClass().mediaCollection.getByAttribute("MediaType", "Audio").count;
            }
            catch
            {
            }
            return noOfSongs;
        }

        /// <summary>
        /// Returns songs in library
        /// </summary>
        public string[] GetSongs(int pStartIndex, int pEndIndex)
        {
            string[] songs = null;
            try
            {
                // Pages the whole audio list through GetSongsForSongs, which sorts the song
                // strings before copying. Index ranges here therefore refer to sorted order,
                // unlike the list position that GetSongForSearch takes.
                IWMPPlaylist playList = new WindowsMediaPlayerClass().mediaCollection.getByAttribute("MediaType", "Audio");
                songs = GetSongsForSongs(playList, pStartIndex, pEndIndex);
            }
            catch
            {
            }

            return songs;
        }

        /// <summary>
        /// Returns single song based in search
        /// </summary>
        public string GetSongForSearch(int pStartIndex)
        {
            IWMPPlaylist playList = null;
            string strRetVal = "";
            try
            {
                playList = new WindowsMediaPlayerClass().mediaCollection.getByAttribute("MediaType", "Audio");
                // pStartIndex is a position in the unsorted audio list, such as the number after
                // ":Song:" in a GetSongsBySearch hit. The result is one
                // name@artist@album@duration@url@collectionID string, or an empty string when the
                // lookup fails.
                strRetVal = GetSongsForSearch(playList, pStartIndex);
            }
            catch
            {
            }
            finally
            {
                playList = null;
            }

            return strRetVal;
        }
        
        /// <summary>
        /// Returns no. of playlist
        /// </summary>
        public int GetNoOfPlayLists()
        {
            var noOfPlayLists = 0;
            IWMPPlaylistArray playLists = null;
            int strArraySize;
            try
            {
                playLists = new WindowsMediaPlayerClass().playlistCollection.getAll();
                strArraySize = playLists.count;
                for (var i = 0; i < strArraySize; i++)
                {
                    try
                    {
                        // Reading the Title serves only as a check. A playlist that throws is left
                        // out of the count without stopping the loop.
                        playLists.Item(i).getItemInfo("Title");
                        noOfPlayLists++;
                    }
                    catch { }
                }
            }
            catch
            {
            }
            finally
            {
                playLists = null;
            }
            return noOfPlayLists;
        }

        /// <summary>
        /// Returns playlist within limit
        /// </summary>
        public string[] GetPlayLists(int pStartingIndex, int pEndingIndex)
        {
            IWMPPlaylistArray playLists = null;
            string[] strArray = null;
            var intArraySize = pEndingIndex - pStartingIndex;
            if (intArraySize <= 0)
            {
                intArraySize = 1;
            }
            try
            {
                playLists = new WindowsMediaPlayerClass().playlistCollection.getAll();
                strArray = new string[intArraySize];
                // When a title read fails, the output index steps back so the next readable title
                // fills that slot. The loop still stops after page-length playlist positions, so
                // skipped playlists leave nulls at the end. Example: start 0, end 3 with playlist
                // 1 failing gives [title0, title2, null].
                for (int intPlayListIndex = 0, intStrArrayIndex = 0; intPlayListIndex < intArraySize; intPlayListIndex++, intStrArrayIndex++)
                {
                    try
                    {
                        strArray[intStrArrayIndex] = playLists.Item(intPlayListIndex + pStartingIndex).getItemInfo("Title");
                    }
                    catch { intStrArrayIndex--; }
                }
            }
            catch
            {
            }
            finally
            {
                playLists = null;
            }
            return strArray;
        }

        /// <summary>
        /// Return no of songs in a playlist
        /// </summary>
        public int GetNoOfSongsInAPlayList(int pPlayListIndex)
        {
            IWMPPlaylistArray playLists = null;
            var noOfSongs = 0;
            try
            {
                playLists = new WindowsMediaPlayerClass().playlistCollection.getAll();
                // Counts all items of the playlist at that getAll position. Returns 0 if the
                // position is out of range or the query fails.
                noOfSongs = playLists.Item(pPlayListIndex).count;
            }
            catch
            {
            }
            finally
            {
                playLists = null;
            }
            return noOfSongs;
        }

        /// <summary>
        /// Returns song in a playlist with limit
        /// </summary>
        public string[] GetSongsForAPlayList(int pPlayListIndex, int pStartIndex, int pEndIndex)
        {
            IWMPPlaylistArray playLists = null;
            string[] strRetVal = null;
            try
            {
                playLists = new WindowsMediaPlayerClass().playlistCollection.getAll();
                // Looks up the playlist by its getAll position, then pages its songs through the
                // IWMPPlaylist overload.
                strRetVal = GetSongsForAPlayList(playLists.Item(pPlayListIndex), pStartIndex, pEndIndex);
            }
            catch
            {
            }
            finally
            {
                playLists = null;
            }
            return strRetVal;
        }

        /// <summary>
        /// Returns songs for a playlist
        /// </summary>
        public string[] GetSongsForAPlayList(IWMPPlaylist pPlayList, int pStartIndex, int pEndIndex)
        {

            IWMPPlaylist playLists = pPlayList;
            IWMPMedia media;
            StringBuilder strSB;
            var noOfSongs = playLists.count;
            var songsToDisplay = pEndIndex - pStartIndex;
            var noOfSongsWithDurationNotZero = 0;
            var strSongsArrayIndex = 0;
            string strSeperator = "@";
            string[] songs = null;
            string[] strSongsWithPlayList = new string[songsToDisplay];
            try
            {
                if (songsToDisplay <= 0)
                {
                    songsToDisplay = 1;
                }
                // The first pass only counts items whose duration string is not 00:00. The second
                // pass then fills exactly those songs, in playlist order; no sort is applied here,
                // unlike GetSongsForSongs.
                for (int intNoOfSongsIndex = 0; intNoOfSongsIndex < noOfSongs; intNoOfSongsIndex++)
                {
                    media = playLists[intNoOfSongsIndex];
                    if (!media.durationString.Trim().Equals("00:00".Trim()))
                    {
                        noOfSongsWithDurationNotZero++;
                    }
                }
                songs = new string[noOfSongsWithDurationNotZero];
                for (var intNoOfSongsIndex = 0; intNoOfSongsIndex < noOfSongs; intNoOfSongsIndex++)
                {
                    // A song whose details throw is skipped without advancing the fill index,
                    // which leaves a null at the end of the array.
                    try
                    {
                        media = playLists[intNoOfSongsIndex];
                        if (!media.durationString.Trim().Equals("00:00".Trim())) //only for songs not videos
                        {
                            strSB = new StringBuilder();
                            // Each song becomes name@artist@album@duration@sourceURL@collectionID.
                            // The fields can be recovered by splitting on @ only when none of them
                            // contains @ itself.
                            strSB.Append(media.name).Append(strSeperator).Append(media.getItemInfo("Artist")).Append(strSeperator);
                            strSB.Append(media.getItemInfo("Album")).Append(strSeperator).Append(media.durationString).Append(strSeperator);
                            strSB.Append(media.sourceURL).Append(strSeperator).Append(media.getItemInfo("WM/WMCollectionID"));
                            songs[strSongsArrayIndex++] = strSB.ToString();
                        }
                    }
                    catch { }
                }
                // Copies the page starting at pStartIndex. A range past the filtered count throws,
                // the catch swallows it, and every slot of the returned page stays null.
                Array.Copy(songs, pStartIndex, strSongsWithPlayList, 0, songsToDisplay);
            }
            catch
            {
            }
            finally
            {
                strSB = null;
                songs = null;
                playLists = null;
                media = null;
            }
            return strSongsWithPlayList;
        }

        /// <summary>
        /// Get songs for songs
        /// </summary>
        public string[] GetSongsForSongs(IWMPPlaylist pPlayList, int pStartIndex, int pEndIndex)
        {
            IWMPPlaylist playLists = pPlayList;
            IWMPMedia media;
            var noOfSongs = playLists.count;
            var songsToDisplay = pEndIndex - pStartIndex;
            StringBuilder strSB;
            string strSeperator = "@";
            // There is no duration filter here: every item gets a slot, and a slot stays null if
            // that item's details throw.
            string[] songs = new string[noOfSongs];
            string[] strSongs = new string[songsToDisplay];
            try
            {
                if (songsToDisplay <= 0)
                {
                    songsToDisplay = 1;
                }
                for (int intNoOfSongsIndex = 0; intNoOfSongsIndex < noOfSongs; intNoOfSongsIndex++)
                {
                    try
                    {
                        media = playLists[intNoOfSongsIndex];
                        strSB = new StringBuilder();
                        strSB.Append(media.name).Append(strSeperator).Append(media.getItemInfo("Artist")).Append(strSeperator);
                        strSB.Append(media.getItemInfo("Album")).Append(strSeperator).Append(media.durationString).Append(strSeperator);
                        strSB.Append(media.sourceURL).Append(strSeperator).Append(media.getItemInfo("WM/WMCollectionID"));
                        songs[intNoOfSongsIndex] = strSB.ToString();
                    }
                    catch { }
                }
                if (songs.Length > 0)
                {
                    // Sorting whole strings orders songs by name first, since the name is the
                    // first field. Null slots left by failed items sort to the front.
                    Array.Sort(songs);
                }
                Array.Copy(songs, pStartIndex, strSongs, 0, songsToDisplay);
            }
            catch
            {
            }
            finally
            {
                songs = null;
                strSB = null;
                playLists = null;
                media = null;
            }
            return strSongs;
        }

        /// <summary>
        /// Get songs for search
        /// </summary>
        public string GetSongsForSearch(IWMPPlaylist pPlayList, int pStartIndex)
        {
            IWMPPlaylist playLists = pPlayList;
            IWMPMedia media;
            string strSeperator = "@";
            StringBuilder strSB = null;
            try
            {
                // Fetches the single item at pStartIndex, counted in the playlist's own order.
                media = playLists[pStartIndex];
                strSB = new StringBuilder();
                strSB.Append(media.name).Append(strSeperator).Append(media.getItemInfo("Artist")).Append(strSeperator);
                strSB.Append(media.getItemInfo("Album")).Append(strSeperator);
                strSB.Append(media.durationString).Append(strSeperator).Append(media.sourceURL).Append(strSeperator);
                strSB.Append(media.getItemInfo("WM/WMCollectionID"));
            }
            catch
            {
            }
            finally
            {
                playLists = null;
                media = null;
            }
            // If the lookup throws before the builder is created, strSB is still null and this
            // call throws. GetSongForSearch catches that and returns an empty string.
            return strSB.ToString();
        }

        /// <summary>
        /// Returns songs for a genre playlist
        /// </summary>
        public string[] GetSongsForAGenrePlayList(IWMPPlaylist pPlayList, int pStartIndex, int pEndIndex, string pGenreName)
        {
            IWMPPlaylist playLists = pPlayList;
            IWMPMedia media;
            var noOfSongs = playLists.count;
            var songsToDisplay = pEndIndex - pStartIndex;
            var songCount = 0;
            var strSongsArrayIndex = 0;
            StringBuilder strSB;
            string strSeperator = "@";
            // The page length is raised to 1 before the output array is made, so an empty range
            // still asks for one song.
            if (songsToDisplay <= 0)
            {
                songsToDisplay = 1;
            }
            string[] strSongsWithPlayList = new string[songsToDisplay];
            string[] songs = null;
            try
            {
                // A named genre takes every item, unfiltered and unsorted. Only an empty name,
                // which is how GetSongsForAGenre passes the Unknown genre, is filtered by duration
                // and media type; a whitespace-only name also lands there.
                if (pGenreName.Trim().Length > 0)
                {
                    songs = new string[noOfSongs];
                    for (var intNoOfSongsIndex = 0; intNoOfSongsIndex < noOfSongs; intNoOfSongsIndex++)
                    {
                        try
                        {
                            media = playLists[intNoOfSongsIndex];
                            strSB = new StringBuilder();
                            strSB.Append(media.name).Append(strSeperator);
                            strSB.Append(media.getItemInfo("Artist")).Append(strSeperator);
                            strSB.Append(media.getItemInfo("Album")).Append(strSeperator);
                            strSB.Append(media.durationString).Append(strSeperator);
                            strSB.Append(media.sourceURL).Append(strSeperator).Append(media.getItemInfo("WM/WMCollectionID"));
                            songs[intNoOfSongsIndex] = strSB.ToString();
                        }
                        catch { }
                    }
                }
                else
                {

                    for (var intNoOfSongsIndex = 0; intNoOfSongsIndex < noOfSongs; intNoOfSongsIndex++)
                    {
                        media = playLists[intNoOfSongsIndex];
                        if (!media.durationString.Trim().Equals("00:00".Trim()))
                        {
                            songCount++;
                        }
                    }
                    // The array is made intVideoCtr slots shorter than the filtered count, one for
                    // each of the genre's videos, which the loop below leaves out.
                    if (intVideoCtr >= 0)
                    {
                        songCount -= intVideoCtr;
                    }
                    // Example: 12 items, 2 of them with duration 00:00, and 3 of the other 10 are
                    // videos. songCount is 10, minus intVideoCtr 3, gives 7. The fill loop below
                    // then stores exactly those 7 non-video songs, provided GetNoOfSongsInAGenre
                    // has just counted this genre.
                    songs = new string[songCount];
                    for (var intNoOfSongsIndex = 0; intNoOfSongsIndex < noOfSongs; intNoOfSongsIndex++)
                    {
                        try
                        {
                            media = playLists[intNoOfSongsIndex];
                            // String.Compare with ignoreCase set to true makes the Video test
                            // case-insensitive.
                            if (!media.durationString.Trim().Equals("00:00".Trim()) && String.Compare(media.getItemInfo("MediaType"), "Video", true) != 0) //only for songs not videos
                            {
                                strSB = new StringBuilder();
                                strSB.Append(media.name).Append(strSeperator);
                                strSB.Append(media.getItemInfo("Artist")).Append(strSeperator);
                                strSB.Append(media.getItemInfo("Album")).Append(strSeperator);
                                strSB.Append(media.durationString).Append(strSeperator);
                                strSB.Append(media.sourceURL).Append(strSeperator).Append(media.getItemInfo("WM/WMCollectionID"));
                                songs[strSongsArrayIndex++] = strSB.ToString();
                            }
                        }
                        catch { }
                    }
                }
                Array.Copy(songs, pStartIndex, strSongsWithPlayList, 0, songsToDisplay);
            }
            catch
            {
            }
            finally
            {
                playLists = null;
                media = null;
                strSB = null;
                songs = null;
            }
            return strSongsWithPlayList;
        }

        /// <summary>
        /// Moves songs within a playlist
        /// </summary>
        public void MoveSong(int pPlayListIndex, int pSongOldIndex, int pSongNewIndex)
        {
            IWMPPlaylistArray playLists = null;
            try
            {
                playLists = new WindowsMediaPlayerClass().playlistCollection.getAll();
                // Reorders items of the playlist at getAll position pPlayListIndex. Any failure is
                // ignored, so the caller gets no signal.
                playLists.Item(pPlayListIndex).moveItem(pSongOldIndex, pSongNewIndex);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Gets no of artist 
        /// </summary>
        public int GetNoOfArtist(string pAttributeName, string pMediaType)
        {
            int noOfArtists = 0;
            try
            {
                // Counts the distinct values of the given attribute for the given media type.
                // GetNoOfAlbum and GetNoOfGenres run the identical query, so the attribute name
                // passed in alone decides what is counted.
                noOfArtists = new WindowsMediaPlayerClass().mediaCollection.getAttributeStringCollection(pAttributeName, pMediaType).count;
            }
            catch
            {
            }
            return noOfArtists;
        }

        /// <summary>
        /// Returns a list of Artist
        /// </summary>
        public string[] GetArtistList(string pAttributeName, string pMediaType, int pStartIndex, int pEndIndex)
        {
            IWMPStringCollection artists;
            var count = 0;
            var length = pEndIndex - pStartIndex;
            if (length <= 0)
            {
                length = 1;
            }
            string[] strRetVal = null;
            try
            {
                strRetVal = new string[length];
                artists = new WindowsMediaPlayerClass().mediaCollection.getAttributeStringCollection(pAttributeName, pMediaType);
                for (var i = pStartIndex; i <= pEndIndex; i++)
                {
                    // Empty values come back as m_strUnknown, so they can be passed straight to
                    // the per-artist methods.
                    strRetVal[count++] = (artists.Item(i).Length <= 0) || artists.Item(i).Equals("") ? m_strUnknown : artists.Item(i);
                }
            }
            catch
            {
            }
            finally
            {
                artists = null;
            }
            return strRetVal;
        }

        /// <summary>
        /// Gets no of albums
        /// </summary>
        public int GetNoOfAlbum(string pAttributeName, string pMediaType)
        {
            int noOfAlbum = 0;
            try
            {
                noOfAlbum = new WindowsMediaPlayerClass().mediaCollection.getAttributeStringCollection(pAttributeName, pMediaType).count;
            }
            catch
            {
            }
            return noOfAlbum;
        }

        /// <summary>
        /// Returns a list of albums
        /// </summary>
        public string[] GetAlbumList(string pAttributeName, string pMediaType, int pStartIndex, int pEndIndex)
        {
            var noOfItems = pEndIndex - pStartIndex;
            if (noOfItems <= 0)
            {
                noOfItems = 1;
            }
            string[] strRetVal = null;
            string strTitle = "";
            IWMPStringCollection album;
            try
            {
                strRetVal = new string[noOfItems];
                album = new WindowsMediaPlayerClass().mediaCollection.getAttributeStringCollection(pAttributeName, pMediaType);
                // Reads positions start through start plus page length minus one. If a read fails,
                // the catch returns the array with the remaining slots null.
                for (var i = 0; i < noOfItems; i++)
                {
                    strTitle = album.Item(i + pStartIndex);
                    strTitle = (strTitle.Length <= 0) || strTitle.Equals("") ? m_strUnknown : strTitle;
                    strRetVal[i] = strTitle;
                }
            }
            catch
            {
            }
            finally
            {
                album = null;
            }
            return strRetVal;
        }

        /// <summary>
        /// Returns a list of radio
        /// </summary>
        public string[] GetRadio(string pAttributeName, string pMediaType)
        {
            IWMPPlaylist radioPlayList;
            string[] strRetVal = null;
            string strTitle = "";
            var strRetValIndex = 0;
            try
            {
                // pMediaType is passed as the attribute value to match. Every matching item's
                // Title is returned, with no paging.
                radioPlayList = new WindowsMediaPlayerClass().mediaCollection.getByAttribute(pAttributeName, pMediaType);
                strRetValIndex = radioPlayList.count;
                strRetVal = new string[strRetValIndex];
                for (var i = 0; i < strRetValIndex; i++)
                {
                    strTitle = radioPlayList[i].getItemInfo("Title");
                    strTitle = (strTitle.Length <= 0) || strTitle.Equals("") ? m_strUnknown : strTitle;
                    strRetVal[i] = strTitle;
                }
            }
            catch
            {
            }
            finally
            {
                radioPlayList = null;
            }
            return strRetVal;
        }
        /// <summary>
        /// Returns no of songs in an Artist
        /// </summary>
        public int GetNoOfSongsInAnArtist(string pArtistName)
        {
            int songs = 0;
            IWMPPlaylist playList;
            int count = 0;
            try
            {
                // For the Unknown artist, the count looks up an empty author and skips items whose
                // duration is 00:00. For a named artist, it returns the raw getByAuthor count.
                if (pArtistName.Equals(m_strUnknown))
                {
                    pArtistName = "";
                    playList = new WindowsMediaPlayerClass().mediaCollection.getByAuthor(pArtistName);

                    count = playList.count;
                    for (int i = 0; i < count; i++)
                    {
                        if (!playList[i].durationString.Trim().Equals("00:00".Trim()))
                        {
                            songs++;
                        }
                    }
                }
                else
                {
                    songs = new WindowsMediaPlayerClass().mediaCollection.getByAuthor(pArtistName).count;
                }
            }
            catch
            {
            }
            finally
            {
                playList = null;
            }
            return songs;
        }

        /// <summary>
        /// Returns songs for an artist
        /// </summary>
        public string[] GetSongsForAnArtist(string pArtistName, int pStartIndex, int pEndIndex)
        {
            IWMPPlaylist artist = null;
            try
            {
                if (pArtistName.Equals(m_strUnknown))
                {
                    pArtistName = "";
                }
                // An empty author stands for songs with no artist. The resulting list is paged by
                // GetSongsForAPlayList, which drops zero-duration items.
                artist = new WindowsMediaPlayerClass().mediaCollection.getByAuthor(pArtistName);
            }
            catch { }
            return GetSongsForAPlayList(artist, pStartIndex, pEndIndex);
        }

        /// <summary>
        /// Lists the distinct albums of one artist in first-seen order, with an empty album shown
        /// as m_strUnknown.
        /// </summary>
        public string[] GetAlbumForArtist(string pArtistName)
        {

            IWMPPlaylist artist;
            string[] strAlbumWithArtist = null;
            try
            {
                if (pArtistName.Equals(m_strUnknown))
                {
                    pArtistName = "";
                }
                artist = new WindowsMediaPlayerClass().mediaCollection.getByAuthor(pArtistName);
                var totalSongs = artist.count;
                ArrayList arrAlbumWithArtist = new ArrayList();
                string strAlbum = "";
                for (int i = 0; i < totalSongs; i++)
                {
                    strAlbum = artist[i].getItemInfo("Album");
                    strAlbum = strAlbum.Equals("") ? m_strUnknown : strAlbum;
                    // ArrayList.Contains compares with Equals, so duplicates are dropped
                    // case-sensitively.
                    if (!arrAlbumWithArtist.Contains(strAlbum))
                    {
                        arrAlbumWithArtist.Add(strAlbum);
                    }
                }
                // The result has one slot per song, not per album, so the slots after the distinct
                // albums stay null. Example: 5 songs on 2 albums give [A, B, null, null, null].
                strAlbumWithArtist = new string[totalSongs];
                arrAlbumWithArtist.CopyTo(strAlbumWithArtist);
            }
            catch
            {
            }
            finally
            {
                artist = null;
            }
            return strAlbumWithArtist;
        }
        /// <summary>
        /// Returns no of songs in an album
        /// </summary>
        public int GetNoOfSongsInAnAlbum(string pAlbumName)
        {
            var songs = 0;
            try
            {
                if (pAlbumName.Equals(m_strUnknown))
                {
                    pAlbumName = "";
                }
                // Counts getByAlbum results only; GetSongsForAnAlbum falls back to an Album
                // attribute query when this list is empty.
                songs = new WindowsMediaPlayerClass().mediaCollection.getByAlbum(pAlbumName).count;
            }
            catch
            {
            }
            return songs;
        }
        /// <summary>
        /// Returns songs for an album
        /// </summary>
        public string[] GetSongsForAnAlbum(string pAlbumName, int pStartIndex, int pEndIndex)
        {
            try
            {
                if (pAlbumName.Equals(m_strUnknown))
                {
                    pAlbumName = "";
                }
                IWMPPlaylist albumPlayList;
                albumPlayList = new WindowsMediaPlayerClass().mediaCollection.getByAlbum(pAlbumName);
                // When getByAlbum finds nothing, the Album attribute query is tried as a second
                // lookup for the same name.
                if (albumPlayList.count <= 0)
                {
                    albumPlayList = new WindowsMediaPlayerClass().mediaCollection.getByAttribute("Album", pAlbumName);
                }

                return GetSongsForAPlayList(albumPlayList, pStartIndex, pEndIndex);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Gets songs of an album by an artist
        /// </summary>
        public string[] GetSongsForAnAlbumWithArtist(string pArtistName, string pAlbumName)
        {
            try
            {
                m_objMediaPlayer = new WindowsMediaPlayerClass();
                if (pAlbumName.Equals(m_strUnknown))
                {
                    pAlbumName = "";
                }
                if (pArtistName.Equals(m_strUnknown))
                {
                    pArtistName = "";
                }
                IWMPPlaylist objPlayList = m_objMediaPlayer.mediaCollection.getByAlbum(pAlbumName);
                int songCounter = 0;
                ArrayList arrAlbumWithArtistWithNoOfSongs = new ArrayList();
                string name = "";
                string strArtistName = "";
                string strAlbumName = "";
                string strDuration = "";
                string strSeperator = "@";
                string strSongDetail = "";
                for (int i = 0; i < objPlayList.count; i++)
                {
                    IWMPMedia media = objPlayList[i];
                    name = media.name;
                    strArtistName = media.getItemInfo("Artist");
                    strAlbumName = media.getItemInfo("Album");
                    strDuration = media.durationString;
                    strSongDetail = media.sourceURL;
                    // The artist test uses ==, an exact case-sensitive comparison. Unknown, mapped
                    // to an empty name, therefore matches only songs with an empty Artist.
                    if (strArtistName == pArtistName)
                    {
                        // These strings have five fields, ending with sourceURL. They carry no
                        // collection ID, unlike the six-field song strings built by the other
                        // methods.
                        strSongDetail = name + strSeperator + strArtistName + strSeperator +
                            strAlbumName + strSeperator + strDuration + strSeperator + strSongDetail;
                        arrAlbumWithArtistWithNoOfSongs.Add(strSongDetail);
                        songCounter++;
                    }
                }
                // The array is sized by the match count, so it has no null slots.
                string[] songs = new string[songCounter];
                arrAlbumWithArtistWithNoOfSongs.CopyTo(songs);
                m_objMediaPlayer = null;
                return songs;
            }
            catch
            {
                return null;
            }
            finally
            {
                m_objMediaPlayer = null;
            }
        }

        /// <summary>
        /// Returns the album image as a base64 string
        /// </summary>
        public string GetAlbumImage(string pSongPathInfo)
        {
            // Expects "songPath&id". A value with no & makes the index-1 read fail inside the try,
            // and the catch returns an empty string. A path that itself contains & splits in the
            // wrong place.
            string[] strArrSongInfo = pSongPathInfo.Split("&".ToCharArray());
            FileStream imageFileStream;
            string imageFilePath = "";
            try
            {
                // With a blank id, only Folder.jpg is tried. Otherwise the lookup falls through
                // AlbumArt_{id}_Large.jpg, then AlbumArt_{id}_Small.jpg, then Folder.jpg, all in
                // the song's directory.
                if (strArrSongInfo[1].Trim().Equals(string.Empty))
                {
                    imageFilePath = Path.Combine(Path.GetDirectoryName(strArrSongInfo[0]), "Folder.jpg");
                }
                else
                {
                    StringBuilder strImageFileName = new StringBuilder();
                    strImageFileName.Append("AlbumArt_").Append(strArrSongInfo[1]).Append("_Large.jpg");
                    imageFilePath = Path.Combine(Path.GetDirectoryName(strArrSongInfo[0]), strImageFileName.ToString());
                    if (!File.Exists(imageFilePath))
                    {
                        strImageFileName = new StringBuilder();
                        strImageFileName.Append("AlbumArt_").Append(strArrSongInfo[1]).Append("_Small.jpg");
                        imageFilePath = Path.Combine(Path.GetDirectoryName(strArrSongInfo[0]), strImageFileName.ToString());
                        if (!File.Exists(imageFilePath))
                        {
                            imageFilePath = Path.Combine(Path.GetDirectoryName(strArrSongInfo[0]), "Folder.jpg");
                        }
                    }
                }
                // Returns the whole file as base64, or an empty string when no candidate exists or
                // any step throws.
                if (File.Exists(imageFilePath))
                {

                    using (imageFileStream = new FileStream(imageFilePath,
                        FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        byte[] imageData = new byte[imageFileStream.Length];
                        imageFileStream.Read(imageData, 0, Convert.ToInt32(imageFileStream.Length));
                        return Convert.ToBase64String(imageData);
                    }
                }
                else
                {
                    return "";
                }
            }
            catch
            {
                return "";
            }
        }
        /// <summary>
        /// Gets no of genres
        /// </summary>
        public int GetNoOfGenres(string pAttributeName, string pMediaType)
        {
            int noOfGenres = 0;
            try
            {
                // Same distinct-value query as GetNoOfArtist; the attribute name passed in is what
                // makes this a genre count.
                noOfGenres = new WindowsMediaPlayerClass().mediaCollection.getAttributeStringCollection(pAttributeName, pMediaType).count;
            }
            catch
            {
            }
            return noOfGenres;
        }

        /// <summary>
        /// Returns a list of genres
        /// </summary>
        public string[] getGenres(string pAttributeName, string pMediaType, int pStartIndex, int pEndIndex)
        {
            var noOfItems = pEndIndex - pStartIndex;
            if (noOfItems <= 0)
            {
                noOfItems = 1;
            }
            string[] strRetVal = null;
            string strTitle = "";
            IWMPStringCollection genres;
            try
            {
                // Works like GetAlbumList: a page of distinct values, with empty ones replaced by
                // m_strUnknown.
                strRetVal = new string[noOfItems];
                genres = new WindowsMediaPlayerClass().mediaCollection.getAttributeStringCollection(pAttributeName, pMediaType);
                for (var i = 0; i < noOfItems; i++)
                {
                    strTitle = genres.Item(i + pStartIndex);
                    strTitle = (strTitle.Length <= 0) || strTitle.Equals("") ? m_strUnknown : strTitle;
                    strRetVal[i] = strTitle;
                }
            }
            catch
            {
            }
            finally
            {
                genres = null;
            }
            return strRetVal;
        }
        /// <summary>
        /// Returns songs for a genre
        /// </summary>
        public string[] GetSongsForAGenre(string pGenreName, int pStartIndex, int pEndIndex)
        {
            try
            {
                // Unknown maps to an empty genre name. GetSongsForAGenrePlayList takes that as the
                // signal to drop zero-duration items and videos, sizing its array with
                // intVideoCtr.
                if (pGenreName.Equals(m_strUnknown))
                {
                    pGenreName = "";
                }
                IWMPPlaylist genrePlayList = new WindowsMediaPlayerClass().mediaCollection.getByGenre(pGenreName);
                return GetSongsForAGenrePlayList(genrePlayList, pStartIndex, pEndIndex, pGenreName);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Returns no of songs for a genre
        /// </summary>
        public int GetNoOfSongsInAGenre(string pGenreName)
        {
            int noOfSongs = 0;
            IWMPPlaylist genrePlayList = null;
            try
            {
                int size = 0;
                m_objMediaPlayer = new WindowsMediaPlayerClass();
                if (pGenreName.Equals(m_strUnknown))
                {
                    pGenreName = "";
                }
                genrePlayList = m_objMediaPlayer.mediaCollection.getByGenre(pGenreName);
                noOfSongs = genrePlayList.count;
                // For the Unknown genre, the count leaves out zero-duration items, then subtracts
                // the genre's video count. It also stores that video count for
                // GetSongsForAGenrePlayList, which must use the same figure for the page to line
                // up.
                if (pGenreName.Trim().Length.Equals(0))
                {
                    // Reset on every Unknown-genre count, so it reflects only this genre's current
                    // videos.
                    intVideoCtr = 0;
                    for (var i = 0; i < noOfSongs; i++)
                    {
                        if (!genrePlayList[i].durationString.Trim().Equals("00:00".Trim()))
                        {
                            size++;
                            if (String.Compare(genrePlayList[i].getItemInfo("MediaType"), "Video", true) == 0)
                            {
                                intVideoCtr++;
                            }
                        }
                    }
                    // Example: 12 items, 10 with nonzero duration, 3 of those videos, gives 7.
                    // That is the same figure the genre page sizing arrives at.
                    if (intVideoCtr > 0)
                    {
                        noOfSongs = size - intVideoCtr;
                    }
                    else
                    {
                        noOfSongs = size;

                    }
                }
            }
            catch
            {
                // A failure reports 0 songs, while intVideoCtr keeps whatever it had counted up to
                // that point.
                noOfSongs = 0;
            }
            finally
            {
                genrePlayList = null;
                m_objMediaPlayer = null;
            }
            return noOfSongs;
        }
        #region IDisposable Members

        public void Dispose()
        {
            try
            {
                // Releases no resources itself. It only suppresses finalization and forces a
                // garbage collection, so player objects that are no longer referenced can be
                // collected.
                GC.SuppressFinalize(this);
                GC.Collect();
            }
            catch { }
        }

        #endregion
    }
}
