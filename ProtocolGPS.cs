using System;
using NLDP.PROTOCOL;

namespace LANNOTRA
{
    /// <summary>
    /// Commands of the GPS module (DCON).
    /// </summary>
    public static partial class Protocol
    {
        /// <summary>
        /// Reads the GPS fix ($AAG, reply !AA followed by ddmmyy,hhmmss.ss,ddmm.mmmm,N,dddmm.mmmm,E,
        /// fix,satellites: the date, then the fields of the GGA sentence). Gives the UTC date and
        /// time as "yyyy/MM/dd HH:mm:ss", latitude and longitude as degrees and minutes with
        /// their hemisphere, the hemispheres alone, and the position fix indicator (0 no fix,
        /// 1 GPS fix, 2 differential GPS fix).
        /// </summary>
        public static short Get_GPS_Data(CIO io, ref CmdDebug debug, ref string utcTime, ref string latitude, ref string northSouth, ref string longitude, ref string eastWest, ref string positionFix, ref short satellitesUsed)
        {
            string data = string.Empty;
            short status = Exec(io, ref debug, "$" + Addr(io) + "G", ref data);
            if (status != IOAPI.NoError) return status;
            string[] f = data.Split(',');
            short satellites;
            if (f.Length < 8 || f[0].Length != 6 || f[1].Length < 6 || f[2].Length < 4 || f[4].Length < 5
                || !Int16.TryParse(f[7], out satellites))
                return IOAPI.InvalidReply;
            utcTime = "20" + f[0].Substring(4, 2) + "/" + f[0].Substring(2, 2) + "/" + f[0].Substring(0, 2) + " "
                + f[1].Substring(0, 2) + ":" + f[1].Substring(2, 2) + ":" + f[1].Substring(4, 2);
            latitude = f[2].Substring(0, 2) + "\u00b0" + f[2].Substring(2) + "' " + f[3];
            northSouth = f[3];
            longitude = f[4].Substring(0, 3) + "\u00b0" + f[4].Substring(3) + "' " + f[5];
            eastWest = f[5];
            positionFix = f[6];
            satellitesUsed = satellites;
            return status;
        }
    }
}
