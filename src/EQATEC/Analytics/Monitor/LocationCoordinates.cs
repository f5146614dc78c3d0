using System.Collections.Generic;
#if WINDOWS_PHONE
using StateHolder = System.Collections.Generic.Dictionary<string, object>;
#else
using System.Windows.Forms;
#endif

namespace EQATEC.Analytics.Monitor
{
    /// <summary>
    /// Holds the coordinates of the current location including latitude and longitude.
    /// </summary>
    public sealed class LocationCoordinates
    {
        internal LocationCoordinates()
        {

        }

        internal LocationCoordinates(double latitude, double longitude)
        {
            Longitude = longitude;
            Latitude = latitude;
        }
        /// <summary>
        /// Gets or sets the latitude. The value range is between -90.0 to +90.0.
        /// </summary>
        public double Latitude { get; set; }

        /// <summary>
        /// Gets or sets the longitude. The value range is between -180.0 to +180.0.
        /// </summary>
        public double Longitude { get; set; }

        /// <summary>
        /// Tests if both latitude and longitude still have their default value.
        /// </summary>
        /// <returns>True if it is default right after the object initialization</returns>
        internal bool IsEmpty()
        {
            return Latitude == 0.0 && Longitude == 0.0;
        }

        /// <summary>
        /// Determines whether this instance has valid attributes (lat and long).
        /// </summary>
        /// <returns><c>true</c> if both latitude and longitude are valid; otherwise, <c>false</c>.</returns>
        internal bool IsValid()
        {
            return Latitude >= -90 &&
                    Latitude <= 90 &&
                    Longitude >= -180 &&
                    Longitude <= 180;
        }


        internal LocationCoordinates Copy()
        {
            return new LocationCoordinates { Latitude = Latitude, Longitude = Longitude };
        }

        /// <summary>
        /// Overridden to provide user readable description.
        /// </summary>
        public sealed override string ToString()
        {
            return string.Format("Lat: {0:0.#}, Long: {1:0.#}", Latitude, Longitude);
        }

    }
}
