/*
 * Tests the DCON exchange on a SimLink line: IOAPI.doDCONCmd with and without checksum, and the
 * status codes of failing exchanges. It checks the Protocol methods that turn a "?" reply into an
 * error, and the EventCenter trace raised for each exchange. It also covers Document's saving and
 * loading of found interfaces and modules in system/io.ini.
 */
using System.IO;
using System.IO.Ports;
using System.Linq;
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
                // $01M asks the module at address 01 for its name; the reply is "!", the address
                // and 87211.
                Assert.Equal(0, IOAPI.doDCONCmd(io, new CmdDebug("name"), ref status, "$01M", ref response, ref recTime));
                Assert.Equal("!0187211", response);

                // DataFormat 0x40 puts the module on checksums, matched by useChecksum on the CIO.
                // The sent command then carries IOAPI.Checksum of its text, as debug.cmd shows,
                // and the reply comes back without it.
                link.Line.Modules[1].DataFormat = 0x40;
                io.useChecksum = 1;
                CmdDebug debug = new CmdDebug("name");
                Assert.Equal(0, IOAPI.doDCONCmd(io, debug, ref status, "$01M", ref response, ref recTime));
                Assert.Equal("!0187211", response);
                Assert.Equal("$01M" + IOAPI.Checksum("$01M"), debug.cmd);
            }
        }

        [Fact]
        public void EachExchangeIsTracedWithItsCommandAndReply()
        {
            using (SimLink link = new SimLink(1, null, "01=87211"))
            {
                CIO io = SimLink.Module(1, 1, "87211");
                System.Collections.Generic.List<string> trace = new System.Collections.Generic.List<string>();
                // Each exchange raises one doConfigEvent with a grade, a title and a message, kept
                // here as text.
                EventCenter.ConfigEventHandler handler = (grade, title, message) => trace.Add(grade + " " + title + "==>" + message);
                EventCenter.doConfigEvent += handler;
                // The event is static, so the handler is removed in finally; otherwise it would go
                // on collecting the exchanges of later tests.
                try
                {
                    string id = string.Empty;
                    Assert.Equal(0, Protocol.GetModuleName(io, ref id));
                    io.netAddress = 5;
                    Protocol.GetModuleName(io, ref id);
                }
                finally { EventCenter.doConfigEvent -= handler; }
                Assert.Equal(2, trace.Count);
                // Grade 0 marks the successful exchange. The message holds the command, the reply
                // and the error code with its text, and the timeout has an empty reply.
                Assert.StartsWith("0 ", trace[0]);
                Assert.EndsWith(" Cmd=$01M; Rec=!0187211==>Error Code=0 (No error)", trace[0]);
                Assert.EndsWith(" Cmd=$05M; Rec===>Error Code=15 (Timeout, no reply)", trace[1]);
            }
        }

        [Fact]
        public void FailedExchangesGiveTheirStatus()
        {
            using (SimLink link = new SimLink(1, null, "01=87211", "02=TEST"))
            {
                CIO io = new CIO { usePort = 1, netAddress = 5, useTimeout = 100 };
                string response = string.Empty;
                short status = 0, recTime = 0;
                // No module at the address.
                Assert.Equal(IOAPI.Timeout, IOAPI.doDCONCmd(io, new CmdDebug("name"), ref status, "$05M", ref response, ref recTime));
                // The status out value carries the same code as the return value.
                Assert.Equal(IOAPI.Timeout, status);

                // A checksum is sent, the module has none: its "?01" fails the check.
                io.netAddress = 1;
                io.useChecksum = 1;
                Assert.Equal(IOAPI.ChecksumError, IOAPI.doDCONCmd(io, new CmdDebug("name"), ref status, "$01M", ref response, ref recTime));

                // The module answers from another address.
                io.useChecksum = 0;
                link.Line.Modules[1].Address = 3;
                Assert.Equal(IOAPI.AddressError, IOAPI.doDCONCmd(io, new CmdDebug("name"), ref status, "$01M", ref response, ref recTime));
                // The reply is still handed back, with the address the module answered from.
                Assert.Equal("!0387211", response);

                // A "?" reply is an invalid command for the protocol methods.
                io.netAddress = 2;
                CmdDebug debug = new CmdDebug("type");
                byte typeCode = 0;
                // The TEST module answers "?02" to the type-code command, and the Protocol method
                // turns that into InvalidCommand. doDCONCmd below returns NoError for the same
                // kind of reply, so only the protocol layer reads "?" as an error.
                Assert.Equal(IOAPI.InvalidCommand, Protocol.GetChTypeCode(io, ref debug, 0, ref typeCode));
                Assert.Equal("?02", debug.rec);
                // A refused configuration command answers from the old address, not the new one.
                Assert.Equal(IOAPI.NoError, IOAPI.doDCONCmd(io, new CmdDebug("config"), ref status, "%0205", ref response, ref recTime));
                Assert.Equal("?02", response);

                io.usePort = 7;
                // The call returns PortNotOpen and raises exactly one message, which
                // DocumentTests.Raised collects.
                Assert.Equal(new[] { "Can not open COM7" }, DocumentTests.Raised(() =>
                    Assert.Equal(IOAPI.PortNotOpen, IOAPI.doDCONCmd(io, new CmdDebug("name"), ref status, "$02M", ref response, ref recTime))));
            }
        }

        [Fact]
        public void FoundModulesAreSavedAndLoadedBack()
        {
            string ioIni = DocumentTests.At("system/io.ini");
            // InterfaceContainer is shared static state, so it is cleared here and again in
            // finally.
            IOAPI.InterfaceContainer.Clear();
            // Port 1 at 9600 baud, 8 data bits, parity 2 and stop bits 2. These load back as
            // Parity.Even and StopBits.Two, the System.IO.Ports values of those numbers.
            IOAPI.uart_Create(1, 9600, 8, 2, 2);
            IOAPI.InterfaceContainer[0].useChecksum = 1;
            CIO io = new CIO { netAddress = 3, useTimeout = 250 };
            io.module.ID = "87211";
            io.module.doCh = 2;
            io.module.ioDescr = "GPS module";
            io.module.serviceCnt = 1;
            io.module.cmdList.Add(new ServiceCmd { readCmd = "$03M", readTypeCode = 26, writeCmd = "@03", updateInterval = 500 });
            IOAPI.InterfaceContainer[0].Add(io);
            try
            {
                Assert.True(Document.SaveSearchIOInfo());
                IOAPI.InterfaceContainer.Clear();
                // Loaded into an empty container, the port settings and checksum flag must come
                // back. So must the module's ID, address, timeout and output count, and its one
                // service command.
                Assert.True(Document.LoadSearchIOInfo());

                ClientInterface ci = IOAPI.InterfaceContainer.Single();
                Assert.Equal(new object[] { 9600, Parity.Even, StopBits.Two, (short)1 }, new object[] { ci._IOPort.BaudRate, ci._IOPort.Parity, ci._IOPort.StopBits, ci.useChecksum });
                CIO found = ci.Single();
                Assert.Equal(new object[] { "87211", 3, 6, 250, 2, -1, 1 },
                    new object[] { found.module.ID, (int)found.netAddress, (int)found.useBaudrate, (int)found.useTimeout, (int)found.module.doCh, (int)found.slotLocate, (int)found.useChecksum });
                ServiceCmd s = found.module.cmdList.Single();
                Assert.Equal(new object[] { "$03M", (short)26, 500u }, new object[] { s.readCmd, s.readTypeCode, s.updateInterval });
                // Saved again, the device keeps one "I-".
                Assert.True(Document.SaveSearchIOInfo());
                // The saved device name puts "I-" before the ID, and a module loaded back is not
                // saved with a second one.
                Assert.Contains("DeviceName=I-87211", File.ReadAllLines(ioIni));

                // Nothing is loaded over interfaces already there, nor from a file without any.
                Assert.True(Document.LoadSearchIOInfo());
                Assert.Single(IOAPI.InterfaceContainer);
                IOAPI.InterfaceContainer.Clear();
                File.Delete(ioIni);
                Assert.False(Document.LoadSearchIOInfo());

                // A network interface keeps its place and its address before a serial one.
                IOAPI.InterfaceContainer.Add(new ClientInterface(0) { interfaceType = 1, IP = "10.0.0.5" });
                IOAPI.uart_Create(1, 9600, 8, 0, 1);
                IOAPI.InterfaceContainer[1].Add(io);
                Assert.True(Document.SaveSearchIOInfo());
                IOAPI.InterfaceContainer.Clear();
                Assert.True(Document.LoadSearchIOInfo());
                // Each entry is IP and module count: the network interface first with its address
                // and no modules, then the serial one with an empty IP and one module.
                Assert.Equal(new[] { "10.0.0.5:0", ":1" }, IOAPI.InterfaceContainer.Select(c => c.IP + ":" + c.Count));
            }
            finally
            {
                IOAPI.InterfaceContainer.Clear();
                File.Delete(ioIni);
            }
        }
    }
}
