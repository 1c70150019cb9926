/*
 * Checks the world map service's ParseXML operation. A map file written to the temp folder must
 * come back as room, goal and markers in file order, and a path that doesn't exist must come back
 * as a SOAP fault.
 */
using System.Drawing;
using System.IO;
using Microsoft.Dss.Hosting;
using WorldMap.Proxy;
using Xunit;

namespace SRV1.Tests
{
    public class WorldMapTests
    {
        [Fact]
        public void ParseXMLAnswersRoomGoalAndMarkers()
        {
            string file = Path.Combine(Path.GetTempPath(), "srv1-test-map.xml");
            // Two markers with different colours let the test confirm that MarkerState keeps the
            // file's order and that colour names become Color values.
            File.WriteAllText(file, "<map><room width='4' depth='2.5' /><goal x='1' y='0.5' />"
                + "<marker x='0' y='1.25' color='Red' /><marker x='4' y='2' color='Blue' /></map>");
            WorldMapOperations port = DssEnvironment.ServiceForwarder<WorldMapOperations>(Harness.Create(Contract.Identifier));

            WorldMapState map = Harness.Answer(port.ParseXML(new ParseXMLRequest(file))).map;
            Assert.Equal(4, map.RoomState.width);
            Assert.Equal(2.5, map.RoomState.depth);
            Assert.Equal(1, map.GoalState.x);
            Assert.Equal(0.5, map.GoalState.y);
            Assert.Equal(2, map.MarkerState.Count);
            Assert.Equal(1.25, map.MarkerState[0].pos.y);
            Assert.Equal(Color.Red, map.MarkerState[0].color);
            Assert.Equal(Color.Blue, map.MarkerState[1].color);
        }

        [Fact]
        public void ParseXMLOfAMissingFileAnswersAFault()
        {
            WorldMapOperations port = DssEnvironment.ServiceForwarder<WorldMapOperations>(Harness.Create(Contract.Identifier));
            // Reply is used here rather than Answer, and the test expects its result to be a Fault
            // and not a parsed map.
            Assert.IsType<W3C.Soap.Fault>(Harness.Reply(port.ParseXML(new ParseXMLRequest("/nowhere/no-map.xml"))));
        }
    }
}
