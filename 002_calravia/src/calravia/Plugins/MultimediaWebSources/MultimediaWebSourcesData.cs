/*
 * Holds the plugin's state in static fields shared by every caller: the selected radio stations,
 * TV stations and webcams, a separate webcam list under the "Original" name, and the loaded TV
 * station, radio genre and webcam catalogues. The selection lists start empty, while the three
 * catalogues start null until something assigns them.
 */
using System.Collections.Generic;

namespace calravia.Plugins.MultimediaWebSources
{
    /// <summary>
    /// this class holds the entire data for the plugin.
    /// </summary>
    public class MultimediaWebSourcesData
    {
        #region properties

        /// <summary>
        /// Getters hand out the shared list itself, so adding to it changes what every other reader
        /// sees; setters replace the reference.
        /// </summary>
        internal static List<RadioStation> SelectedRadioStations
        {
            get { return _selectedRadioStations; }
            set { _selectedRadioStations = value; }
        }

        internal static List<TVStation> SelectedTVStations
        {
            get { return _selectedTVStations; }
            set { _selectedTVStations = value; }
        }

        internal static List<WebCam> SelectedWebCams
        {
            get { return _selectedWebCams; }
            set { _selectedWebCams = value; }
        }

        /// <summary>
        /// Kept in its own field, so assigning SelectedWebCams does not change this list or the
        /// reverse.
        /// </summary>
        internal static List<WebCam> SelectedWebCamsOriginal
        {
            get { return MultimediaWebSourcesData._selectedWebCamsOriginal; }
            set { MultimediaWebSourcesData._selectedWebCamsOriginal = value; }
        }

        internal static TVStationList TvList
        {
            get { return MultimediaWebSourcesData.tvList; }
            set { MultimediaWebSourcesData.tvList = value; }
        }
        internal static RadioGenreList GenreList
        {
            get { return MultimediaWebSourcesData.genreList; }
            set { MultimediaWebSourcesData.genreList = value; }
        }

        internal static WebCamList WebCamList
        {
            get { return MultimediaWebSourcesData.webCamList; }
            set { MultimediaWebSourcesData.webCamList = value; }
        }

        #endregion

        #region private members

        private static List<RadioStation> _selectedRadioStations = new List<RadioStation>(); // this object holds the radio station selected
        private static List<TVStation> _selectedTVStations = new List<TVStation>(); // this object holds the tv station selected
        private static List<WebCam> _selectedWebCams = new List<WebCam>();

        private static List<WebCam> _selectedWebCamsOriginal = new List<WebCam>();

        /// <summary>
        /// Null until assigned, and even once assigned, the list inside may be null if its XML load
        /// failed, so readers check both.
        /// </summary>
        static TVStationList tvList = null;

        static RadioGenreList genreList = null;

        static WebCamList webCamList = null;

        #endregion
    }
}
