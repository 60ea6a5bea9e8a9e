// Stand-in for the serial driver's receive notification: Mono's SerialPort never raises
// DataReceived on Linux. This launcher starts a thread that watches MAIN_Form.serialPort1 and
// raises DataReceived through Mono's internal SerialPort.OnDataReceived whenever more bytes are
// waiting than at its last raise, then runs the program's own Main. The program's handler reads
// or discards every byte it finds, so once a raise returns, its count is taken as 0: a reply
// that came in while the handler ran is raised again.
using System;
using System.IO.Ports;
using System.Reflection;
using System.Threading;
using SolbeVik;

namespace Launcher
{
    public static class PortWatcher
    {
        public static void Start(SerialPort port)
        {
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
                    if (waiting > last)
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
