// Stands in for the safety laser scanner that RALTAVEL configures over TCP (the device behind
// frmMainPE's Device menu). It speaks the frame of RALTAVEL/src/TcpFrameCodec.cs and answers
// from its own state: device information, device parameters, the front window's 10 ADC values
// and their baseline, and a configuration (a project file's bytes) sent in numbered chunks.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using RALTAVEL;

namespace ScannerStandIn
{
    public class StandInScanner
    {
        /// <summary>
        /// A segment is contaminated when its ADC value differs from the baseline by more than this.
        /// </summary>
        public const int SmudgeThreshold = 100;
        /// <summary>
        /// The baseline before any calibration.
        /// </summary>
        public const int FactoryBaseline = 1000;

        private readonly object stateLock = new object();
        private TcpListener listener;
        private Thread acceptThread;
        private readonly List<Socket> clients = new List<Socket>();
        private volatile bool stopping;

        public string ModelNumber = "RALTAVEL-0427BP";
        public string SerialNumber = "SI000001";
        private int motorSpeed = 10;            // Hz
        private int angleResolution = 36;       // thousandths of a degree
        private readonly int[] adc = new int[TcpFrameCodec.SmudgeSegments];
        private readonly int[] baseline = new int[TcpFrameCodec.SmudgeSegments];
        private readonly byte[] configuration;

        /// <param name="adcValues">the window's 10 ADC values (null: all at the factory baseline)</param>
        /// <param name="config">the configuration's bytes (null: the device holds none)</param>
        public StandInScanner(int[] adcValues, byte[] config)
        {
            for (int i = 0; i < adc.Length; i++)
            {
                baseline[i] = FactoryBaseline;
                adc[i] = adcValues != null && i < adcValues.Length ? adcValues[i] : FactoryBaseline;
            }
            configuration = config;
        }

        public int Port { get; private set; }

        /// <summary>
        /// Listens on 127.0.0.1 at the port (0: any free port; see Port).
        /// </summary>
        public void Start(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            acceptThread = new Thread(AcceptLoop);
            acceptThread.IsBackground = true;
            acceptThread.Start();
        }

        /// <summary>
        /// Stops listening and drops every connection, as a scanner switched off.
        /// </summary>
        public void Stop()
        {
            stopping = true;
            listener.Stop();
            lock (stateLock)
            {
                foreach (Socket s in clients)
                {
                    try { s.Shutdown(SocketShutdown.Both); } catch { }
                    s.Close();
                }
                clients.Clear();
            }
            acceptThread.Join(1000);
        }

        private void AcceptLoop()
        {
            try
            {
                while (!stopping)
                {
                    Socket s = listener.AcceptSocket();
                    lock (stateLock)
                    {
                        clients.Add(s);
                    }
                    Thread t = new Thread(ClientLoop);
                    t.IsBackground = true;
                    t.Start(s);
                }
            }
            catch (SocketException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }

        private void ClientLoop(object o)
        {
            Socket s = (Socket)o;
            TcpFrameStruct frame = new TcpFrameStruct();
            frame.Initialize();
            byte[] buffer = new byte[4096];
            try
            {
                int n;
                while ((n = s.Receive(buffer)) > 0)
                {
                    for (int i = 0; i < n; i++)
                    {
                        if (TcpFrameCodec.Feed(frame, buffer[i]) == TcpFrameCodec.FeedResult.Complete)
                        {
                            s.Send(Answer(frame.cmdType, frame.info));
                        }
                    }
                }
            }
            catch (SocketException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            lock (stateLock)
            {
                clients.Remove(s);
            }
            s.Close();
        }

        /// <summary>
        /// The answer frame to one request.
        /// </summary>
        public byte[] Answer(byte cmd, byte[] info)
        {
            lock (stateLock)
            {
                byte[] answer = null;
                switch (cmd)
                {
                    case TcpFrameCodec.CmdIdentify:
                        answer = DeviceInformation();
                        break;
                    case TcpFrameCodec.CmdReadDevicePars:
                        answer = new byte[3];
                        answer[0] = (byte)motorSpeed;
                        TcpFrameCodec.PutU16(answer, 1, angleResolution);
                        break;
                    case TcpFrameCodec.CmdWriteDevicePars:
                        if (info.Length >= 3)
                        {
                            motorSpeed = info[0];
                            angleResolution = TcpFrameCodec.GetU16(info, 1);
                            answer = new byte[] { 0 };
                        }
                        break;
                    case TcpFrameCodec.CmdReadSmudge:
                        answer = WindowState(0);
                        break;
                    case TcpFrameCodec.CmdCalibrateSmudge:
                        Array.Copy(adc, baseline, adc.Length);
                        answer = WindowState(1);
                        break;
                    case TcpFrameCodec.CmdReadConfig:
                        answer = ConfigChunk(info);
                        break;
                }
                return answer == null
                    ? TcpFrameCodec.Build(cmd, TcpFrameCodec.SubError, null)
                    : TcpFrameCodec.Build(cmd, TcpFrameCodec.SubOk, answer);
            }
        }

        /// <summary>
        /// MN[40] SN[32] MAC[6] IP[4] mask[4] gateway[4] port(2) FW[4] HW[4]
        /// </summary>
        private byte[] DeviceInformation()
        {
            byte[] r = new byte[TcpFrameCodec.DeviceInfoLength];
            Encoding.ASCII.GetBytes(ModelNumber).CopyTo(r, 0);
            Encoding.ASCII.GetBytes(SerialNumber).CopyTo(r, 40);
            new byte[] { 0x02, 0x00, 0x00, 0x00, 0x00, 0x01 }.CopyTo(r, 72);
            new byte[] { 127, 0, 0, 1 }.CopyTo(r, 78);
            new byte[] { 255, 0, 0, 0 }.CopyTo(r, 82);
            new byte[] { 127, 0, 0, 1 }.CopyTo(r, 86);
            TcpFrameCodec.PutU16(r, 90, Port);
            new byte[] { 1, 0, 0, 0 }.CopyTo(r, 92);
            new byte[] { 1, 0, 0, 0 }.CopyTo(r, 96);
            return r;
        }

        /// <summary>
        /// [status] + 10 results (0 clean) + 10 × u16 ADC values + 10 × u16 baselines
        /// </summary>
        private byte[] WindowState(int statusBytes)
        {
            int n = adc.Length;
            byte[] r = new byte[statusBytes + 5 * n];
            for (int i = 0; i < n; i++)
            {
                r[statusBytes + i] = (byte)(Math.Abs(adc[i] - baseline[i]) > SmudgeThreshold ? 1 : 0);
                TcpFrameCodec.PutU16(r, statusBytes + n + 2 * i, adc[i]);
                TcpFrameCodec.PutU16(r, statusBytes + 3 * n + 2 * i, baseline[i]);
            }
            return r;
        }

        /// <summary>
        /// request: chunk number (u16); answer: chunk number, chunk count (u16 each), the chunk's bytes
        /// </summary>
        private byte[] ConfigChunk(byte[] info)
        {
            if (configuration == null || info.Length < 2)
            {
                return null;
            }
            int size = TcpFrameCodec.ConfigChunkSize;
            int count = Math.Max(1, (configuration.Length + size - 1) / size);
            int index = TcpFrameCodec.GetU16(info, 0);
            if (index >= count)
            {
                return null;
            }
            int length = Math.Min(size, configuration.Length - index * size);
            byte[] r = new byte[4 + length];
            TcpFrameCodec.PutU16(r, 0, index);
            TcpFrameCodec.PutU16(r, 2, count);
            Array.Copy(configuration, index * size, r, 4, length);
            return r;
        }
    }
}
