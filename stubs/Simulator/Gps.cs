// Stand-in for the GPS module with two digital outputs (ID 87211) on the serial line, not a real
// module: a GPS fix that moves with the clock, two DO with power-on and safe values, the host
// watchdog, the response delay and the protocol setting.
using System;
using System.Globalization;

namespace Simulator
{
    /// <summary>
    /// The GPS module: $AAG (fix), @AA (DO), ~AA4V/~AA5V (power-on and safe values), $AAPN
    /// (protocol); the host watchdog puts the safe value on the outputs.
    /// </summary>
    public class Gps : SimModule
    {
        public int DO;
        public int PowerOn;
        public int Safe;
        readonly DateTime start = DateTime.UtcNow;

        public static bool Serves(string id)
        {
            return id == "87211";
        }

        /// <summary>
        /// The outputs take their safe value.
        /// </summary>
        protected override void OnHostTimeout()
        {
            DO = Safe;
        }

        public override string Answer(string cmd)
        {
            string body = cmd.Substring(3);
            switch (cmd[0])
            {
                case '$':
                    if (body == "G") return "!" + AA + Fix(DateTime.UtcNow);
                    if (body.Length == 2 && body[0] == 'P' && (body[1] == '0' || body[1] == '1'))
                    {
                        Protocol = body[1] - '0';
                        return "!" + AA;
                    }
                    break;
                case '@':
                    if (body == "") return ">" + DO.ToString("X2") + "00";
                    int value;
                    if (body.Length <= 4 && int.TryParse(body, NumberStyles.HexNumber, null, out value))
                    {
                        // Outputs keep their safe value until the timeout status is cleared.
                        if (WdtTimedOut) return "!";
                        DO = value & 0x03;
                        return ">";
                    }
                    break;
                case '~':
                    if (body == "4P") return "!" + AA + PowerOn.ToString("X2");
                    if (body == "4S") return "!" + AA + Safe.ToString("X2");
                    // ~AA5P / ~AA5S take the present outputs as the power-on or safe value.
                    if (body == "5P") { PowerOn = DO; return "!" + AA; }
                    if (body == "5S") { Safe = DO; return "!" + AA; }
                    break;
            }
            return base.Answer(cmd);
        }

        /// <summary>
        /// The fix at a time, in the order of the GPS's GGA sentence with the date first:
        /// ddmmyy,hhmmss.ss,ddmm.mmmm,N,dddmm.mmmm,E,fix,satellites. The position moves a little
        /// every second and the satellite count cycles through 4..11.
        /// </summary>
        public string Fix(DateTime utc)
        {
            double s = (utc - start).TotalSeconds;
            double lat = 25.0 + 2.0 / 60 + 0.0001 * s, lng = 121.0 + 33.0 / 60 + 0.0002 * s;
            return string.Format(CultureInfo.InvariantCulture, "{0:ddMMyy},{0:HHmmss.ff},{1:00}{2:00.0000},N,{3:000}{4:00.0000},E,1,{5:00}",
                utc, (int)lat, (lat - (int)lat) * 60, (int)lng, (lng - (int)lng) * 60, 4 + (int)s / 10 % 8);
        }
    }
}
