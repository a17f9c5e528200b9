/*
 * Holds the program's shared state as static fields: the message texts that clsConnection returns,
 * the current server room, address, port and service path, the connection flag, now-playing data
 * and one slot for each main form. Because every field is static, a value set in one place, such
 * as the server fields loaded by clsConnection, is seen everywhere without passing objects around.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ZenviNex.Classes;
using ZenviNex.BranonorWebReference;

namespace ZenviNex.Classes
{
    public class clsMessage
    {
        /// <summary>
        /// Set true or false by clsConnection.ConnectServer after each check.
        /// </summary>
        public static bool msg_boolConnectionStatus; //Server Connected or not
        #region Public Variable

        #region Messages

        /// <summary>
        /// Returned by clsConnection.RemoveSetting when an entry was deleted.
        /// </summary>
        public static string m_MsgRemoved = "Removed";
        /// <summary>
        /// Default result of RemoveSetting, kept when no room matches or an error occurs.
        /// </summary>
        public static string m_MsgNotRemoved = "Not Removed";
        public static string m_MsgErrorInPlayListPath = "Error in Server Play List Path";
        public static string m_MsgErrorInServerProperties = "Error in Server Properties";
        public static string m_MsgWantToSetServerProperties = "Do you want to Connect Server?";
        public static string m_MsgTitleServerSetting = "Server Setting";
        /// <summary>
        /// Returned by SaveServerSetting and ChangeServerSetting when they complete.
        /// </summary>
        public static string m_MsgSaved = "Saved";
        public static string m_MsgServerConnectionSuccess = "Connection Success";
        public static string m_MsgEmpty = "";
        public static string m_MsgEmptyHostName = "Enter Host Name or Address";
        public static string m_MsgEmptyPortNumber = "Enter Port Number";
        public static string m_MsgNonNumPortNumber = "Port Number Should be Numeric";
        public static string m_MsgNonNumIpAddress = "IP address should be Numeric";
        /// <summary>
        /// Returned by ConnectServer for a failed check and for any exception.
        /// </summary>
        public static string m_MsgServerConnectionFailure = "Connection Failed";
        public static string[] m_strNowPlayingSongs = null;
        public static string m_nowPlayingCurrentSong = null;
        public static string m_nowPlayingCurrentSongLength = null;
        public static string m_strRadioStation = null;
        public static string m_CurrentSongTime = "";
        #endregion

        #endregion

        #region Public Property

        /// <summary>
        /// Blank until settings are read; a blank value makes the clsConnection constructor load
        /// the file.
        /// </summary>
        public static string msg_strServerIpAddress = "";
        public static string msg_strServerPort = "";
        public static string msg_strServerRoom = "";
        /// <summary>
        /// Appended after host and port as the URL path in ConnectServer.
        /// </summary>
        public static string msg_strServerService = "Branonor.soap";
        public static BranonorServiceService msg_BranonorService = null;
        #endregion

        public static bool boolContinueReceiving = true;
        #region BranonorFormInstances
        /// <summary>
        /// Each form slot stays null until code assigns the open form to it.
        /// </summary>
        public static BranonorMainForm staticObjBranonorMainForm = null;
        public static BranonorMusic staticObjBranonorMusic = null;
        public static BranonorMusicAlbum staticObjBranonorMusicAlbum = null;
        public static BranonorMusicSearch staticObjBranonorMusicSearch = null;
        public static BranonorNowPlaying staticObjBranonorNowPlaying = null;
        public static BranonorQueue staticObjBranonorQueue = null;
        public static BranonorRadio staticObjBranonorRadio = null;
        #endregion
    }
}
