using System;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace Tests
{
    /// <summary>The remote's operations, through the client's proxy on 127.0.0.1.</summary>
    [Collection("server")]
    public class ServiceTests
    {
        readonly ServerFixture server;
        public ServiceTests(ServerFixture fixture) { server = fixture; }

        [Fact]
        public void Library_ListsAlbumsArtistsGenresPlaylistsSongsAndStations()
        {
            var proxy = ServerFixture.Proxy();
            // Three albums: Album X, Album Y and Long Album. The paged calls take a start index
            // and a count, so (0, 2) gives the first two.
            Assert.Equal(3, proxy.NoOfAlbum());
            Assert.Equal(new[] { "Album X", "Album Y" }, proxy.GetAlbums(0, 2));
            Assert.Equal(new[] { "Artist A", "Artist B" }, proxy.GetArtists(0, 2));
            // Radio is not listed, and the three audio genres come back alphabetically rather than
            // in the file's order.
            Assert.Equal(new[] { "Jazz", "Pop", "Rock" }, proxy.GetGenres(0, proxy.NoOfGenres()));
            Assert.Equal(new[] { "Mix" }, proxy.GetPlayLists(0, proxy.NoOfPlayLists()));
            // Eleven songs: the three named ones plus the eight of Long Album. Radio and playlist
            // lines are not counted.
            Assert.Equal(11, proxy.TotalNoOfSongs());

            Assert.Equal(2, proxy.NoOfSongsInAnAlbum("Album X"));
            string[] songs = proxy.GetSongsWithAlbum("Album X", 0, 2);
            Assert.Equal(new[] { "Song One", "Song Two" }, songs.Select(s => s.Split('@')[0]));
            // Field 0 of a song is its title and field 4 is its path.
            Assert.Equal(Path.Combine(server.Folder, "x", "one.mp3"), songs[0].Split('@')[4]);
            Assert.Equal("Other Song", proxy.GetSongsWithPlayListIndex(0, 0, proxy.NoOfSongsInAPlayList(0))[0].Split('@')[0]);
            // Stations keep the file's order: Station One, then Station 2 to 7.
            Assert.Equal("Station One,Station 2,Station 3,Station 4,Station 5,Station 6,Station 7", string.Join(",", proxy.GetRadioStations()));
        }

        [Fact]
        public void Library_TheUnknownGenreLeavesOutVideos_AndTheUnknownArtistHasItsAlbums()
        {
            string library = Path.Combine(server.Folder, "unknown.txt");
            File.WriteAllLines(library, new[]
            {
                "video|Clip||||50|" + Path.Combine(server.Folder, "u", "clip.wmv"),
                "audio|Loose One||Loose Album||100|" + Path.Combine(server.Folder, "u", "one.mp3"),
                "audio|Loose Two||Loose Album||100|" + Path.Combine(server.Folder, "u", "two.mp3"),
                "video|Trailer|||Film|80|" + Path.Combine(server.Folder, "u", "trailer.wmv"),
            });
            string before = Environment.GetEnvironmentVariable("WMP_LIBRARY_FILE");
            // The server runs in this process, so this variable points it at the smaller library.
            Environment.SetEnvironmentVariable("WMP_LIBRARY_FILE", library);
            try
            {
                var proxy = ServerFixture.Proxy();
                // The name is used as it stands, with two trailing spaces. Clip has no genre but
                // is a video and Trailer is Film, so only the two Loose songs count.
                int count = proxy.NoOfSongsInAGenre("Unknown  ");
                Assert.Equal(2, count);
                Assert.Equal(new[] { "Loose One", "Loose Two" }, proxy.GetSongsWithGenre("Unknown  ", 0, count).Select(s => s.Split('@')[0]));
                Assert.Contains("Loose Album", new BelteVia.BranonorPlayer().GetAlbumForArtist("Unknown  "));
            }
            finally
            {
                Environment.SetEnvironmentVariable("WMP_LIBRARY_FILE", before);
            }
        }

        [Fact]
        public void NowPlaying_AddAndPlay_ThenTheTickServesWhatPlays()
        {
            var proxy = ServerFixture.Proxy();
            string one = Path.Combine(server.Folder, "x", "one.mp3");
            proxy.AddAndPlayASong("Song One&" + one);

            string[] current = proxy.GetCurrentSongInfo().Split('&');
            // Title, album twice and path, then the 120 s duration as 02:00.
            Assert.Equal(new[] { "Song One", "Album X", "Album X", one, "02:00", "3", "0", "" }, current);
            Assert.Equal(1, proxy.NoOfSongsInNowPlaying());
            Assert.Equal(new[] { "Song One&Album X&Album X&" + one + "&02:00&" }, proxy.GetNowPlayingMetaData(0, 1));

            proxy.PutMediaCurrentPosition(65);
            // From 65 s, 6.5 s of playback lands near 71; the range allows for timing slack.
            Thread.Sleep(6500);
            string[] position = proxy.GetMediaCurrentPosition().Split(':');
            Assert.InRange(int.Parse(position[0]) * 60 + int.Parse(position[1]), 66, 80);

            proxy.SetShuffle(true);
            Assert.True(proxy.GetShuffle());
            proxy.SetShuffle(false);
            Assert.False(proxy.GetShuffle());

            proxy.RemoveASong(0);
            Assert.Equal(0, proxy.NoOfSongsInNowPlaying());
            Assert.Equal(new[] { "No Media Items Present" }, proxy.GetNowPlayingMetaData(0, 1));
        }


        [Fact]
        public void NavigationKey_PressesTheArrowOnMediaCentersWindow()
        {
            string[] logged = server.Logged(() => ServerFixture.Proxy().Left());
            Assert.Contains("FindWindow \"eHome Render Window\" \"Media Center\" -> 19779", logged);
            Assert.Contains("SetForegroundWindow 19779", logged);
            Assert.Equal(new[] { "37 0 0 0", "37 0 2 0" }, ServerFixture.Keys(logged));
        }

        [Fact]
        public void PlaybackKey_PressesItsShortcut()
        {
            // Modifiers go down first and come up last, in reverse order.
            Assert.Equal(new[] { "17 0 0 0", "16 0 0 0", "80 0 0 0", "80 0 2 0", "16 0 2 0", "17 0 2 0" },
                ServerFixture.Keys(server.Logged(() => ServerFixture.Proxy().Play())));
            Assert.Equal(new[] { "17 0 0 0", "70 0 0 0", "70 0 2 0", "17 0 2 0" }, ServerFixture.Keys(server.Logged(() => ServerFixture.Proxy().Next())));
        }

        [Fact]
        public void ExitWindows_AsksForThePowerActionTheRemoteNames()
        {
            // ExitWindows(4) enables the shutdown privilege and ends with ExitWindowsEx 5.
            // Likewise 2 gives 4 and 3 gives 6. 5 only calls SetSuspendState, and 1 logs nothing.
            string[] shutDown = server.Logged(() => ServerFixture.Proxy().ExitWindows(4));
            Assert.Contains("LookupPrivilegeValueA \"(null)\" \"SeShutdownPrivilege\"", shutDown);
            Assert.Contains(shutDown, l => l.StartsWith("AdjustTokenPrivileges") && l.EndsWith("count=1 luid=19 attributes=2"));
            Assert.Equal("ExitWindowsEx 5 0", shutDown.Last());
            Assert.Equal("ExitWindowsEx 4 0", server.Logged(() => ServerFixture.Proxy().ExitWindows(2)).Last());
            Assert.Equal("ExitWindowsEx 6 0", server.Logged(() => ServerFixture.Proxy().ExitWindows(3)).Last());
            Assert.Equal(new[] { "SetSuspendState 0 0 0" }, server.Logged(() => ServerFixture.Proxy().ExitWindows(5)));
            Assert.Empty(server.Logged(() => ServerFixture.Proxy().ExitWindows(1)));
        }

        [Fact]
        public void NumericOffOn_MakesTheDigitKeysTypeLetters()
        {
            var proxy = ServerFixture.Proxy();
            try
            {
                // With numeric mode off, button 2 types digit 2 (50). With it on, it types A (65),
                // a quick repeat sends backspace (8) then B (66), and button 0 gives space (32).
                Assert.Equal(new[] { "50 0 0 0", "50 0 2 0" }, ServerFixture.Keys(server.Logged(() => proxy.Button_2())));
                proxy.NumericOffOn(true);
                Assert.Equal(new[] { "65 0 0 0", "65 0 2 0" }, ServerFixture.Keys(server.Logged(() => proxy.Button_2())));
                // Pressed again at once: the letter is taken back and the next one typed.
                Assert.Equal(new[] { "8 0 0 0", "8 0 2 0", "66 0 0 0", "66 0 2 0" }, ServerFixture.Keys(server.Logged(() => proxy.Button_2())));
                Assert.Equal(new[] { "32 0 0 0", "32 0 2 0" }, ServerFixture.Keys(server.Logged(() => proxy.Button_0())));
            }
            finally
            {
                // Turned back off so that later tests get digits.
                proxy.NumericOffOn(false);
            }
        }
    }
}
