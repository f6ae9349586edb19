using LANNOTRA;
using NLDP.PROTOCOL;
using Xunit;

namespace LANNOTRA.Tests
{
    public class LinkTests
    {
        [Fact]
        public void CommandIsAnsweredWithAndWithoutChecksum()
        {
            using (SimLink link = new SimLink(1, null, "01=87211"))
            {
                CIO io = SimLink.Module(1, 1, "87211");
                string response = string.Empty;
                short status = 0, recTime = 0;
                Assert.Equal(0, IOAPI.doDCONCmd(io, new CmdDebug("name"), ref status, "$01M", ref response, ref recTime));
                Assert.Equal("!0187211", response);

                link.Line.Modules[1].DataFormat = 0x40;
                io.useChecksum = 1;
                CmdDebug debug = new CmdDebug("name");
                Assert.Equal(0, IOAPI.doDCONCmd(io, debug, ref status, "$01M", ref response, ref recTime));
                Assert.Equal("!0187211", response);
                Assert.Equal("$01M" + IOAPI.Checksum("$01M"), debug.cmd);
            }
        }
    }
}
