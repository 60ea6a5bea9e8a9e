// Stand-in for the serial driver's receive notification: Mono's SerialPort never raises
// DataReceived on Linux. This launcher starts a thread that watches MAIN_Form.serialPort1 and
// raises DataReceived through Mono's internal SerialPort.OnDataReceived whenever more bytes are
// waiting than at its last raise, then runs the program's own Main. The program's handler reads
// or discards every byte it finds, so once a raise returns, its count is taken as 0: a reply
// that came in while the handler ran is raised again.
// Mono's ReceivedBytesThreshold setter throws NotImplementedException, so Start also patches it
// (Lib.Harmony) to keep the value without Mono's body; as the driver would, the watcher raises
// only once at least that many bytes wait (1, the default, until the program sets it).
using System;
using System.IO.Ports;
using System.Reflection;
using System.Threading;
using HarmonyLib;
using SolbeVik;

namespace Launcher
{
    public static class PortWatcher
    {
        static volatile int threshold = 1;

        static bool KeepThreshold(int value)
        {
            threshold = value;
            return false;
        }

        public static void Start(SerialPort port)
        {
            new Harmony("Launcher.PortWatcher").Patch(AccessTools.PropertySetter(typeof(SerialPort), "ReceivedBytesThreshold"),
                new HarmonyMethod(typeof(PortWatcher), "KeepThreshold"));
            MethodInfo raise = typeof(SerialPort).GetMethod("OnDataReceived", BindingFlags.NonPublic | BindingFlags.Instance,
                null, new[] { typeof(SerialDataReceivedEventArgs) }, null);
            object args = typeof(SerialDataReceivedEventArgs).GetConstructor(BindingFlags.NonPublic | BindingFlags.Instance,
                null, new[] { typeof(SerialData) }, null).Invoke(new object[] { SerialData.Chars });
            new Thread(() =>
            {
                int last = 0;
                while (true)
                {
                    Thread.Sleep(10);
                    int waiting = 0;
                    try { if (port.IsOpen) waiting = port.BytesToRead; } catch (Exception) { }
                    if (waiting > last && waiting >= threshold)
                    {
                        try { raise.Invoke(port, new[] { args }); } catch (Exception) { }
                        waiting = 0;
                    }
                    last = waiting;
                }
            }) { IsBackground = true }.Start();
        }

        [STAThread]
        static void Main()
        {
            Start(MAIN_Form.serialPort1);
            typeof(MAIN_Form).Assembly.EntryPoint.Invoke(null, null);
        }
    }
}
