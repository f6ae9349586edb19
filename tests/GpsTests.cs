/*
 * Drives the GPS window frmGPS and Protocol.Get_GPS_Data against a SimLink line on port 1. The
 * line's Modules hold the module objects, so a test can set or read their outputs directly. The
 * Reflect helpers reach the form's private handlers, controls and fields by name.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LANNOTRA;
using NLDP.PROTOCOL;
using Xunit;
using static LANNOTRA.Tests.Reflect;

namespace LANNOTRA.Tests
{
    public class GpsTests
    {
        [Fact]
        public void FormShowsFixAndDrivesOutputsPowerOnAndSafe()
        {
            using (SimLink link = new SimLink(1, null, "01=87211", "06=87211"))
            using (frmGPS form = new frmGPS(SimLink.Module(1, 1, "87211"), false))
            using (new frmGPS(SimLink.Module(1, 6, "87211"), false))    // a second module's window leaves this one on its module
            {
                // The module object held under 1 on the line; its DO and PowerOn fields are what
                // the form's writes change.
                Simulator.Gps gps = (Simulator.Gps)link.Line.Modules[1];
                Assert.Equal((short)0, Call(form, "ReadGPS"));
                Assert.Matches(@"^20\d\d/\d\d/\d\d \d\d:\d\d:\d\d$", Get<TextBox>(form, "txtUTC").Text);
                Assert.Matches(@"^25°0\d\.\d{4}' N$", Get<TextBox>(form, "txtLatitude").Text);
                Assert.Matches(@"^121°3\d\.\d{4}' E$", Get<TextBox>(form, "txtLongitude").Text);
                Assert.Equal("1", Get<TextBox>(form, "txtPosition").Text);
                Assert.Equal(Get<TextBox>(form, "txtSettlite").Text, Get<ProgressBar>(form, "prgSettlite").Value.ToString());

                CheckBox do1 = Get<CheckBox>(form, "ckDO1");
                do1.Checked = true;
                // Checking only ckDO1 sets bit 1, so the output value written to the module is 2.
                Call(form, "DOButtonHandler", do1, EventArgs.Empty);
                Assert.Equal(2, gps.DO);
                // The power-on value takes the outputs now set, which is 2.
                Call(form, "btnSetPowerOn_Click", null, EventArgs.Empty);
                Assert.Equal(2, gps.PowerOn);
                // Setting the module's outputs to 1 (bit 0 only) and reading them back must check
                // ckDO0 and clear ckDO1.
                gps.DO = 1;
                Call(form, "ReadDO");
                Assert.True(Get<CheckBox>(form, "ckDO0").Checked);
                Assert.False(do1.Checked);
                Call(form, "btnSetSafeValue_Click", null, EventArgs.Empty);
                uint po = 0, sa = 0;
                // po and sa only fill the method's parameters; the read configuration is checked
                // in the form's powerOnBit and safeBit arrays, one byte per output bit. Power-on 2
                // gives {0, 1}, and the safe value, set while the outputs were 1, gives {1, 0}.
                Call(form, "GetPowerOnSafeConfig", po, sa);
                Assert.Equal(new byte[] { 0, 1 }, Get<byte[]>(form, "powerOnBit"));
                Assert.Equal(new byte[] { 1, 0 }, Get<byte[]>(form, "safeBit"));
            }
        }

        [Fact]
        public void GpsDataErrors()
        {
            using (SimLink link = new SimLink(1, null, "01=87211"))
            {
                CIO io = SimLink.Module(1, 1, "87211");
                string utc = "", lat = "", ns = "", lng = "", ew = "", fix = "";
                short sats = 0;
                // Passed by ref so the protocol call can record the exchange in it.
                CmdDebug debug = new CmdDebug("ReadGPS");
                // A module that does not know the command, a wrong reply, and no module.
                link.Line.Add(2, "87017");
                io.netAddress = 2;
                Assert.Equal(IOAPI.InvalidCommand, Protocol.Get_GPS_Data(io, ref debug, ref utc, ref lat, ref ns, ref lng, ref ew, ref fix, ref sats));
                io.netAddress = 3;
                Assert.Equal(IOAPI.Timeout, Protocol.Get_GPS_Data(io, ref debug, ref utc, ref lat, ref ns, ref lng, ref ew, ref fix, ref sats));
                // A failed read leaves the out values as they were passed in.
                Assert.Equal("", utc);
            }
        }

        [Fact]
        public void SaveEventWritesTheLog()
        {
            using (SimLink link = new SimLink(1, null, "01=87211"))
            using (frmGPS form = new frmGPS(SimLink.Module(1, 1, "87211"), false))
            {
                // The Guid makes the marker unique, so a log left by an earlier run cannot pass
                // the check.
                string mark = "gps event " + Guid.NewGuid(), dir = Path.Combine(SimLink.AppPath, "log_report");
                Directory.CreateDirectory(dir);
                Get<ListBox>(form, "lstEvent").Items.Add(mark);
                Call(form, "btnSaveEvent_Click", null, EventArgs.Empty);
                // Any file matching 87211_Log_*.txt in log_report may hold the saved list entries.
                Assert.Contains(Directory.GetFiles(dir, "87211_Log_*.txt"), f => File.ReadAllText(f).Contains(mark));
            }
        }
    }
}
