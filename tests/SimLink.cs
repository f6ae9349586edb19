using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using LANNOTRA;
using PlatForm;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LANNOTRA.Tests
{
    /// <summary>
    /// A serial line to simulated modules for one test: socat joins the program's COM&lt;port&gt;
    /// (in the program's folder) to a pty end that the simulator answers on.
    /// </summary>
    public sealed class SimLink : IDisposable
    {
        public static readonly string AppPath = Platform.GetAppPath();
        public readonly Simulator.Line Line;
        readonly Process socat;

        /// <param name="modules">"AA=ID" for each module on the line</param>
        public SimLink(short port, string slotsFile, params string[] modules)
        {
            Directory.SetCurrentDirectory(AppPath);
            CloseAll();
            string com = Path.Combine(AppPath, "COM" + port), sim = com + ".sim";
            File.Delete(com);
            File.Delete(sim);
            socat = Process.Start(new ProcessStartInfo("socat", "pty,raw,echo=0,link=" + com + " pty,raw,echo=0,link=" + sim) { UseShellExecute = false });
            for (int i = 0; i < 100 && !(File.Exists(com) && File.Exists(sim)); i++) Thread.Sleep(50);
            Line = new Simulator.Line(sim, slotsFile);
            foreach (string m in modules)
            {
                string[] kv = m.Split('=');
                Line.Add(Convert.ToInt32(kv[0], 16), kv[1]);
            }
            Line.Start();
        }

        /// <summary>
        /// A CIO for the module at the address on the port, as the start fills it.
        /// </summary>
        public static CIO Module(short port, short address, string id)
        {
            CIO io = new CIO();
            io.usePort = port;
            io.netAddress = address;
            io.module.ID = id;
            Document.LoadModuleINI(id, ref io);
            return io;
        }

        static void CloseAll()
        {
            foreach (ClientInterface ci in IOAPI.InterfaceContainer)
                if (ci._IOPort.IsOpen) ci._IOPort.Close();
            IOAPI.InterfaceContainer.Clear();
        }

        public void Dispose()
        {
            CloseAll();
            Line.Stop();
            try { socat.Kill(); socat.WaitForExit(2000); } catch (Exception) { }
        }
    }

    /// <summary>
    /// Reaches a window's private fields and handlers, as its own events do.
    /// </summary>
    public static class Reflect
    {
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        public static T Get<T>(object o, string name) { return (T)o.GetType().GetField(name, Any).GetValue(o); }

        public static void Set(object o, string name, object value) { o.GetType().GetField(name, Any).SetValue(o, value); }

        public static object Call(object o, string name, params object[] args) { return o.GetType().GetMethod(name, Any).Invoke(o, args); }
    }
}
