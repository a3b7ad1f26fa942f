/*
 * Tests the Geo_Position_Demo game and its GeoCoordinateWatcherSim. The first test polls the
 * game's statusText until the service reports that it is receiving data, then checks the whole
 * status history and that the coordinate falls inside a fixed latitude and longitude window. The
 * second test drives the simulator's timer callback by hand and checks its status events, position
 * events and growing interval.
 */
using System;
using System.Collections.Generic;
using System.Device.Location;
using System.Diagnostics;
using System.Threading;
using Geo_Position_Demo;
using Xunit;

namespace Tests
{
    public class GeoPositionTests
    {
        [Fact]
        public void ShowsTheSimulatedLocationOnceTheServiceReceivesData()
        {
            using Game1 game = Run.Start<Game1>();
            Stopwatch clock = Stopwatch.StartNew();
            // Polling every 50 ms with a five-second cap makes a stalled service fail the
            // assertion rather than hang the test.
            while (!Run.Get<string>(game, "statusText").Contains("receiving data") && clock.Elapsed.TotalSeconds < 5)
                Thread.Sleep(50);

            Assert.Equal("Starting location service...\nLocation service is not returning any data\n" +
                "Location service is receiving data\n", Run.Get<string>(game, "statusText"));
            Run.Draw(game);
            GeoCoordinate coord = Run.Get<GeoCoordinate>(game, "coord");
            Assert.InRange(coord.Latitude, 33, 35);
            Assert.InRange(coord.Longitude, -120, -118);
        }

        [Fact]
        public void SimulatorReportsReadyOnceSkipsUnchangedSamplesAndSlowsDown()
        {
            var sim = new GeoCoordinateWatcherSim(GeoPositionAccuracy.Default);
            var statuses = new List<GeoPositionStatus>();
            int moves = 0;
            sim.StatusChanged += (s, e) => statuses.Add(e.Status);
            sim.PositionChanged += (s, e) => moves++;
            // A timer that never fires, so the test alone drives the ticks.
            Run.Set(sim, "timer", new Timer(_ => { }));

            var intervals = new List<TimeSpan> { (TimeSpan)Run.Call(sim, "GetNextInterval") };
            for (int i = 0; i < 3; i++)
            {
                sim.OnTimerCallback(null);
                intervals.Add((TimeSpan)Run.Call(sim, "GetNextInterval"));
            }
            // NoData is raised once and Ready only once across the three ticks, and each tick
            // raises one position change.
            Assert.Equal(new[] { GeoPositionStatus.NoData, GeoPositionStatus.Ready }, statuses);
            Assert.Equal(3, moves);
            // The interval is 1 second before the first tick and grows by one second per tick.
            Assert.Equal(new[] { 1.0, 2, 3, 4 }, intervals.ConvertAll(t => t.TotalSeconds));

            GeoCoordinate here = sim.Position.Location;
            // UpdateLocation takes longitude before latitude. Passing the current location raises
            // no PositionChanged.
            Run.Call(sim, "UpdateLocation", here.Longitude, here.Latitude);
            Assert.Equal(3, moves);

            sim.Stop();
            // Stop reports Disabled as the last status.
            Assert.Equal(GeoPositionStatus.Disabled, statuses[^1]);
        }
    }
}
