// Stand-in for the controller's platform library (PlatForm.Platform). It is not the real
// library: the controller's I/O slots are read from slots.ini in the program's folder
// ([SLOTS] COUNT=8, S<n>=<module ID>), and the slot selected with ChangeToSlot is written
// there as SELECTED, where the module simulator (stubs/Simulator) reads it.
using System.IO;
using LANNOTRA;

namespace PlatForm
{
    public static class Platform
    {
        static string SlotsFile { get { return Path.Combine(GetAppPath(), "slots.ini"); } }

        public static string GetAppPath()
        {
            return Path.GetDirectoryName(typeof(Platform).Assembly.Location);
        }

        public static int GetSlotCount()
        {
            string count = string.Empty;
            new INI(SlotsFile, false).ReadINI("SLOTS", "COUNT", "8", ref count);
            return System.Convert.ToInt32(count);
        }

        /// <summary>
        /// The ID of the module in a slot, or an empty string for an empty slot.
        /// </summary>
        public static string SlotModule(int slot)
        {
            string id = string.Empty;
            new INI(SlotsFile, false).ReadINI("SLOTS", "S" + slot, string.Empty, ref id);
            return id;
        }

        public static int IsSlot(short slot)
        {
            return SlotModule(slot) != string.Empty ? 1 : 0;
        }

        public static void ChangeToSlot(byte slot)
        {
            new INI(SlotsFile, true).WriteINI("SLOTS", "SELECTED", slot.ToString());
        }
    }
}
