/*
 * Calls the Localize service's GetLocation with blob lists and maps built in code. The heat map is
 * checked against a distance worked out from the blob's height. The tests also check that requests
 * held at once stay apart and that a missing image or map is answered with a fault.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Localize;
using Microsoft.Dss.Hosting;
using Microsoft.Robotics.Services.Sample.BlobTracker.Proxy;
using WorldMap.Proxy;
using Xunit;

namespace SRV1.Tests
{
    public class LocalizeTests
    {
        static WorldMapState Map()
        {
            WorldMapState map = new WorldMapState();
            map.RoomState = new RoomState(3, 2);
            map.GoalState = new GoalState(2.5, 1.5);
            map.MarkerState.Add(new Marker(new Point2(0, 1), Color.Red));
            map.MarkerState.Add(new Marker(new Point2(1.5, 2), Color.Yellow));
            return map;
        }

        static ImageProcessed Blobs(params FoundBlob[] blobs)
        {
            return new ImageProcessed(new ImageResult { Results = new List<FoundBlob>(blobs) });
        }

        /// <summary>
        /// Only the large red blob counts: its 80 rows centred on row 120 put the robot 0.966 m from
        /// the red marker, so every heat cell lies within 10% of that distance. A blob of 10 pixels
        /// or less and a blob whose colour no marker has add nothing.
        /// </summary>
        [Fact]
        public void GetLocationAnswersTheRingAroundTheMatchingMarker()
        {
            // Each test creates its own Localize service through the constructor.
            LocalizeOperations port = DssEnvironment.ServiceForwarder<LocalizeOperations>(Harness.Create(Localize.Contract.Identifier));
            ImageProcessed image = Blobs(
                new FoundBlob { BlobColor = Color.Red, Area = 2400, MinY = 80, MaxY = 160 },
                new FoundBlob { BlobColor = Color.Red, Area = 10, MinY = 100, MaxY = 140 },
                new FoundBlob { BlobColor = Color.Blue, Area = 2400, MinY = 100, MaxY = 140 });

            List<Heat> heat = Harness.Answer(port.GetLocation(new GetLocationRequestType(image, Map()))).heatMap;

            // Trace: 240 times 0.2413 is 57.912; the blob's MaxY minus MinY is 80; 2 times 80
            // times tan(0.7175 / 2) is about 160 times 0.375, or 60.0; so d is about 0.965 m.
            double d = 240 * 0.2413 / (2 * 80 * Math.Tan(0.7175415074091607 / 2));
            Assert.NotEmpty(heat);
            foreach (Heat cell in heat)
            {
                // Cell coordinates are in hundredths of a metre, so multiplying by 0.01 gives
                // metres; the distance is measured to the red marker at (0, 1).
                double dist = Math.Sqrt(Math.Pow(cell.l.x * 0.01, 2) + Math.Pow(cell.l.y * 0.01 - 1, 2));
                Assert.InRange(dist, 0.9 * d, 1.1 * d);
                // Every cell holds 1, as only one blob adds heat.
                Assert.Equal(1, cell.colorval);
            }
            // The ring must reach the marker's row, as a cell at y = 100 with x within 2 of d
            // times 100, about 96.5.
            Assert.Contains(heat, cell => cell.l.y == 100 && Math.Abs(cell.l.x - d * 100) < 2);
        }

        /// <summary>
        /// Two requests sent at once each get the ring around their own map's marker, and the
        /// callers' blobs stay their own.
        /// </summary>
        [Fact]
        public void RequestsAtOnceEachGetTheHeatOfTheirOwnBlobsAndMap()
        {
            LocalizeOperations port = DssEnvironment.ServiceForwarder<LocalizeOperations>(Harness.Create(Localize.Contract.Identifier));
            WorldMapState other = Map();
            other.MarkerState[0] = new Marker(new Point2(3, 1), Color.Red);
            FoundBlob red = new FoundBlob { BlobColor = Color.Red, Area = 2400, MinY = 80, MaxY = 160 };
            FoundBlob small = new FoundBlob { BlobColor = Color.Blue, Area = 5 };
            ImageProcessed first = Blobs(red);
            ImageProcessed second = Blobs(red, small);

            // Both requests are posted before either answer is awaited, so the service has both in
            // hand at once.
            var firstAnswer = port.GetLocation(new GetLocationRequestType(first, Map()));
            var secondAnswer = port.GetLocation(new GetLocationRequestType(second, other));

            // The first map's red marker is at x = 0 and the other map's at x = 3 m; with rings of
            // about 1 m, the cells fall on either side of the 150 split.
            Assert.True(Harness.Answer(firstAnswer).heatMap.TrueForAll(cell => cell.l.x < 150), "first heat not around its marker");
            Assert.True(Harness.Answer(secondAnswer).heatMap.TrueForAll(cell => cell.l.x > 150), "second heat not around its marker");
            // The callers' lists must come back unchanged, including the small blue blob.
            Assert.Equal(new[] { red }, first.Body.Results);
            Assert.Equal(new[] { red, small }, second.Body.Results);
        }

        [Fact]
        public void GetLocationWithoutABlobImageOrAMapAnswersAFault()
        {
            LocalizeOperations port = DssEnvironment.ServiceForwarder<LocalizeOperations>(Harness.Create(Localize.Contract.Identifier));
            // Reply is used rather than Answer, because a Fault is the expected reply here.
            Assert.IsType<W3C.Soap.Fault>(Harness.Reply(port.GetLocation(new GetLocationRequestType(null, Map()))));
            Assert.IsType<W3C.Soap.Fault>(Harness.Reply(port.GetLocation(new GetLocationRequestType(Blobs(), null))));
        }
    }
}
