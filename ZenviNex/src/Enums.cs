using System.Windows.Forms;

namespace ZenviNex
{
    /// <summary>
    /// Possible restart options
    /// </summary>
    public enum RestartOptions
    {
        /// <summary>
        /// Just close the application
        /// </summary>
        Close = 1,
        /// <summary>
        /// Log the current user off
        /// </summary>
        LogOff = 2,
        /// <summary>
        /// Restart the computer
        /// </summary>
        Restart = 3,
        /// <summary>
        /// Shut Down the computer
        /// </summary>
        ShutDown = 4,
        /// <summary>
        /// Put the computer on stand by
        /// </summary>
        StandBy = 5,
    }

    /// <summary>
    /// Possible sources for songs
    /// </summary>
    public enum SongSources
    {
        /// <summary>
        /// All Playlists
        /// </summary>
        PlayList,
        /// <summary>
        /// All Albums
        /// </summary>
        Album,
        /// <summary>
        /// All Artists
        /// </summary>
        Artist,
        /// <summary>
        /// All Songs
        /// </summary>
        Songs,
        /// <summary>
        /// Recently played songs
        /// </summary>
        Recent,
        /// <summary>
        /// Songs based on a search
        /// </summary>
        Search,
        /// <summary>
        /// All Genres
        /// </summary>
        Genre,
        /// <summary>
        /// No source
        /// </summary>
        None,
    }
}
