/*
 * Simulates a location watcher by replaying a list of random coordinates on a
 * System.Threading.Timer. GeoLocationSim keeps the current position and status, raises
 * StatusChanged and PositionChanged through lock-free event accessors, and on each timer tick asks
 * its subclass for a position and for the delay before the next tick. GeoCoordinateWatcherSim
 * supplies both from samples built in its constructor, stepping an index that wraps around the
 * list. Stop uses the timer that Start creates, so Start must run first. Status goes from
 * Initializing to NoData on the first tick and to Ready when a changed coordinate arrives, and
 * Stop sets Disabled.
 */
#region References
using System;
using System.Collections.Generic;
using System.Device.Location; 
using System.Threading;
#endregion

namespace Geo_Position_Demo
{
    public abstract class GeoLocationSim : GeoCoordinateWatcher
    {
        #region Attributes
        private GeoPosition<GeoCoordinate> current;
        private Timer timer;
        private EventHandler<GeoPositionChangedEventArgs<GeoCoordinate>> PositionChangedHandler;
        private EventHandler<GeoPositionStatusChangedEventArgs> StatusChangedHandler;
        private GeoPositionStatus status;
        #endregion

        #region Properties
        public GeoPositionPermission Permission
        {
            // Reports permission as granted no matter what, so callers never see a denied state.
            get { return GeoPositionPermission.Granted; }
        }

        public GeoPosition<GeoCoordinate> Position
        {
            get { return current; }
        }

        public GeoPositionStatus Status
        {
            get { return status; }
            protected set { status = value; }
        }

        public event EventHandler<GeoPositionChangedEventArgs<GeoCoordinate>> PositionChanged
        {
            add
            {
                EventHandler<GeoPositionChangedEventArgs<GeoCoordinate>> handler = this.PositionChangedHandler;
                EventHandler<GeoPositionChangedEventArgs<GeoCoordinate>> expected;
                // Compare-and-swap loop: combine the handler into a snapshot, then store it only
                // if the field still holds that snapshot; if another thread changed the field
                // meanwhile, CompareExchange returns the newer list and the loop retries with it,
                // so no concurrent add or remove is lost.
                do
                {
                    expected = handler;
                    EventHandler<GeoPositionChangedEventArgs<GeoCoordinate>> updated = (EventHandler<GeoPositionChangedEventArgs<GeoCoordinate>>)Delegate.Combine(expected, value);
                    handler = Interlocked.CompareExchange(ref this.PositionChangedHandler, updated, expected);
                }
                while (handler != expected);
            }
            remove
            {
                EventHandler<GeoPositionChangedEventArgs<GeoCoordinate>> handler = this.PositionChangedHandler;
                EventHandler<GeoPositionChangedEventArgs<GeoCoordinate>> expected;
                do
                {
                    expected = handler;
                    EventHandler<GeoPositionChangedEventArgs<GeoCoordinate>> updated = (EventHandler<GeoPositionChangedEventArgs<GeoCoordinate>>)Delegate.Remove(expected, value);
                    handler = Interlocked.CompareExchange(ref this.PositionChangedHandler, updated, expected);
                }
                while (handler != expected);
            }
        }
        #endregion

        #region Constructor
        public GeoLocationSim()
            : base()
        {
            current = new GeoPosition<GeoCoordinate>();
            // Status starts as Initializing, and no handler can be attached while the constructor
            // runs, so subscribers added later learn this state only through the Status property.
            Status = GeoPositionStatus.Initializing;
            RaiseStatusChanged();
        }
        #endregion

        #region Methods
        /// <summary>
        /// The prompt flag is ignored; both overloads start the same timer.
        /// </summary>
        public void Start(bool suppressPermissionPrompt)
        {
            Start();
        }

        public void Start() 
        {
            // The first interval serves as both due time and period, but every callback resets
            // both, so the period only matters if a callback overruns.
            TimeSpan nextInterval = GetNextInterval();
            timer = new Timer(new TimerCallback(OnTimerCallback), null, nextInterval, nextInterval);
        }

        public void Stop()
        {
            // Infinite due time and period halt further callbacks; the timer object is kept, and a
            // later Start replaces it with a new one.
            timer.Change(Timeout.Infinite, Timeout.Infinite);
            Status = GeoPositionStatus.Disabled;
            RaiseStatusChanged();
        }

        /// <summary>
        /// Ignores both arguments and reports success.
        /// </summary>
        public bool TryStart(bool suppressPermissionPrompt, TimeSpan timeout) 
        {
            Start();
            return true;
        }

        private void RaiseStatusChanged()
        {
            GeoPositionStatusChangedEventArgs e = new GeoPositionStatusChangedEventArgs(Status);
            
            // The field is read once, so a handler removed on another thread meanwhile can't
            // leave a null delegate to call.
            EventHandler<GeoPositionStatusChangedEventArgs> handler = this.StatusChangedHandler;
            if (handler != null)
                handler(this, e);
        }

        private void RaisePositionChanged()
        {
            GeoPositionChangedEventArgs<GeoCoordinate> e = new GeoPositionChangedEventArgs<GeoCoordinate>(current);
            
            EventHandler<GeoPositionChangedEventArgs<GeoCoordinate>> handler = this.PositionChangedHandler;
            if (handler != null)
                handler(this, e);
        }
        #endregion

