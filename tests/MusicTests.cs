using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BelteVia.Class;
using Xunit;
using ZenviNex;
using static Tests.ServerTests;

namespace Tests
{
    /// <summary>The client's music screens, queue, now playing and radio, on the server's library.</summary>
    [Collection("server")]
    public class MusicTests
    {
        readonly ServerFixture server;
        public MusicTests(ServerFixture fixture) { server = fixture; }

        string Path(string folder, string file) { return System.IO.Path.Combine(server.Folder, folder, file); }

        static void Eventually(Func<bool> done)
        {
            for (int wait = 0; wait < 100 && !done(); wait++)
            {
                Thread.Sleep(100);
            }
        }

        static string[] Rows(Form screen)
        {
            return Field<ImageLabelButton[]>(screen, "ImageLabels").Where(l => l.Visible).Select(l => l.Text).ToArray();
        }

        void Click(object control, string handler = "OnClick")
        {
            server.Ui(() => Call(control, handler, handler == "OnClick" ? new object[] { EventArgs.Empty } : new object[] { control, EventArgs.Empty }));
        }

        /// <summary>What plays: name, state (3 playing, 2 paused, 1 stopped) and index.</summary>
        static string Playing()
        {
            string[] song = ServerFixture.Proxy().GetCurrentSongInfo().Split('&');
            return song.Length < 8 ? "" : song[0] + " " + song[5] + " " + song[6];
        }

        T Open<T>(Func<T> make) where T : Form
        {
            T screen = null;
            server.Ui(() => { screen = make(); screen.Show(); });
            return screen;
        }

        /// <summary>Goes back from a song list once its album picture has been drawn (0.4 s on).</summary>
        void Leave(BranonorMusicAlbum songs)
        {
            Thread.Sleep(1000);
            Click(songs, "imgBack_Click");
        }

        [Fact]
        public void Music_ShowsTheQueueAndShuffle_ListsTheLibrary_AndTogglesShuffle()
        {
            var proxy = ServerFixture.Proxy();
            proxy.AddAndPlayASong("Other Song&" + Path("y", "other.mp3"));
            proxy.SetShuffle(true);
            Eventually(() => proxy.GetShuffle());
            BranonorMusic music = Open(() => new BranonorMusic());
            Eventually(() => Rows(music).FirstOrDefault() == "Other Song");
            server.Ui(() => { });
            Assert.Equal(new[] { "Other Song" }, Rows(music));
            Assert.Equal(1, Field<ImageFourStateButton>(music, "m_imgShuffle").State);

            Click(music, "imgAlbums_Click");
            Assert.Equal(new[] { "Album X", "Album Y", "Long Album" }, Rows(music));
            Assert.Equal("3 of 3", Field<ImageLabelButton>(music, "m_imgNoLabel").Text);
            Click(music, "imgArtists_Click");
            Assert.Equal(new[] { "Artist A", "Artist B", "Artist C" }, Rows(music));
            Click(music, "imgPlayLists_Click");
            Assert.Equal(new[] { "Mix" }, Rows(music));
            Click(music, "imgGenre_Click");
            Assert.Equal(new[] { "Jazz", "Pop", "Rock" }, Rows(music));
            Click(music, "imgSongs_Click");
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
            Eventually(() => !proxy.GetShuffle());
            Assert.False(proxy.GetShuffle());
            Assert.Equal(0, Field<ImageFourStateButton>(music, "m_imgShuffle").State);

            Click(music, "imgAlbums_Click");
            Click(Field<ImageLabelButton[]>(music, "ImageLabels")[2]);
            BranonorMusicAlbum songs = ServerFixture.Open<BranonorMusicAlbum>();
            Assert.Equal(new[] { "Track 1", "Track 2", "Track 3", "Track 4", "Track 5", "Track 6", "Track 7" }, Rows(songs));
            Leave(songs);
            Click(music, "imgBack_Click");
        }
    }
}
