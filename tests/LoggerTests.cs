/*
 * Tests the logger window frm_Logger, which sends one command per loop and writes each exchange as
 * a CSV row under Document.logPath. Open connects through Program.Connect so the module at address
 * 1 is on an interface the window lists. Run fills the command, loop count and a zero interval,
 * clicks Start, then calls timer1_Tick once per wanted send. Counters are read from the window's
 * text boxes, rows from the file named in txtFileName.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using LANNOTRA;
using Xunit;
using static LANNOTRA.Tests.Reflect;

namespace LANNOTRA.Tests
{
    public class LoggerTests
    {
        /// <summary>
        /// Hides the imported Call for handlers: it passes the form itself as sender with empty
        /// event args.
        /// </summary>
        static void Call(object o, string name)
        {
            Reflect.Call(o, name, o, EventArgs.Empty);
        }

        /// <summary>
        /// Starts the loop with the form's own Start button and drives its timer tick.
        /// </summary>
        static void Run(frm_Logger f, string cmd, int loops, int ticks)
        {
            Get<TextBox>(f, "txtCmd").Text = cmd;
            Get<NumericUpDown>(f, "numLoop").Value = loops;
            // The timer is not relied on, because the ticks are driven by hand.
            Get<NumericUpDown>(f, "numInterval").Value = 0;
            Call(f, "btnStart_Click");
            for (int i = 0; i < ticks; i++) Call(f, "timer1_Tick");
        }

        static string[] Saved(frm_Logger f)
        {
            return File.ReadAllLines(Document.logPath + Get<TextBox>(f, "txtFileName").Text);
        }

        /// <summary>
        /// The start reaches the module at address 1 and adds it to its interface, where the
        /// Logger finds it.
        /// </summary>
        static frm_Logger Open()
        {
            bool offline = false;
            Assert.NotNull(Program.Connect(new string[] { "1" }, ref offline));
            frm_Logger f = new frm_Logger();
            f.Show();
            return f;
        }

        [Fact]
        public void LoopSavesEachReplyInTheLogFile()
        {
            using (SimLink link = new SimLink(1, null, "01=87211"))
            using (frm_Logger f = Open())
            {
                Assert.Contains("[01] 87211", Get<ComboBox>(f, "cmbModule").Text);
                Get<NumericUpDown>(f, "numSaveInterval").Value = 2;
                Run(f, "$01M", 3, 2);
                // Two commands sent: the first save interval has reached the file.
                Assert.Equal(3, Saved(f).Length);
                // The third tick ends the three loops: the last row is saved, Start is enabled
                // again and the timer is stopped.
                Call(f, "timer1_Tick");

                string[] lines = Saved(f);
                Assert.StartsWith("Logger_", Get<TextBox>(f, "txtFileName").Text);
                // The header comes first, then one row per send: number, time, command, reply and
                // the quoted result.
                Assert.Equal("No,Time,Command,Reply,Result", lines[0]);
                Assert.Equal(4, lines.Length);
                for (int i = 1; i <= 3; i++)
                    Assert.Matches("^" + i + ",.*,\\$01M,!0187211,\"OK\"$", lines[i]);
                Assert.Equal("3 / 3", Get<TextBox>(f, "txtSent").Text);
                Assert.Equal("0", Get<TextBox>(f, "txtError").Text);
                Assert.True(Get<Button>(f, "btnStart").Enabled);
                Assert.False(Get<System.Windows.Forms.Timer>(f, "timer1").Enabled);
            }
        }

        [Fact]
        public void MismatchAndNoReplyAreCountedAndErrorsOnlySaved()
        {
            using (SimLink link = new SimLink(1, null, "01=87211"))
            using (frm_Logger f = Open())
            {
                Get<CheckBox>(f, "ckDefaultName").Checked = false;
                Get<TextBox>(f, "txtFileName").Text = "logger_test.csv";
                // A fixed name, deleted first so that rows left by an earlier run do not add to
                // the count.
                File.Delete(Document.logPath + "logger_test.csv");
                // Save mode 1 writes only the failing exchanges.
                Get<ComboBox>(f, "cmbSaveMode").SelectedIndex = 1;
                Get<CheckBox>(f, "ckCompare").Checked = true;
                Get<TextBox>(f, "txtCompare").Text = "!0187211";

                // The replies match: nothing to save; the Stop button ends the loop.
                Run(f, "$01M", 5, 2);
                Call(f, "btnStop_Click");
                Assert.Equal("2 / 5", Get<TextBox>(f, "txtSent").Text);
                Assert.Equal("0", Get<TextBox>(f, "txtError").Text);
                Get<TextBox>(f, "txtCompare").Text = "!0187000";
                Run(f, "$01M", 2, 2);
                // Each Start resets the counters: two mismatched replies make two errors, and the
                // next run's timeout leaves the error count at 0.
                Assert.Equal("2", Get<TextBox>(f, "txtError").Text);
                Assert.Equal("Invalid reply", Get<TextBox>(f, "txtLastError").Text);

                // No module at address 5: a timeout, not an error.
                Run(f, "$05M", 1, 1);
                // A timeout is counted apart from errors but is still saved, as a row with an
                // empty reply.
                Assert.Equal("1", Get<TextBox>(f, "txtTimeout").Text);
                Assert.Equal("0", Get<TextBox>(f, "txtError").Text);

                // The module refuses the command: an error, whatever the compared reply.
                Run(f, "$01Z", 1, 1);
                Assert.Equal("1", Get<TextBox>(f, "txtError").Text);
                Assert.Equal("Invalid command", Get<TextBox>(f, "txtLastError").Text);

                string[] lines = Saved(f);
                // Only the four failures are saved after the header, and each run numbers its rows
                // from 1.
                Assert.Equal(5, lines.Length);
                Assert.Matches("^1,.*,\\$01M,!0187211,\"Invalid reply\"$", lines[1]);
                Assert.Matches("^2,.*,\\$01M,!0187211,\"Invalid reply\"$", lines[2]);
                Assert.Matches("^1,[^,]*,\\$05M,,\"Timeout, no reply\"$", lines[3]);
                Assert.Matches("^1,.*,\\$01Z,\\?01,\"Invalid command\"$", lines[4]);
            }
        }
    }
}