        public void OnTimerCallback(object state)
        {
            try
            {
                
                // Only the first tick moves Initializing to NoData; later ticks find NoData or
                // Ready and skip this.
                if (Status == GeoPositionStatus.Initializing)
                {
                    Status = GeoPositionStatus.NoData;
                    RaiseStatusChanged();
                }

                // The position is read before the interval because StartGetCurrentPosition
                // advances the sample index, so GetNextInterval then returns the wait for the
                // following sample: after reporting sample 0, the next tick comes 2 seconds later.
                StartGetCurrentPosition();

                TimeSpan nextInterval = GetNextInterval();
                timer.Change(nextInterval, nextInterval);
            }
            catch (Exception)
            {
                throw;
            }
        }
        
        protected abstract TimeSpan GetNextInterval();

        protected abstract void StartGetCurrentPosition();

        /// <summary>
        /// Takes longitude first, while GeoCoordinate takes latitude first, hence the swapped order
        /// below. An unchanged coordinate raises nothing.
        /// </summary>
        protected void UpdateLocation(double longitude, double latitude)
        {
            GeoCoordinate newCoords = new GeoCoordinate(latitude, longitude);
            //Check to see if position changed
            if (!newCoords.Equals(current.Location))
            {
                // Timestamped with the local clock when the change is detected.
                current = new GeoPosition<GeoCoordinate>(DateTimeOffset.Now, newCoords);
                //Fire the following events only once
                if (Status != GeoPositionStatus.Ready)
                {
                    Status = GeoPositionStatus.Ready;
                    RaiseStatusChanged();
                }
                RaisePositionChanged();
            }
        }

        public event EventHandler<GeoPositionStatusChangedEventArgs> StatusChanged
        {
            add
            {
                EventHandler<GeoPositionStatusChangedEventArgs> handler = this.StatusChangedHandler;
                EventHandler<GeoPositionStatusChangedEventArgs> expected;
                do
                {
                    expected = handler;
                    EventHandler<GeoPositionStatusChangedEventArgs> updated = (EventHandler<GeoPositionStatusChangedEventArgs>)Delegate.Combine(expected, value);
                    handler = Interlocked.CompareExchange(ref this.StatusChangedHandler, updated, expected);
                }
                while (handler != expected);
            }
            remove
            {
                EventHandler<GeoPositionStatusChangedEventArgs> handler = this.StatusChangedHandler;
                EventHandler<GeoPositionStatusChangedEventArgs> expected;
                do
                {
                    expected = handler;
                    EventHandler<GeoPositionStatusChangedEventArgs> updated = (EventHandler<GeoPositionStatusChangedEventArgs>)Delegate.Remove(expected, value);
                    handler = Interlocked.CompareExchange(ref this.StatusChangedHandler, updated, expected);
                }
                while (handler != expected);
            }
        }
    }

    /// <summary>
    /// Convenience class for storing coordinates its duration
    /// </summary>
    public class SampleGeoCoord
    {
        /// <summary>
        /// Longitude
        /// </summary>
        public double Longitude { get; set; }
        /// <summary>
        /// Latitude
        /// </summary>
        public double Latitude { get; set; }
        /// <summary>
        /// Time between locations
        /// </summary>
        public TimeSpan Time { get; set; }

        /// <summary>
        /// The seconds value becomes Time, which the watcher uses as the wait before this sample is
        /// reported.
        /// </summary>
        public SampleGeoCoord(double Longitude, double Latitude, int seconds)
        {
            this.Longitude = Longitude;
            this.Latitude = Latitude;
            Time = new TimeSpan(0, 0, seconds);
        }
    }

    public class GeoCoordinateWatcherSim : GeoLocationSim
    {
        #region Properties

        List<SampleGeoCoord> events;
        Random rand = new Random();

        private SampleGeoCoord Current
        {
            get
            {
                // The modulo makes the samples repeat: with 59 entries, index 59 maps back to
                // entry 0.
                return events[currentEventId % events.Count];
            }
        }

        #endregion

        #region Fields

        private int currentEventId;

        #endregion

        #region Constructors
        public GeoCoordinateWatcherSim(GeoPositionAccuracy accuracy)
        {
            currentEventId = 0;
            events = new List<SampleGeoCoord>();
            // Builds 59 samples, where sample i waits i seconds, so the delays grow 1, 2, …, 59
            // seconds and a full pass takes 1770 seconds before it starts again at 1.
            for (int i = 1; i<60; i++)
            {
                // Next(2) gives 0 or 1 and NextDouble gives a value in [0, 1), so the longitude
                // falls in (-120, -118]; for example 1 and 0.25 give -119.25.
                double longitude = -118 - rand.Next(2) - rand.NextDouble();
                // The same draws place the latitude in [33, 35).
                double latitude = 33 + rand.Next(2) + rand.NextDouble();
                events.Add(new SampleGeoCoord(longitude, latitude, i));
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Reports the sample at the current index, then advances, so the following GetNextInterval
        /// call reads the next sample's Time.
        /// </summary>
        protected override void StartGetCurrentPosition()
        {
            UpdateLocation(Current.Longitude, Current.Latitude);
            currentEventId++;
        }

        protected override TimeSpan GetNextInterval()
        {
            return Current.Time;
        }
        
        #endregion
    }
}
