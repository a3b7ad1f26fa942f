// Replacement for System.Device.Location, a .NET Framework assembly that .NET 10 lacks: only the
// types and members that the geo position demo (007) calls. The location device itself is
// simulated by 007's own GeoCoordinateWatcherSim.
namespace System.Device.Location
{
    public enum GeoPositionAccuracy { Default }

    public enum GeoPositionStatus { Ready, Initializing, NoData, Disabled }

    public enum GeoPositionPermission { Granted }

    public class GeoCoordinateWatcher
    {
        public GeoCoordinateWatcher() { }

        /// <summary>
        /// Distance in metres that must be moved before a new position is reported.
        /// </summary>
        public double MovementThreshold { get; set; }
    }

    public class GeoCoordinate : IEquatable<GeoCoordinate>
    {
        /// <summary>
        /// No fix yet: latitude and longitude are unknown.
        /// </summary>
        public GeoCoordinate() : this(double.NaN, double.NaN) { }

        public GeoCoordinate(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; }
        public double Longitude { get; }

        public bool Equals(GeoCoordinate other)
        {
            return other != null && Latitude.Equals(other.Latitude) && Longitude.Equals(other.Longitude);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as GeoCoordinate);
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(Latitude, Longitude);
        }
    }

    public class GeoPosition<T>
    {
        /// <summary>
        /// No position yet: Location is the default of T.
        /// </summary>
        public GeoPosition() { }

        public GeoPosition(DateTimeOffset timestamp, T position)
        {
            Timestamp = timestamp;
            Location = position;
        }

        public DateTimeOffset Timestamp { get; }
        public T Location { get; }
    }

    public class GeoPositionChangedEventArgs<T> : EventArgs
    {
        public GeoPositionChangedEventArgs(GeoPosition<T> position)
        {
            Position = position;
        }

        public GeoPosition<T> Position { get; }
    }

    public class GeoPositionStatusChangedEventArgs : EventArgs
    {
        public GeoPositionStatusChangedEventArgs(GeoPositionStatus status)
        {
            Status = status;
        }

        public GeoPositionStatus Status { get; }
    }
}
