using System;
using NLDP.COMMON.Structure;

namespace LANNOTRA
{
    /// <summary>
    /// The program's event hub. The events are static: a window subscribes when it opens and
    /// must unsubscribe when it closes. A message raised with nobody listening goes to the
    /// console, so it is never lost; only the grade-0 trace of each command is then dropped.
    /// </summary>
    public static class EventCenter
    {
        public delegate void ConfigEventHandler(int grade, string title, string message);
        public delegate void ExceptionHandler(string message, string title);
        public delegate void UpdatedIOHandler(CIO io);
        public delegate void AutoConfigHandler(short slot, AutoConfigStruct config);
        public delegate void ActivatedHandler(string id);

        // Grades of doConfigEvent, as the windows handle them.
        public enum gradeTag { pg = 0, error = 1, remind = 2, checkCOM = 3, ok = 4, initCheck = 5 }

        public static event ConfigEventHandler doConfigEvent;
        public static event ExceptionHandler ExceptionEvent;
        public static event UpdatedIOHandler doUpdateIOEvent;
        public static event AutoConfigHandler doAutoConfigEvent;
        public static event ActivatedHandler doActivatedEvent;

        public static void Raise(string message, string title)
        {
            ExceptionHandler handler = ExceptionEvent;
            if (handler != null) handler(message, title);
            else Console.Error.WriteLine(title + ": " + message);
        }

        public static void ConfigEvent(int grade, string title, string message)
        {
            ConfigEventHandler handler = doConfigEvent;
            if (handler != null) handler(grade, title, message);
            else if (grade != (int)gradeTag.pg) Console.WriteLine(title + "==>" + message);
        }

        public static void UpdateAddress(int address)
        {
            ConfigEvent((int)gradeTag.pg, "Address", "Module address is " + address);
        }

        public static void OnUpdateIOEvent(CIO io)
        {
            UpdatedIOHandler handler = doUpdateIOEvent;
            if (handler != null) handler(io);
        }

        public static void OnAutoConfig(short slot, AutoConfigStruct config)
        {
            AutoConfigHandler handler = doAutoConfigEvent;
            if (handler != null) handler(slot, config);
        }

        public static void ActivatedEvent(string id)
        {
            ActivatedHandler handler = doActivatedEvent;
            if (handler != null) handler(id);
        }
    }
}
