using System;
using System.IO;
using System.Text;
using Microsoft.MediaPlayer.Interop;

namespace BelteVia
{
	/// <summary>
	/// Serves the now-playing requests of MediaCenterStatustimerTick on the media player's one
	/// now-playing list, the list Media Center plays.
	/// </summary>
	public class clsNowPlaying : IDisposable
	{
		private WindowsMediaPlayerClass m_objMediaPlayer = null;

		/// <summary>
		/// The player object; made again after CloseWMP has let it go.
		/// </summary>
		private WindowsMediaPlayerClass Player
		{
			get
			{
				if (m_objMediaPlayer == null)
				{
					m_objMediaPlayer = new WindowsMediaPlayerClass();
				}
				return m_objMediaPlayer;
			}
		}

		/// <summary>
		/// A song's fields as the remote reads them: name&album&album&path&length, then what is
		/// put between, then the album art id.
		/// </summary>
		private string SongFields(IWMPMedia media, string strBetween)
		{
			StringBuilder strSB = new StringBuilder();
			strSB.Append(media.name).Append("&").Append(media.getItemInfo("Album")).Append("&");
			strSB.Append(media.getItemInfo("WM/AlbumTitle")).Append("&").Append(media.sourceURL).Append("&");
			strSB.Append(media.durationString).Append("&").Append(strBetween);
			strSB.Append(media.getItemInfo("WM/WMCollectionID"));
			return strSB.ToString();
		}

		/// <summary>
		/// Stops what plays, as Media Center does when it closes.
		/// </summary>
		public void CloseMediaPlayer()
		{
			Player.controls.stop();
		}

		/// <summary>
		/// Makes the song at this path the now-playing list and plays it.
		/// </summary>
		public void AddSongToNowPlaying(string path)
		{
			IWMPMedia media = Player.newMedia(path.Trim());
			Player.currentPlaylist.clear();
			Player.currentPlaylist.appendItem(media);
			Player.controls.playItem(media);
		}

		public void RemoveASongFromNowPlaying(int index)
		{
			Player.currentPlaylist.removeItem(Player.currentPlaylist[index]);
		}

		public void PlaySelectedSong(int index)
		{
			Player.controls.playItem(Player.currentPlaylist[index]);
		}

		/// <summary>
		/// title&album&album&path&length&playstate&index&artid of the current song; throws when
		/// nothing is current.
		/// </summary>
		public string GetCurrentSongMetaData()
		{
			IWMPMedia media = Player.currentMedia;
			int index = 0;
			while (index < Player.currentPlaylist.count && Player.currentPlaylist[index] != media)
			{
				index++;
			}
			return SongFields(media, ((int)Player.playState).ToString() + "&" + index.ToString() + "&");
		}

		public void PlayCurrentSong()
		{
			Player.controls.play();
		}

		public int GetMediaCenterStatus()
		{
			return (int)Player.playState;
		}

		/// <summary>
		/// The position in the current song as minutes:seconds.
		/// </summary>
		public string GetCurrentPosition()
		{
			return Player.controls.currentPositionString;
		}

		public void PutCurrentPositionfn(double position)
		{
			Player.controls.currentPosition = position;
		}

		/// <summary>
		/// Writes name&album&album&path&length&artid for each now-playing item from start up to end
		/// into metadata.txt in the registry's "Path" folder; with no items, writes no file.
		/// </summary>
		public void GetAllSongsFromNowPlaying(int start, int end)
		{
			IWMPPlaylist nowPlaying = Player.currentPlaylist;
			end = Math.Min(end, nowPlaying.count);
			if (nowPlaying.count <= 0 || start >= end)
			{
				return;
			}
			string strPath = new ModifyRegistry().Read("Path");
			using (StreamWriter writer = new StreamWriter(strPath.Trim() + "\\metadata.txt", false))
			{
				for (int index = Math.Max(0, start); index < end; index++)
				{
					writer.WriteLine(SongFields(nowPlaying[index], ""));
				}
			}
		}

		public int GetNoOfSongsInCurrentPlayList()
		{
			return Player.currentPlaylist.count;
		}

		/// <summary>
		/// Plays the library's radio station of this name as the now-playing list.
		/// </summary>
		public void PlayRadio(string name)
		{
			IWMPPlaylist stations = Player.mediaCollection.getByAttribute("MediaType", "Radio");
			for (int index = 0; index < stations.count; index++)
			{
				if (stations[index].name.Equals(name))
				{
					AddSongToNowPlaying(stations[index].sourceURL);
					return;
				}
			}
		}

		public void SetShuffleStatus(bool status)
		{
			Player.settings.setMode("shuffle", status);
		}

		public bool GetShuffleStatus()
		{
			return Player.settings.getMode("shuffle");
		}

		/// <summary>
		/// Lets this object's player go; Media Center's list and playback stay as they are.
		/// </summary>
		public void CloseWMP()
		{
			m_objMediaPlayer = null;
		}

		/// <summary>
		/// Appends the first count of the '?'-separated paths to the now-playing list.
		/// </summary>
		public void AddListofSongsToWMPNowPlaying(string songs, int count)
		{
			string[] paths = songs.Split('?');
			for (int index = 0; index < count && index < paths.Length; index++)
			{
				Player.currentPlaylist.appendItem(Player.newMedia(paths[index].Trim()));
			}
		}

		public void Dispose()
		{
			CloseWMP();
			GC.SuppressFinalize(this);
		}
	}
}
