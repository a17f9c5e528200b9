/*
 * Drives the music, queue, now-playing, search and radio screens against the fixture's server.
 * Screens are made and their handlers called on the UI thread through server.Ui. Results are read
 * both from the screens' visible rows and from the server through its proxy. The server's
 * now-playing list and shuffle setting carry over from test to test, so a test that depends on
 * them sets them first through AddAndPlayASong or Queue. Checks on the server wait through
 * Eventually and AssertPlaying, and each test ends by going Back from every screen it opened;
 * Dispose does the same after a failure.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using ZenviNex;
using static Tests.ServerTests;

namespace Tests
{
    /// <summary>The client's music screens, queue, now playing and radio, on the server's library.</summary>
    [Collection("server")]
    public class MusicTests : IDisposable
    {
        readonly ServerFixture server;
        public MusicTests(ServerFixture fixture) { server = fixture; }

        /// <summary>
        /// Leaves the screens that a failed test left open by their Back buttons, the last opened
        /// first, so that their timers stop asking the server before the next test.
        /// </summary>
        public void Dispose()
        {
            server.Ui(() =>
            {
                // The screens are collected into an array before any Back runs, because Back
                // changes Application.OpenForms. Only screens whose type has a non-public instance
                // imgBack_Click are picked, and each one is passed to its own handler as the
                // sender.
                foreach (Form screen in Application.OpenForms.Cast<Form>().Reverse().Where(f => f.GetType().GetMethod("imgBack_Click", BindingFlags.Instance | BindingFlags.NonPublic) != null).ToArray())
                {
                    Call(screen, "imgBack_Click", screen, EventArgs.Empty);
                }
            });
        }

        /// <summary>
        /// Shadows System.IO.Path, which is why the full name is used inside; Path("y",
        /// "other.mp3") gives server.Folder/y/other.mp3.
        /// </summary>
        string Path(string folder, string file) { return System.IO.Path.Combine(server.Folder, folder, file); }

        static string[] Rows(Form screen)
        {
            // Unused rows of a page are hidden, so there is one entry per shown row: the second
            // page of eleven songs, at seven a page, gives four.
            return Field<ImageLabelButton[]>(screen, "ImageLabels").Where(l => l.Visible).Select(l => l.Text).ToArray();
        }

        void Click(object control, string handler = "OnClick")
        {
            // The default fires the control's own click through OnClick, which takes only the
            // event arguments. Any other name is a screen handler, called with the control as
            // sender and EventArgs.
            server.Ui(() => Call(control, handler, handler == "OnClick" ? new object[] { EventArgs.Empty } : new object[] { control, EventArgs.Empty }));
        }

        /// <summary>What plays: name, state (3 playing, 2 paused, 1 stopped) and index.</summary>
        static string Playing()
        {
            // The server's answer is split on '&'. Fewer than eight fields give "", and otherwise
            // fields 0, 5 and 6 give, for example, "Song One 3 0".
            string[] song = ServerFixture.Proxy().GetCurrentSongInfo().Split('&');
            return song.Length < 8 ? "" : song[0] + " " + song[5] + " " + song[6];
        }

        /// <summary>Waits for the server to play as expected, then asserts it.</summary>
        static void AssertPlaying(string expected)
        {
            Eventually(() => Playing() == expected);
            // The check is repeated after the wait so that a mismatch fails showing both values.
            Assert.Equal(expected, Playing());
        }

        T Open<T>(Func<T> make) where T : Form
        {
            T screen = null;
            // The screen is made on the UI thread as well as shown there, so its controls belong
            // to that thread.
            server.Ui(() => { screen = make(); screen.Show(); });
            return screen;
        }

        /// <summary>Goes back from a song list once its album picture has been drawn (0.4 s on).</summary>
        void Leave(BranonorMusicAlbum songs)
        {
            // One second leaves a margin over the 0.4 s picture timer.
            Thread.Sleep(1000);
            Click(songs, "imgBack_Click");
        }

        [Fact]
        public void Music_ShowsTheQueueAndShuffle_ListsTheLibrary_AndTogglesShuffle()
        {
            var proxy = ServerFixture.Proxy();
            // Songs are added as name&path; the music screen below must then list only Other Song.
            proxy.AddAndPlayASong("Other Song&" + Path("y", "other.mp3"));
            proxy.SetShuffle(true);
            Eventually(() => proxy.GetShuffle() && Playing().StartsWith("Other Song"));
            BranonorMusic music = Open(() => new BranonorMusic());
            Eventually(() => Rows(music).FirstOrDefault() == "Other Song");
            // The empty UI call lets work already queued on the UI thread run before the rows are
            // read.
            server.Ui(() => { });
            Assert.Equal(new[] { "Other Song" }, Rows(music));
            // State 1 shows that shuffle is on; after the toggle below, it reads 0.
            Assert.Equal(1, Field<ImageFourStateButton>(music, "m_imgShuffle").State);

            Click(music, "imgAlbums_Click");
            Assert.Equal(new[] { "Album X", "Album Y", "Long Album" }, Rows(music));
            // The count reads as rows shown of total: three albums on one page give 3 of 3.
            Assert.Equal("3 of 3", Field<ImageLabelButton>(music, "m_imgNoLabel").Text);
            Click(music, "imgArtists_Click");
            Assert.Equal(new[] { "Artist A", "Artist B", "Artist C" }, Rows(music));
            Click(music, "imgPlayLists_Click");
            Assert.Equal(new[] { "Mix" }, Rows(music));
            Click(music, "imgGenre_Click");
            Assert.Equal(new[] { "Jazz", "Pop", "Rock" }, Rows(music));
            Click(music, "imgSongs_Click");
            // Songs opens a separate song list. Seven rows a page out of eleven songs gives 7 of
            // 11, and the next page holds the remaining 11 − 7 = 4.
            BranonorMusicAlbum all = ServerFixture.Open<BranonorMusicAlbum>();
            Assert.Equal("7 of 11", Field<ImageLabelButton>(all, "m_imgNoLabel").Text);
            Assert.Equal(7, Rows(all).Length);
            Click(all, "imgScrollDown_Click");
            Assert.Equal("11 of 11", Field<ImageLabelButton>(all, "m_imgNoLabel").Text);
            Assert.Equal(4, Rows(all).Length);
            Click(all, "imgScrollUp_Click");
            Assert.Equal("7 of 11", Field<ImageLabelButton>(all, "m_imgNoLabel").Text);
            Click(all, "imgBack_Click");

            Click(music, "imgShuffle_Click");
            // Shuffle is turned off on the server, and the screen's button then follows it.
            Eventually(() => !proxy.GetShuffle());
            Assert.False(proxy.GetShuffle());
            Assert.Equal(0, Field<ImageFourStateButton>(music, "m_imgShuffle").State);

            Click(music, "imgAlbums_Click");
            // Row 2 of the album list is Long Album; its first page shows seven of its eight
            // tracks.
            Click(Field<ImageLabelButton[]>(music, "ImageLabels")[2]);
            BranonorMusicAlbum songs = ServerFixture.Open<BranonorMusicAlbum>();
            Assert.Equal(new[] { "Track 1", "Track 2", "Track 3", "Track 4", "Track 5", "Track 6", "Track 7" }, Rows(songs));
            Leave(songs);
            Click(music, "imgBack_Click");
        }

        BranonorMusic OpenMusic()
        {
            BranonorMusic music = Open(() => new BranonorMusic());
            // Waits until the Albums button is enabled, so that the tests can click it straight
            // away.
            Eventually(() => Field<ImageFourStateButton>(music, "m_imgAlbums").Enabled);
            server.Ui(() => { });
            return music;
        }

        /// <summary>Makes the now-playing list an album's songs, as the song list's Play does.</summary>
        void Queue(string album, string first)
        {
            var proxy = ServerFixture.Proxy();
            proxy.AddAndPlayASong(first);
            proxy.AddAListOfSongsandPlay("ALBUM", album);
            // Done once the now-playing list holds as many songs as the album, for example eight
            // for Long Album.
            Eventually(() => proxy.NoOfSongsInNowPlaying() == proxy.NoOfSongsInAnAlbum(album));
        }

        [Fact]
        public void SongList_PagesSelectsAndPlays_AndShowsTheAlbumPicture()
        {
            BranonorMusic music = OpenMusic();
            Click(music, "imgAlbums_Click");
            // Row 0 of the album list is Album X, which has two songs.
            Click(Field<ImageLabelButton[]>(music, "ImageLabels")[0]);
            // Left before its picture is drawn, 0.4 s on, the list draws nothing more.
            BranonorMusicAlbum left = ServerFixture.Open<BranonorMusicAlbum>();
            Click(left, "imgBack_Click");
            // Change on a disposed System.Threading.Timer throws ObjectDisposedException, so this
            // shows that Back disposed the picture timer.
            Assert.Throws<ObjectDisposedException>(() => Field<System.Threading.Timer>(left, "objLoadAlbumTimerThread").Change(-1, -1));
            Click(Field<ImageLabelButton[]>(music, "ImageLabels")[0]);
            BranonorMusicAlbum album = ServerFixture.Open<BranonorMusicAlbum>();
            Assert.Equal(new[] { "Song One", "Song Two" }, Rows(album));
            Assert.Equal("2 of 2", Field<ImageLabelButton>(album, "m_imgNoLabel").Text);
            Thread.Sleep(1000);
            // After 1 s, past the 0.4 s timer, the album picture is showing.
            Assert.True(Field<PictureBox>(album, "pbAlbum").Visible);

            Click(Field<ImageLabelButton[]>(album, "ImageLabels")[1]);
            // A click on a row picks it, which shows as the row's pressed state.
            Assert.True(Field<ImageLabelButton[]>(album, "ImageLabels")[1].Pressed);
            // Enter on the picked song does not pick it twice: one touch lets it go, and Play
            // plays the list from its first song.
            server.Ui(() => Call(album, "OnKeyDown", new KeyEventArgs(Keys.Enter)));
            Click(Field<ImageLabelButton[]>(album, "ImageLabels")[1]);
            Click(album, "cmdPlay_Click");
            // Play with no row picked starts from the list's first song, at index 0.
            AssertPlaying("Song One 3 0");
            Click(Field<ImageLabelButton[]>(album, "ImageLabels")[1]);
            // Picked again, Song Two plays, and it too is at index 0 of the now-playing list.
            Click(album, "cmdPlay_Click");
            AssertPlaying("Song Two 3 0");

            // View opens the queue over the song list; the queue is found among the open forms and
            // left by its Back.
            Click(album, "cmdView_Click");
            Assert.NotNull(ServerFixture.Open<BranonorQueue>());
            Click(ServerFixture.Open<BranonorQueue>(), "imgBack_Click");
            Leave(album);

            Click(music, "imgAlbums_Click");
            Click(Field<ImageLabelButton[]>(music, "ImageLabels")[2]);
            BranonorMusicAlbum longAlbum = ServerFixture.Open<BranonorMusicAlbum>();
            // The garbage collector finalizes the list closed before while this one is open.
            typeof(BranonorMusicAlbum).GetMethod("Dispose", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(bool) }, null).Invoke(album, new object[] { false });
            // The open list still reports its own first page, 7 of 8, after the old list is
            // finalized.
            Assert.Equal("7 of 8", Field<ImageLabelButton>(longAlbum, "m_imgNoLabel").Text);
            Click(longAlbum, "imgScrollDown_Click");
            // The second page of eight tracks, at seven a page, holds only Track 8.
            Assert.Equal(new[] { "Track 8" }, Rows(longAlbum));
            Assert.Equal("8 of 8", Field<ImageLabelButton>(longAlbum, "m_imgNoLabel").Text);
            Click(longAlbum, "imgScrollUp_Click");
            Assert.Equal(7, Rows(longAlbum).Length);
            // Play with no song picked plays the first and queues the rest of the list.
            Click(longAlbum, "cmdPlay_Click");
            // All eight tracks fill the now-playing list, with Track 1 at index 0.
            Eventually(() => ServerFixture.Proxy().NoOfSongsInNowPlaying() == 8);
            Assert.Equal("Track 1 3 0", Playing());
            Leave(longAlbum);
            Click(music, "imgBack_Click");
        }

        [Fact]
        public void Search_FindsArtistsAlbumsGenresAndSongs_AndOpensThem()
        {
            BranonorMusic music = OpenMusic();
            BranonorMusicSearch search = null;
            server.Ui(() => { search = new BranonorMusicSearch(); search.Show(); });
            // Its own background covers the whole screen, hiding the music screen under it.
            Assert.Equal(new System.Drawing.Size(240, 320), Field<System.Drawing.Image>(search, "m_Imagebackground").Size);
            // The volume strip lies behind the volume and home buttons.
            Panel strip = Field<Panel>(search, "panelVolume");
            // The last index in a Controls collection is the back of its z-order, so the strip
            // must sit at Count − 1.
            Assert.Equal(strip.Controls.Count - 1, strip.Controls.GetChildIndex(Field<PictureBox>(search, "pbVolumeStrips")));
            TextBox text = Field<TextBox>(search, "txtSearch");
            server.Ui(() => text.Text = "zzz");
            Click(search, "imgFind_Click");
            // A search with no hit shows the single row No Match.
            Assert.Equal(new[] { "No Match" }, Rows(search));

            server.Ui(() => text.Text = "track");
            Click(search, "imgFind_Click");
            // Song hits carry an "SG  " prefix and show six rows a page: eight tracks give Track 1
            // to 6 here, and 7 and 8 on the next page.
            Assert.Equal(Enumerable.Range(1, 6).Select(i => "SG  Track " + i), Rows(search));
            Click(search, "imgScrollDown_Click");
            Assert.Equal(new[] { "SG  Track 7", "SG  Track 8" }, Rows(search));
            // A new search starts on its first page.
            Click(search, "imgFind_Click");
            // Back on page one, with six shown of the eight found.
            Assert.Equal("6 of 8", Field<ImageLabelButton>(search, "m_imgNoLabel").Text);

            server.Ui(() => text.Text = "album");
            Click(search, "imgFind_Click");
            // Album hits carry an "AL  " prefix; row 1 is Album Y, whose only song is Other Song.
            Assert.Equal(new[] { "AL  Album X", "AL  Album Y", "AL  Long Album" }, Rows(search));
            Click(Field<ImageLabelButton[]>(search, "ImageLabels")[1]);
            BranonorMusicAlbum album = ServerFixture.Open<BranonorMusicAlbum>();
            Assert.Equal(new[] { "Other Song" }, Rows(album));
            Leave(album);

            server.Ui(() => text.Text = "two");
            Click(search, "imgFind_Click");
            Assert.Equal(new[] { "SG  Song Two" }, Rows(search));
            Click(Field<ImageLabelButton[]>(search, "ImageLabels")[0]);
            // A song hit opens a song list that holds just that song.
            BranonorMusicAlbum song = ServerFixture.Open<BranonorMusicAlbum>();
            Assert.Equal(new[] { "Song Two" }, Rows(song));
            Assert.Equal("1 of 1", Field<ImageLabelButton>(song, "m_imgNoLabel").Text);
            // The button at (4, 185) is found by its position and must be disabled on this
            // one-song list.
            Assert.False(song.Controls.OfType<ImageButton>().Single(b => b.Location == new System.Drawing.Point(4, 185)).Enabled);
            Leave(song);
            // Back leaves the search screen first, then the music screen under it.
            Click(search, "imgBack_Click");
            Click(music, "imgBack_Click");
        }

        [Fact]
        public void Queue_ShowsWhatPlays_PlaysPausesStopsSkipsAndRemoves()
        {
            // The now-playing list becomes Long Album's eight tracks, starting from Track 1.
            Queue("Long Album", "Track 1&" + Path("long", "track1.mp3"));
            BranonorQueue queue = Open(() => new BranonorQueue());
            // The queue shows five rows a page.
            Eventually(() => Rows(queue).Length == 5);
            server.Ui(() => { });
            Assert.Equal(new[] { "Track 1", "Track 2", "Track 3", "Track 4", "Track 5" }, Rows(queue));
            // The title follows the song that plays.
            Assert.Equal("Track 1", Field<string>(queue, "m_strTitle"));

            // Song_Click gets the row as its sender; row 2 plays Track 3 at index 2.
            server.Ui(() => Call(queue, "Song_Click", Field<ImageLabelButton[]>(queue, "ImageLabels")[2], EventArgs.Empty));
            AssertPlaying("Track 3 3 2");
            // Pause, Play and Stop change only the state field, to 2, then 3, then 1.
            Click(queue, "imgPause_Click");
            AssertPlaying("Track 3 2 2");
            Click(queue, "imgPlay_Click");
            AssertPlaying("Track 3 3 2");
            Click(queue, "imgStop_Click");
            AssertPlaying("Track 3 1 2");

            // Next from Track 3, while stopped, plays Track 4 at index 3.
            Click(queue, "imgNext_Click");
            AssertPlaying("Track 4 3 3");

            // Page two of eight songs, at five a page, shows the last three.
            Click(queue, "imgScrollDown_Click");
            Assert.Equal(new[] { "Track 6", "Track 7", "Track 8" }, Rows(queue));
            Click(queue, "imgScrollFirst_Click");
            Assert.Equal("Track 1", Rows(queue)[0]);
            // Previous on the first song goes to the last, on a last page of three; three more
            // presses go back to the first page.
            server.Ui(() => Call(queue, "Song_Click", Field<ImageLabelButton[]>(queue, "ImageLabels")[0], EventArgs.Empty));
            AssertPlaying("Track 1 3 0");
            // The four presses go Track 1 → 8 → 7 → 6 → 5; the last of these is on page one, at
            // index 4.
            for (int press = 0; press < 4; press++)
            {
                Click(queue, "imgPrev_Click");
            }
            Assert.Equal(new[] { "Track 1", "Track 2", "Track 3", "Track 4", "Track 5" }, Rows(queue));
            AssertPlaying("Track 5 3 4");

            // Delete removes one song from the now-playing list, leaving seven.
            Click(queue, "imgDelete_Click");
            Eventually(() => ServerFixture.Proxy().NoOfSongsInNowPlaying() == 7);
            Assert.Equal(7, ServerFixture.Proxy().NoOfSongsInNowPlaying());
            Click(queue, "imgRefresh_Click");
            // Refresh redraws page one, five of the seven rows.
            Assert.Equal(5, Rows(queue).Length);

            // The album picture opens Now Playing, which is given a second before its Back.
            Click(queue, "picAlbumImage_Click");
            BranonorNowPlaying nowPlaying = ServerFixture.Open<BranonorNowPlaying>();
            Assert.NotNull(nowPlaying);
            Thread.Sleep(1000);
            Click(nowPlaying, "imgBack_Click");
            Click(queue, "imgBack_Click");
        }

        /// <summary>
        /// Plays Album X from Song One and opens Now Playing from the queue's album picture, once
        /// its bar follows Song One.
        /// </summary>
        BranonorNowPlaying OpenNowPlaying(out BranonorQueue queue)
        {
            Queue("Album X", "Song One&" + Path("x", "one.mp3"));
            BranonorQueue opened = Open(() => new BranonorQueue());
            Eventually(() => Rows(opened).Length == 2);
            server.Ui(() => { });
            Click(opened, "picAlbumImage_Click");
            BranonorNowPlaying nowPlaying = ServerFixture.Open<BranonorNowPlaying>();
            TrackBar bar = Field<TrackBar>(nowPlaying, "trbNowPlaying");
            // Waits until the bar's Maximum is Song One's length, 120, and its value has passed 2,
            // so it is following playback.
            Eventually(() => bar.Maximum == 120 && bar.Value > 2);
            queue = opened;
            return nowPlaying;
        }

        [Fact]
        public void NowPlaying_FollowsThePosition_SeeksAndSkips()
        {
            BranonorQueue queue;
            BranonorNowPlaying nowPlaying = OpenNowPlaying(out queue);
            TrackBar bar = Field<TrackBar>(nowPlaying, "trbNowPlaying");
            Assert.Equal(120, bar.Maximum);
            Assert.Equal("Song One", Field<ImageLabelButton>(nowPlaying, "imgTitle").Text.Trim());
            // The bar keeps following, untouched, and keeps clear of the buttons below it.
            int position = bar.Value;
            Eventually(() => bar.Value >= position + 2);
            Assert.InRange(bar.Value, position + 2, 120);
            Assert.False(bar.Bounds.IntersectsWith(Field<ImageButton>(nowPlaying, "imgPause").Bounds));

            // A touch on the bar starts the drag.
            server.Ui(() => { bar.Focus(); bar.Value = 60; });
            // Setting 60 on the 120-unit bar must seek the server to a position it reports as
            // starting with 01:.
            Eventually(() => ServerFixture.Proxy().GetMediaCurrentPosition().StartsWith("01:"));
            Assert.StartsWith("01:", ServerFixture.Proxy().GetMediaCurrentPosition());

            // Next and Previous move between the two songs; Pause and Stop then keep Song One at
            // index 0.
            Click(nowPlaying, "imgNext_Click");
            AssertPlaying("Song Two 3 1");
            Click(nowPlaying, "imgPrev_Click");
            AssertPlaying("Song One 3 0");
            Click(nowPlaying, "imgPause_Click");
            AssertPlaying("Song One 2 0");
            Click(nowPlaying, "imgStop_Click");
            AssertPlaying("Song One 1 0");

            // A drag to the last seconds seeks past the end, into Song Two, which the bar
            // follows once it is let go, 10 s on.
            Click(nowPlaying, "imgPlay_Click");
            AssertPlaying("Song One 3 0");
            server.Ui(() => { bar.Focus(); bar.Value = 117; });
            AssertPlaying("Song Two 3 1");
            Thread.Sleep(10000);
            // Maximum 90 is Song Two's length, which the bar takes once it follows the new song.
            Eventually(() => bar.Maximum == 90);
            Assert.Equal(90, bar.Maximum);
            Click(nowPlaying, "imgBack_Click");
            Click(queue, "imgBack_Click");
        }

        [Fact]
        public void NowPlaying_ShowsTheNextSong_WhenOneEnds_AndTheServerStopsAfterTheLast()
        {
            BranonorQueue queue;
            BranonorNowPlaying nowPlaying = OpenNowPlaying(out queue);
            TrackBar bar = Field<TrackBar>(nowPlaying, "trbNowPlaying");
            // Song One (120 s) is moved to its last seconds; the screen is left alone.
            ServerFixture.Proxy().PutMediaCurrentPosition(116);
            Eventually(() => Field<ImageLabelButton>(nowPlaying, "imgNoLabel").Text == "2 of 2");
            Assert.Equal("Song Two", Field<ImageLabelButton>(nowPlaying, "imgTitle").Text.Trim());
            Assert.Equal("2 of 2", Field<ImageLabelButton>(nowPlaying, "imgNoLabel").Text);
            AssertPlaying("Song Two 3 1");

            // 89 s is one second before the end of Song Two, the last song; the server must then
            // stop, state 1, still at index 1.
            ServerFixture.Proxy().PutMediaCurrentPosition(89);
            AssertPlaying("Song Two 1 1");
            Click(nowPlaying, "imgBack_Click");
            Click(queue, "imgBack_Click");
        }

        [Fact]
        public void Radio_PagesTheStations_PlaysThePickedOne_AndStops()
        {
            BranonorRadio radio = Open(() => new BranonorRadio());
            // Seven stations at six a page: page one shows six rows, and page two only Station 7.
            Eventually(() => Rows(radio).Length == 6);
            server.Ui(() => { });
            Assert.Equal(new[] { "Station One", "Station 2", "Station 3", "Station 4", "Station 5", "Station 6" }, Rows(radio));
            Click(radio, "imgScrollDown_Click");
            Assert.Equal(new[] { "Station 7" }, Rows(radio));
            Click(radio, "imgScrollUp_Click");

            // Row 1 is Station 2; Play starts it at index 0, and Stop sets the state to 1.
            Click(Field<ImageLabelButton[]>(radio, "ImageLabels")[1]);
            Click(radio, "imgPlay_Click");
            AssertPlaying("Station 2 3 0");
            Click(radio, "imgStop_Click");
            AssertPlaying("Station 2 1 0");
            Click(radio, "imgBack_Click");
        }
    }
}
