// Stands in for the safety laser scanner that RALTAVEL configures over TCP; see StandInScanner.cs.
// Usage: ScannerStandIn.exe [--port N] [--config project-file] [--adc v0,v1,...,v9] [--model MN]
using System;
using System.IO;
using System.Threading;

namespace ScannerStandIn
{
    /// <summary>
    /// Parses flag-value pairs (port 2112 by default; an unknown flag returns 2), starts a
    /// StandInScanner with the ADC values and project-file bytes, and stops it once Ctrl+C sets an
    /// event.
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            int port = 2112;
            string configFile = null;
            int[] adcValues = null;
            string model = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--port":
                        port = int.Parse(args[i + 1]);
                        break;
                    case "--config":
                        configFile = args[i + 1];
                        break;
                    case "--adc":
                        adcValues = Array.ConvertAll(args[i + 1].Split(','), int.Parse);
                        break;
                    case "--model":
                        model = args[i + 1];
                        break;
                    default:
                        Console.Error.WriteLine("usage: ScannerStandIn [--port N] [--config project-file] [--adc v0,...,v9] [--model MN]");
                        return 2;
                }
            }
            StandInScanner scanner = new StandInScanner(adcValues, configFile == null ? null : File.ReadAllBytes(configFile));
            if (model != null)
            {
                scanner.ModelNumber = model;
            }
            scanner.Start(port);
            Console.WriteLine("Scanner stand-in listening on 127.0.0.1:" + scanner.Port + " (Ctrl+C stops it)");
            ManualResetEvent stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            stop.WaitOne();
            scanner.Stop();
            return 0;
        }
    }
}
