/*
 * Runs the main window's TCP link to the device and the requests sent over it. Connect opens a
 * socket with a timeout, starts a background receive thread and sends an identify request, pumping
 * UI messages until bDone is set. Requests wait in a queue guarded by linkLock, and only one is
 * sent at a time. The receive thread assembles frames, matches each one to the request in flight,
 * writes the answer into shared fields (deviceInfo, ps.devicePars, the smudge arrays, the
 * configuration stream) and sends the next request. Device errors, timeouts and link loss end
 * requests through EndRequest, which sets the flags that dialogs poll.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace RALTAVEL
{
    /// <summary>
    /// 主窗口的设备连接：TCP 链路、请求队列、接收线程和设备菜单
    /// </summary>
    public partial class frmMainPE
    {
        #region 供对话框轮询的状态
        /// <summary>
        /// &lt;2 未连接；2 已连接空闲（请求之后表示成功）；17 读设备参数；18 写设备参数；20 读窗口脏污；21 校准
        /// </summary>
        public volatile int communictionMode = 0;
        /// <summary>
        /// Completion flag for identify, device-parameter, write and configuration requests.
        /// Connect and ReadDeviceConfigurationWithProgress clear it before they send; the other
        /// request methods leave clearing to their callers.
        /// </summary>
        public volatile bool bDone;
        /// <summary>
        /// Set when a request ends because the link was lost or was never connected, for
        /// configuration reads and the default request kinds.
        /// </summary>
        public volatile bool bUsbOut;
        /// <summary>
        /// Set when a configuration read or default-kind request passes its deadline without an
        /// answer.
        /// </summary>
        public volatile bool bOverTime;
        /// <summary>
        /// While true, ConfigChunk ignores further chunk answers, and the compare command shows no
        /// error for a null result.
        /// </summary>
        public volatile bool bCancel;
        /// <summary>
        /// Set after a smudge read or calibration, on success or failure, but only once no other
        /// smudge request is queued or in flight.
        /// </summary>
        public volatile bool bReadAdcDone;
        public bool bShow;

        /// <summary>
        /// 窗口脏污：基准值、ADC值、结果（0=干净），只按元素写入，不重新分配
        /// </summary>
        public int[] iADCBase = new int[TcpFrameCodec.SmudgeSegments];
        public int[] iADC = new int[TcpFrameCodec.SmudgeSegments];
        public int[] iADCResult = new int[TcpFrameCodec.SmudgeSegments];

        /// <summary>
        /// 连接时从设备读取的设备信息
        /// </summary>
        public DeviceInfo deviceInfo = new DeviceInfo();
        #endregion

        #region 链路
        /// <summary>
        /// 设备地址、端口和每个请求的超时(ms)，取自 App.config 的 appSettings
        /// </summary>
        internal string deviceHost = ConfigurationManager.AppSettings["DeviceHost"] ?? "127.0.0.1";
        /// <summary>
        /// Port and timeout fall back to 2112 and 2000 ms when the setting is missing or is not an
        /// integer.
        /// </summary>
        internal int devicePort = SettingInt("DevicePort", 2112);
        internal int deviceTimeout = SettingInt("DeviceTimeoutMs", 2000);

        /// <summary>
        /// 未连接时请求在此延时后结束，免得轮询的线程空转
        /// </summary>
        private const int NotConnectedDelay = 100;

        /// <summary>
        /// One command waiting to be sent or awaiting its answer. Deadline is set only when the
        /// command is sent. Job links configuration chunk requests to their read and is null for
        /// all other commands.
        /// </summary>
        private class DeviceRequest
        {
            public byte cmd;
            public byte[] info;
            public DateTime deadline;
            public ConfigJob job;
        }

        /// <summary>
        /// 一次读取设备内配置（分多帧）
        /// </summary>
        private class ConfigJob
        {
            /// <summary>
            /// Holds the chunk payloads in arrival order; nextChunk is the chunk number both
            /// requested and expected next.
            /// </summary>
            public MemoryStream data = new MemoryStream();
            public int nextChunk;
        }

        /// <summary>
        /// Guards socket, the linkState changes, requestQueue and requestInFlight; the receive
        /// thread and the UI thread both take it.
        /// </summary>
        private readonly object linkLock = new object();
        private Socket socket;
        private Thread threadReceive;
        /// <summary>
        /// 主窗口自己的链路状态（communictionMode 会被对话框改写）：0 未连接，2 已连接
        /// </summary>
        private volatile int linkState = 0;
        private readonly Queue<DeviceRequest> requestQueue = new Queue<DeviceRequest>();
        /// <summary>
        /// The one request sent and not yet answered; null when the link is idle.
        /// </summary>
        private DeviceRequest requestInFlight;
        /// <summary>
        /// The configuration read that answers still count for; answers and failures of any other
        /// job are ignored, so clearing this discards late chunks.
        /// </summary>
        private ConfigJob configJob;
        /// <summary>
        /// 读取设备内配置的进度 0..41（frmProgress 的刻度）及结果
        /// </summary>
        internal volatile int configProgress;
        /// <summary>
        /// Set after the last chunk is deserialized; stays null after a device error.
        /// </summary>
        internal ProjectSerialize psDevice;

        private System.Windows.Forms.Timer timerDeviceState;
        private string tsslDeviceIdle;

        /// <summary>
        /// Returns def when the key is absent or does not parse, e.g. "abc" gives def.
        /// </summary>
        private static int SettingInt(string key, int def)
        {
            int v;
            return int.TryParse(ConfigurationManager.AppSettings[key], out v) ? v : def;
        }

        internal bool IsConnected
        {
            get { return linkState == 2; }
        }
        #endregion

        /// <summary>
        /// Wires the device menu items and starts the status timer. Disconnecting on FormClosed
        /// ends every pending request before the window goes away.
        /// </summary>
        partial void InitDeviceLink()
        {
            tsslDeviceIdle = tsslDevice.Text;
            tsmiConnect.Click += tsmiConnect_Click;
            tsmiMotorSpeed.Click += (s, e) => new frmMotorSpeedAngleResolution(this).ShowDialog(this);
            tsmiWindowSmudge.Click += (s, e) => new frmWindowSmudge(this).ShowDialog(this);
            tsmiCompare.Click += tsmiCompare_Click;
            FormClosed += (s, e) => Disconnect();

            // 接收线程不碰控件，状态栏由此定时器刷新
            timerDeviceState = new System.Windows.Forms.Timer();
            // A 500 ms tick means the status bar lags a connection change by at most about half a
            // second.
            timerDeviceState.Interval = 500;
            timerDeviceState.Tick += (s, e) => ShowDeviceState();
            timerDeviceState.Start();
            Disposed += (s, e) => timerDeviceState.Dispose();
        }

        private void tsmiConnect_Click(object sender, EventArgs e)
        {
            // Connect blocks here while it pumps messages, so the click returns only after
            // identify succeeds or fails.
            if (!Connect())
            {
                MessageBox.Show(Properties.Resources.connectClosedChecking);
            }
        }

        private void tsmiCompare_Click(object sender, EventArgs e)
        {
            // A null result means timeout, lost link, device error or cancel; only the non-cancel
            // cases show the error message.
            ProjectSerialize psDev = ReadDeviceConfigurationWithProgress();
            if (psDev != null)
            {
                new FrmCfgDiffer(ps, psDev).ShowDialog(this);
            }
            else if (!bCancel)
            {
                MessageBox.Show(Properties.Resources.connectClosedChecking);
            }
        }

        /// <summary>
        /// 状态栏：已连接时显示设备型号、序列号和地址
        /// </summary>
        internal void ShowDeviceState()
        {
            // Falls back to the label text captured at startup when not connected or when no model
            // number was read.
            string text = tsslDeviceIdle;
            if (IsConnected && !string.IsNullOrEmpty(deviceInfo.ModelNumber))
            {
                text = deviceInfo.ModelNumber + "  SN " + deviceInfo.SerialNumber + "  " + deviceHost + ":" + devicePort;
            }
            // Assigning only on change avoids redrawing the label on every tick.
            if (tsslDevice.Text != text)
            {
                tsslDevice.Text = text;
            }
        }

        #region 连接
        /// <summary>
        /// 连接设备并读取设备信息（型号也写入 ps）。在界面线程上等待，连接和应答都有超时。
        /// </summary>
        internal bool Connect()
        {
            // Closing any previous link first ends its requests and stops its receive thread
            // before a new socket replaces it.
            Disconnect();
            Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            try
            {
                // BeginConnect plus a timed wait gives the connect attempt the same deviceTimeout
                // as requests; on expiry the socket is closed and false returned.
                IAsyncResult ar = s.BeginConnect(deviceHost, devicePort, null, null);
                if (!ar.AsyncWaitHandle.WaitOne(deviceTimeout))
                {
                    s.Close();
                    return false;
                }
                s.EndConnect(ar);
                // SendTimeout bounds the blocking Send that SendNext performs while it holds
                // linkLock.
                s.NoDelay = true;
                s.SendTimeout = deviceTimeout;
            }
            catch
            {
                s.Close();
                return false;
            }

            deviceInfo.LocalIPAddr = ((IPEndPoint)s.LocalEndPoint).Address;
            // Socket and state are published together under the lock, so Request never sees a
            // connected state without a socket.
            lock (linkLock)
            {
                socket = s;
                linkState = 2;
            }
            // A value of 1 means connected but not identified; only a valid identify answer raises
            // it to 2.
            communictionMode = 1;
            threadReceive = new Thread(ReceiveFunc);
            threadReceive.IsBackground = true;
            // The thread gets its own socket as argument, so a thread left over from an older link
            // is ignored by LinkLost's socket comparison.
            threadReceive.Start(s);

            // The flags are cleared before the request, because its answer or failure can arrive
            // on the receive thread at any moment after it.
            bDone = false;
            bOverTime = false;
            bUsbOut = false;
            Request(TcpFrameCodec.CmdIdentify, null, null);
            // Every ending of the identify request sets bDone: Answer on success, and EndRequest's
            // default branch on error, timeout or loss.
            while (!bDone)
            {
                Thread.Sleep(10);
                Application.DoEvents();
            }
            // A short reply, device error or timeout leaves the mode at 1. For example, a timeout
            // sets bOverTime and bDone with the mode still 1, so the link is closed and false
            // returned.
            if (communictionMode != 2)
            {
                Disconnect();
                return false;
            }
            ShowDeviceState();
            return true;
        }

        /// <summary>
        /// 断开链路；未完成的请求都以链路断开结束
        /// </summary>
        internal void Disconnect()
        {
            // References are copied under the lock, but closing and joining happen outside it,
            // because the receive thread needs linkLock to finish OnFrame or LinkLost.
            Socket s;
            Thread t;
            lock (linkLock)
            {
                s = socket;
                t = threadReceive;
            }
            if (s == null)
            {
                return;
            }
            // Closing makes the thread's Poll/Receive throw or return 0, so it leaves its loop and
            // calls LinkLost itself.
            s.Close();
            // Skipping the join on the receive thread itself avoids waiting on itself; otherwise
            // the wait is at most one second.
            if (t != null && t != Thread.CurrentThread)
            {
                t.Join(1000);
            }
            // Covers the case where the thread has not reached LinkLost yet; whichever call comes
            // second finds socket changed and does nothing.
            LinkLost(s);
        }
        #endregion

        #region 请求
        /// <summary>
        /// 读设备参数（不阻塞）：完成后 ps.devicePars 已更新，communictionMode = 2，再置 bDone
        /// </summary>
        public void ReadDevicePars()
        {
            Request(TcpFrameCodec.CmdReadDevicePars, null, null);
        }

        /// <summary>
        /// 把 ps.devicePars 写入设备（不阻塞），完成后置 bDone
        /// </summary>
        public void WriteDevicePars()
        {
            // Payload layout: one byte motor speed, then the angle resolution as a u16 in
            // thousandths, e.g. 0.333 becomes 333.
            byte[] info = new byte[3];
            info[0] = (byte)ps.devicePars.MotorSpeed;
            TcpFrameCodec.PutU16(info, 1, (int)Math.Round(ps.devicePars.AngleResolution * 1000));
            Request(TcpFrameCodec.CmdWriteDevicePars, info, null);
        }

        /// <summary>
        /// 读窗口脏污结果（不阻塞，可在任意线程调用），完成后置 bReadAdcDone
        /// </summary>
        public void ReadSmudgeResult()
        {
            Request(TcpFrameCodec.CmdReadSmudge, null, null);
        }

        /// <summary>
        /// 窗口脏污校准（不阻塞），完成后置 bReadAdcDone
        /// </summary>
        public void CalibrateSmudgeData()
        {
            Request(TcpFrameCodec.CmdCalibrateSmudge, null, null);
        }

        /// <summary>
        /// 开始分块读取设备内配置（不阻塞）；以 bDone、bOverTime 或 bUsbOut 结束，bCancel 时停止
        /// </summary>
        internal void ReadDeviceConfiguration()
        {
            // A new job object per read lets answers and failures from an earlier read be told
            // apart and ignored.
            ConfigJob job = new ConfigJob();
            configJob = job;
            psDevice = null;
            configProgress = 0;
            RequestConfigChunk(job);
        }

        /// <summary>
        /// 读取设备内配置，期间显示 frmProgress（可取消）。返回读到的配置，失败或取消时为 null
        /// </summary>
        internal ProjectSerialize ReadDeviceConfigurationWithProgress()
        {
            // The progress loop and the result check read these flags, so they must be cleared
            // before the first chunk request can finish.
            bDone = false;
            bCancel = false;
            bOverTime = false;
            bUsbOut = false;
            bShow = false;
            ReadDeviceConfiguration();
            frmProgress fp = new frmProgress(this);
            fp.Show(this);
            fp.ChangeTitle(tsmiCompare.Text);
            // Pumps messages every 10 ms, passing configProgress on, until Increase returns false.
            while (fp.Increase(configProgress))
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            // Clearing configJob makes any chunk answer or failure still arriving for this read a
            // no-op. A device error ends with bDone and a null psDevice, returned as null below.
            if (bCancel || bOverTime || bUsbOut)
            {
                configJob = null;
                return null;
            }
            return psDevice;
        }

        private void RequestConfigChunk(ConfigJob job)
        {
            // The request payload is just the two-byte chunk number to fetch.
            byte[] info = new byte[2];
            TcpFrameCodec.PutU16(info, 0, job.nextChunk);
            Request(TcpFrameCodec.CmdReadConfig, info, job);
        }

        /// <summary>
        /// 排队发送一个请求。一次只有一个请求在途；同样的读窗口脏污请求已在途或排队时不重复发送。
        /// 未连接时请求稍后以链路断开结束。
        /// </summary>
        private void Request(byte cmd, byte[] info, ConfigJob job)
        {
            DeviceRequest req = new DeviceRequest();
            req.cmd = cmd;
            req.info = info;
            req.job = job;
            lock (linkLock)
            {
                if (linkState == 2)
                {
                    // A repeated smudge read is dropped while one is queued or in flight; that one
                    // answer updates the same arrays and ends the waiting.
                    if (cmd == TcpFrameCodec.CmdReadSmudge && IsQueued(cmd))
                    {
                        return;
                    }
                    requestQueue.Enqueue(req);
                    // Sends at once if nothing is in flight; otherwise the request waits until
                    // OnFrame or CheckTimeout calls SendNext.
                    SendNext();
                    return;
                }
            }
            // When not connected, the request ends as link lost after 100 ms on a thread-pool
            // thread, so a poller sees bUsbOut/bDone or bReadAdcDone instead of waiting forever.
            Task.Delay(NotConnectedDelay).ContinueWith(t => EndRequest(req, false, true));
        }

        /// <summary>
        /// Caller must hold linkLock; checks the in-flight request first, then the queue.
        /// </summary>
        private bool IsQueued(byte cmd)
        {
            if (requestInFlight != null && requestInFlight.cmd == cmd)
            {
                return true;
            }
            foreach (DeviceRequest r in requestQueue)
            {
                if (r.cmd == cmd)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 在 linkLock 内调用：没有在途请求时发送队首请求
        /// </summary>
        private void SendNext()
        {
            // Only one request in flight; socket is null once LinkLost has run.
            if (requestInFlight != null || requestQueue.Count == 0 || socket == null)
            {
                return;
            }
            requestInFlight = requestQueue.Dequeue();
            // The deadline counts from sending, not from queuing, so time spent waiting in the
            // queue does not use up the timeout.
            requestInFlight.deadline = DateTime.Now.AddMilliseconds(deviceTimeout);
            try
            {
                socket.Send(TcpFrameCodec.Build(requestInFlight.cmd, TcpFrameCodec.SubRequest, requestInFlight.info));
            }
            catch
            {
                // 接收线程随后发现链路断开，结束所有请求
                socket.Close();
            }
        }
        #endregion

        #region 接收线程
        private void ReceiveFunc(object o)
        {
            Socket s = (Socket)o;
            // Frame assembly state lives outside the read loop, so a frame split across several
            // Receive calls is still completed.
            TcpFrameStruct frame = new TcpFrameStruct();
            frame.Initialize();
            byte[] buffer = new byte[65536];
            try
            {
                while (true)
                {
                    // The 50 000 µs (50 ms) poll timeout makes CheckTimeout run about every 50 ms
                    // even when no data arrives.
                    if (s.Poll(50000, SelectMode.SelectRead))
                    {
                        int n = s.Receive(buffer);
                        // Zero bytes means the peer closed the connection.
                        if (n <= 0)
                        {
                            break;
                        }
                        for (int i = 0; i < n; i++)
                        {
                            if (TcpFrameCodec.Feed(frame, buffer[i]) == TcpFrameCodec.FeedResult.Complete)
                            {
                                OnFrame(frame.cmdType, frame.subCmdType, frame.info);
                            }
                        }
                    }
                    CheckTimeout();
                }
            }
            catch
            {
            }
            // Reached both after a normal close and after any exception from the socket or frame
            // handling.
            LinkLost(s);
        }

        /// <summary>
        /// 应答只与在途请求的命令对应；其他帧丢弃
        /// </summary>
        private void OnFrame(byte cmd, byte sub, byte[] info)
        {
            DeviceRequest req;
            lock (linkLock)
            {
                // The in-flight slot is cleared under the lock, so CheckTimeout cannot also end
                // this request.
                req = requestInFlight;
                if (req == null || req.cmd != cmd)
                {
                    return;
                }
                requestInFlight = null;
            }
            bool ok = false;
            try
            {
                // Success needs the OK sub-code and an answer Answer accepts; an exception while
                // applying it, such as a failed deserialization, counts as failure.
                ok = sub == TcpFrameCodec.SubOk && Answer(req, info);
            }
            catch
            {
                ok = false;
            }
            if (!ok)
            {
                // A device error ends the request as neither timed out nor lost.
                EndRequest(req, false, false);
            }
            lock (linkLock)
            {
                // Sends the next queued request; this does nothing when Answer already queued and
                // sent the next configuration chunk.
                SendNext();
            }
        }

        private void CheckTimeout()
        {
            DeviceRequest req = null;
            lock (linkLock)
            {
                // A request answered after its deadline has already been ended here, and the late
                // frame is then matched against whatever request is in flight next.
                if (requestInFlight != null && DateTime.Now > requestInFlight.deadline)
                {
                    req = requestInFlight;
                    requestInFlight = null;
                }
            }
            if (req != null)
            {
                EndRequest(req, true, false);
                lock (linkLock)
                {
                    SendNext();
                }
            }
        }

        /// <summary>
        /// 链路断开：在途和排队的请求都结束，communictionMode 回到 0
        /// </summary>
        private void LinkLost(Socket s)
        {
            List<DeviceRequest> pending = new List<DeviceRequest>();
            lock (linkLock)
            {
                // Called from both the receive thread and Disconnect; only the first call for the
                // current socket proceeds.
                if (socket != s)
                {
                    return;
                }
                socket = null;
                linkState = 0;
                if (requestInFlight != null)
                {
                    pending.Add(requestInFlight);
                }
                requestInFlight = null;
                // Queued requests follow the in-flight one, so they end in their original order.
                pending.AddRange(requestQueue);
                requestQueue.Clear();
            }
            try
            {
                s.Close();
            }
            catch
            {
            }
            // The requests are ended outside the lock, after the mode drops to 0.
            communictionMode = 0;
            foreach (DeviceRequest req in pending)
            {
                EndRequest(req, false, true);
            }
        }
        #endregion

        #region 应答
        /// <summary>
        /// 处理成功应答：先写结果，再 communictionMode = 2，最后置完成标志
        /// </summary>
        private bool Answer(DeviceRequest req, byte[] info)
        {
            switch (req.cmd)
            {
                case TcpFrameCodec.CmdIdentify:
                    // Fixed offsets: model 40 bytes at 0, serial 32 at 40, MAC 6 at 72, IP, mask
                    // and gateway 4 each at 78, 82 and 86, port u16 at 90, firmware and hardware
                    // versions 4 each at 92 and 96.
                    if (info.Length < TcpFrameCodec.DeviceInfoLength)
                    {
                        return false;
                    }
                    Array.Copy(info, 0, deviceInfo.MN, 0, 40);
                    Array.Copy(info, 40, deviceInfo.SN, 0, 32);
                    Array.Copy(info, 72, deviceInfo.MacAddr, 0, 6);
                    Array.Copy(info, 78, deviceInfo.IpAddr, 0, 4);
                    Array.Copy(info, 82, deviceInfo.SubNetMask, 0, 4);
                    Array.Copy(info, 86, deviceInfo.NetGate, 0, 4);
                    deviceInfo.PortNumber = (ushort)TcpFrameCodec.GetU16(info, 90);
                    Array.Copy(info, 92, deviceInfo.FirmWareVersion, 0, 4);
                    Array.Copy(info, 96, deviceInfo.HardWareVersion, 0, 4);
                    // The strings are built from the copied bytes before ModelNumber is copied
                    // into ps.
                    deviceInfo.GetModelNumberString();
                    deviceInfo.GetSerialNumberString();
                    deviceInfo.GetMacKeyString();
                    deviceInfo.GetRadarIPRank();
                    ps.ModelNumber = deviceInfo.ModelNumber;
                    communictionMode = 2;
                    bDone = true;
                    return true;
                case TcpFrameCodec.CmdReadDevicePars:
                    if (info.Length < 3)
                    {
                        return false;
                    }
                    ps.devicePars.MotorSpeed = info[0];
                    // The angle resolution arrives in thousandths, e.g. 333 gives 0.333.
                    ps.devicePars.AngleResolution = TcpFrameCodec.GetU16(info, 1) / 1000.0;
                    communictionMode = 2;
                    bDone = true;
                    return true;
                case TcpFrameCodec.CmdWriteDevicePars:
                    // A write reply must carry a status byte of 0.
                    if (info.Length < 1 || info[0] != 0)
                    {
                        return false;
                    }
                    communictionMode = 2;
                    bDone = true;
                    return true;
                case TcpFrameCodec.CmdReadSmudge:
                    // Smudge data starts at offset 0 in a read reply; a calibration reply has a
                    // status byte first, so its data starts at offset 1.
                    if (!ReadSmudgeData(info, 0))
                    {
                        return false;
                    }
                    communictionMode = 2;
                    SetAdcDone();
                    return true;
                case TcpFrameCodec.CmdCalibrateSmudge:
                    if (info.Length < 1 || info[0] != 0 || !ReadSmudgeData(info, 1))
                    {
                        return false;
                    }
                    communictionMode = 2;
                    SetAdcDone();
                    return true;
                case TcpFrameCodec.CmdReadConfig:
                    // ConfigChunk sets its own completion flags, and only after the last chunk.
                    return ConfigChunk(req.job, info);
            }
            return false;
        }

        /// <summary>
        /// 10个结果、10个ADC值、10个基准值，逐元素写入
        /// </summary>
        private bool ReadSmudgeData(byte[] info, int offset)
        {
            // Layout for n segments: n result bytes, then n u16 ADC values, then n u16 baselines,
            // 5n bytes in all. With n = 10, results are at 0..9, ADC at 10..29 and baselines at
            // 30..49.
            int n = TcpFrameCodec.SmudgeSegments;
            if (info.Length < offset + n * 5)
            {
                return false;
            }
            for (int i = 0; i < n; i++)
            {
                iADCResult[i] = info[offset + i];
                iADC[i] = TcpFrameCodec.GetU16(info, offset + n + 2 * i);
                iADCBase[i] = TcpFrameCodec.GetU16(info, offset + 3 * n + 2 * i);
            }
            return true;
        }

        /// <summary>
        /// 还有读窗口脏污或校准请求排队时，由最后一个请求置 bReadAdcDone
        /// </summary>
        private void SetAdcDone()
        {
            // IsQueued needs linkLock. The flag is set only by the last pending smudge or
            // calibration answer.
            lock (linkLock)
            {
                if (IsQueued(TcpFrameCodec.CmdReadSmudge) || IsQueued(TcpFrameCodec.CmdCalibrateSmudge))
                {
                    return;
                }
            }
            bReadAdcDone = true;
        }

        /// <summary>
        /// 一块配置数据：块号(u16) 块数(u16) 数据。最后一块到达后经 ProjectSerializeBinder 重建 ProjectSerialize
        /// </summary>
        private bool ConfigChunk(ConfigJob job, byte[] info)
        {
            // An answer for an abandoned read or after cancel is accepted without action, so it
            // does not count as an error and requests no further chunk.
            if (job != configJob || bCancel)
            {
                return true;
            }
            // Needs the 4-byte header and exactly the expected chunk number; an out-of-order chunk
            // fails the read.
            if (info.Length < 4 || TcpFrameCodec.GetU16(info, 0) != job.nextChunk)
            {
                return false;
            }
            int count = TcpFrameCodec.GetU16(info, 2);
            job.data.Write(info, 4, info.Length - 4);
            job.nextChunk++;
            if (count > 0)
            {
                // Scales progress to 0..41. For example, with 5 chunks, after chunk 2 nextChunk is
                // 3 and 3*41/5 = 24. A count of 0 leaves progress unchanged and ends after this
                // chunk.
                configProgress = Math.Min(41, job.nextChunk * 41 / count);
            }
            if (job.nextChunk < count)
            {
                RequestConfigChunk(job);
                return true;
            }
            // Rewinds the collected stream to its start before deserializing.
            job.data.Position = 0;
            psDevice = ReadProject(job.data);
            communictionMode = 2;
            bDone = true;
            return true;
        }

        /// <summary>
        /// 请求失败（超时、链路断开、未连接或设备报错）：不置 communictionMode = 2，
        /// 链路断开时置 bUsbOut、超时置 bOverTime，再置该请求的完成标志（读配置时设备报错以 bDone 结束，psDevice 为 null）
        /// </summary>
        private void EndRequest(DeviceRequest req, bool overTime, bool lost)
        {
            // When the link is down the mode follows linkState (0). A link that came back before a
            // delayed not-connected failure leaves the mode alone.
            if (lost && linkState != 2)
            {
                communictionMode = linkState;
            }
            switch (req.cmd)
            {
                case TcpFrameCodec.CmdReadSmudge:
                case TcpFrameCodec.CmdCalibrateSmudge:
                    // Smudge failures set only the done flag; the mode, which success sets to 2,
                    // shows the outcome.
                    bReadAdcDone = true;
                    break;
                case TcpFrameCodec.CmdReadConfig:
                    // Failures of a read that was cancelled or replaced are ignored.
                    if (req.job != configJob)
                    {
                        break;
                    }
                    if (lost)
                    {
                        bUsbOut = true;
                    }
                    else if (overTime)
                    {
                        bOverTime = true;
                    }
                    else
                    {
                        // A device error ends the read as finished with no result.
                        psDevice = null;
                        bDone = true;
                    }
                    break;
                default:
                    // Identify and parameter read and write: loss and timeout flags first, then
                    // bDone in every case.
                    if (lost)
                    {
                        bUsbOut = true;
                    }
                    if (overTime)
                    {
                        bOverTime = true;
                    }
                    bDone = true;
                    break;
            }
        }
        #endregion
    }
}
