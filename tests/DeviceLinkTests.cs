/*
 * Drives frmMainPE and its dialogs over TCP against a StandInScanner or a bare TcpListener on the
 * loopback address, and checks the frame codec on its own. Each link test builds the window
 * through ConnectedMain or by hand and sets devicePort and deviceTimeout before Connect. It leaves
 * fm and scanner in fields so that Dispose, which xUnit runs after every test, can disconnect and
 * stop them. Dialog buttons are private handlers run through Call, and the message boxes they
 * raise are closed by a MessageBoxCloser whose texts the tests then check. Waiting on worker
 * threads goes through WaitFor, which pumps window messages so that invokes onto forms and the
 * closer's timer can run.
 */
extern alias standin;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Windows.Forms;
using standin::ScannerStandIn;
using Xunit;
using static RALTAVEL.Tests.TestFields;

namespace RALTAVEL.Tests
{
    /// <summary>
    /// Closes the message boxes the dialogs show (they would block a test) and keeps their texts.
    /// </summary>
    internal sealed class MessageBoxCloser : IDisposable
    {
        /// <summary>
        /// Text of each closed message box, in the order the boxes were closed.
        /// </summary>
        public readonly List<string> Texts = new List<string>();
        /// <summary>
        /// A Windows Forms timer ticks on this thread's message loop, so it fires while a modal
        /// message box runs its own loop or while WaitFor calls DoEvents.
        /// </summary>
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

        public MessageBoxCloser()
        {
            timer.Interval = 50;
            timer.Tick += (s, e) =>
            {
                // OpenForms is copied first because closing a form changes that collection during
                // the loop.
                foreach (Form f in new List<Form>(EnumerateForms()))
                {
                    if (f.GetType().Name == "MessageBoxForm")
                    {
                        // The box's text is read from its private msgbox_text field when that
                        // field exists, and otherwise from the form's caption.
                        FieldInfo fi = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        Texts.Add(fi != null ? (string)fi.GetValue(f) : f.Text);
                        f.Close();
                    }
                }
            };
            timer.Start();
        }

        private static IEnumerable<Form> EnumerateForms()
        {
            foreach (Form f in Application.OpenForms)
                yield return f;
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }

    public class DeviceLinkTests : IDisposable
    {
        private StandInScanner scanner;
        private frmMainPE fm;

        /// <summary>
        /// Serializes the project with BinaryFormatter. The tests hand these bytes to the scanner
        /// as its stored configuration and compare them with what the window reads back.
        /// </summary>
        internal static byte[] ProjectFile(ProjectSerialize p)
        {
            MemoryStream ms = new MemoryStream();
            new BinaryFormatter().Serialize(ms, p);
            return ms.ToArray();
        }

        private frmMainPE ConnectedMain(int[] adc, byte[] config)
        {
            // The listening port is read back from scanner.Port after Start(0) rather than fixed,
            // so the window connects wherever the scanner listens.
            scanner = new StandInScanner(adc, config);
            scanner.Start(0);
            fm = new frmMainPE();
            fm.devicePort = scanner.Port;
            fm.deviceTimeout = 1000;
            // Connect returns true here once the scanner has answered, leaving communictionMode at
            // 2 as the next test checks. The other helpers rely on fm being linked.
            Assert.True(fm.Connect());
            return fm;
        }

        /// <summary>
        /// Runs after each test. fm is disconnected before it is disposed and the scanner is
        /// stopped last; either may be null when a test set up only one of them.
        /// </summary>
        public void Dispose()
        {
            if (fm != null)
            {
                fm.Disconnect();
                fm.Dispose();
            }
            if (scanner != null)
                scanner.Stop();
        }

        /// <summary>
        /// Invokes a private event handler as a click would, with a null sender and empty
        /// arguments, and returns whatever the handler returns.
        /// </summary>
        private static object Call(object target, string method)
        {
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(target, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// Polls every 10 ms for up to 10 seconds and fails the test once the time has passed. Each
        /// round it pumps messages so that form invokes from worker threads and the message box
        /// timer can run.
        /// </summary>
        private static void WaitFor(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!done())
            {
                Assert.True(DateTime.Now < end, "request did not end");
                Thread.Sleep(10);
                Application.DoEvents();
            }
        }

        // ---- frame

        [Fact]
        public void FrameHasHeaderLengthCommandAndChecksum()
        {
            // Expected layout: four header bytes, the info length in two bytes (0x00 0x03),
            // command 17, SubOk as 1, the three info bytes, then a two-byte sum of length,
            // command, sub-command and info. Here 3+17+1+10+1+44 = 76, with a high byte of 0.
            byte[] f = TcpFrameCodec.Build(17, TcpFrameCodec.SubOk, new byte[] { 10, 0x01, 0x2C });
            Assert.Equal(new byte[] { 0xFA, 0x5A, 0xA5, 0xAA, 0x00, 0x03, 17, 0x01, 10, 0x01, 0x2C, 0x00, 0x03 + 17 + 1 + 10 + 1 + 0x2C }, f);
        }

        [Fact]
        public void ParserJoinsAFrameSplitAcrossReadsAndRefusesABadChecksum()
        {
            // 300 info bytes make the length field 0x01 0x2C, so both length bytes are non-zero.
            byte[] info = new byte[300];
            for (int i = 0; i < info.Length; i++)
                info[i] = (byte)(i * 7);
            byte[] good = TcpFrameCodec.Build(TcpFrameCodec.CmdReadConfig, TcpFrameCodec.SubOk, info);
            byte[] bad = (byte[])good.Clone();
            // Index 20 is info byte 12, since info starts after 4 header, 2 length, command and
            // sub-command bytes. Flipping one bit there leaves the length intact, so the frame is
            // read whole and fails on its checksum.
            bad[20] ^= 0x40;
            // noise and a partial header first, then a bad frame, then the good one in two reads
            List<byte[]> reads = new List<byte[]> { new byte[] { 0x00, 0xFA, 0x5A, 0x13 }, bad };
            // The first read ends after the first info byte, so the parser has to keep its state
            // between calls.
            reads.Add(good.Take(9).ToArray());
            reads.Add(good.Skip(9).ToArray());

            // One frame object is fed every byte, so after the noise and the bad frame Feed must
            // start over at the next header by itself.
            TcpFrameStruct frame = new TcpFrameStruct();
            frame.Initialize();
            List<TcpFrameCodec.FeedResult> ends = new List<TcpFrameCodec.FeedResult>();
            foreach (byte[] read in reads)
                foreach (byte b in read)
                {
                    TcpFrameCodec.FeedResult r = TcpFrameCodec.Feed(frame, b);
                    // Noise bytes report More, not an error, so the list is expected to hold just
                    // two results.
                    if (r != TcpFrameCodec.FeedResult.More)
                        ends.Add(r);
                }

            Assert.Equal(new[] { TcpFrameCodec.FeedResult.BadCheckSum, TcpFrameCodec.FeedResult.Complete }, ends.ToArray());
            Assert.True(frame.recvAll);
            Assert.Equal(TcpFrameCodec.CmdReadConfig, frame.cmdType);
            Assert.Equal(TcpFrameCodec.SubOk, frame.subCmdType);
            Assert.Equal(info, frame.info);
        }

        // ---- through the main window, against the stand-in

        [Fact]
        public void ConnectShowsTheDevicesModel()
        {
            ConnectedMain(null, null);
            // Mode 2 is the linked state. Later tests wait for the mode to drop below 2 when the
            // link goes.
            Assert.Equal(2, fm.communictionMode);
            Assert.Equal("RALTAVEL-0427BP", fm.deviceInfo.ModelNumber);
            Assert.Equal("RALTAVEL-0427BP", fm.ps.ModelNumber);
            // The device address and port are taken from the connection: here loopback and the
            // scanner's port.
            Assert.Equal(new byte[] { 127, 0, 0, 1 }, fm.deviceInfo.IpAddr);
            Assert.Equal(scanner.Port, fm.deviceInfo.PortNumber);
            // The status bar text starts with the model, two spaces and the serial number.
            Assert.StartsWith("RALTAVEL-0427BP  SN SI000001", Get<ToolStripStatusLabel>(fm, "tsslDevice").Text);
        }

        [Fact]
        public void MotorDialogWritesThenReadsSpeedAndResolution()
        {
            ConnectedMain(null, null);
            using (MessageBoxCloser mb = new MessageBoxCloser())
            using (frmMotorSpeedAngleResolution dlg = new frmMotorSpeedAngleResolution(fm))
            {
                ComboBox speed = Get<ComboBox>(dlg, "cmbMotorSpeed");
                ComboBox res = Get<ComboBox>(dlg, "cmbAngleResolution");

                // the stand-in starts at 10 Hz and 0.036° (raw 36): only raw / 1000.0 selects it
                Call(dlg, "bnReadDevicePars_Click");
                Assert.Equal(10, fm.ps.devicePars.MotorSpeed);
                Assert.Equal("0.036", (string)res.SelectedItem);

                // Index 4 of the speed list and index 2 of the resolution list are 30 and 0.160,
                // the values the later read must bring back.
                speed.SelectedIndex = 4;
                Call(dlg, "cmbMotorSpeed_SelectionChangeCommitted");
                res.SelectedIndex = 2;
                Call(dlg, "cmbAngleResolution_SelectionChangeCommitted");
                Call(dlg, "bnWriteDevicePars_Click");

                // The window's copy is overwritten before reading, so the asserts can pass only if
                // the read takes its values from the device.
                fm.ps.devicePars.MotorSpeed = 15;
                fm.ps.devicePars.AngleResolution = 0.12;
                Call(dlg, "bnReadDevicePars_Click");
                Assert.Equal(30, fm.ps.devicePars.MotorSpeed);
                Assert.Equal(0.16, fm.ps.devicePars.AngleResolution);
                Assert.Equal("30", (string)speed.SelectedItem);
                Assert.Equal("0.160", (string)res.SelectedItem);
                // One message box each for the two reads and the write.
                Assert.Equal(3, mb.Texts.Count);
            }
        }

        [Fact]
        public void WindowDialogShowsTheDirtySegmentRedAndAllGreenAfterCalibration()
        {
            // Segment 3 is 400 above FactoryBaseline and segment 9 only 50 above it, and only
            // segment 3 is expected to be flagged.
            int b = StandInScanner.FactoryBaseline;
            ConnectedMain(new[] { b, b, b, b + 400, b, b, b, b, b, b + 50 }, null);
            int[] adcResult = fm.iADCResult;
            using (MessageBoxCloser mb = new MessageBoxCloser())
            using (frmWindowSmudge dlg = new frmWindowSmudge(fm))
            {
                Call(dlg, "btRead_Click");
                // The read fills the existing iADCResult array instead of replacing it.
                Assert.Same(adcResult, fm.iADCResult);
                Assert.Equal(new[] { 0, 0, 0, 1, 0, 0, 0, 0, 0, 0 }, fm.iADCResult);
                Assert.Equal(b + 400, fm.iADC[3]);
                for (int i = 0; i < 10; i++)
                {
                    // The pixel at (12,12) of each segment's picture is red-dominant for the
                    // flagged segment and green-dominant for the others.
                    Color c = ((Bitmap)Get<PictureBox>(dlg, "pz" + i).Image).GetPixel(12, 12);
                    Assert.True(i == 3 ? c.R > c.G : c.G > c.R, "segment " + i);
                }

                // Calibration takes the current readings as the new base, so segment 3's raised
                // value becomes its baseline and the next read flags nothing.
                Call(dlg, "btJiaozhun_Click");
                Assert.Equal(b + 400, fm.iADCBase[3]);
                Call(dlg, "btRead_Click");
                Assert.Equal(new int[10], fm.iADCResult);
                for (int i = 0; i < 10; i++)
                {
                    Color c = ((Bitmap)Get<PictureBox>(dlg, "pz" + i).Image).GetPixel(12, 12);
                    Assert.True(c.G > c.R, "segment " + i);
                }
                // The three clicks leave exactly two message texts, both checkWinSuc.
                Assert.Equal(new[] { Properties.Resources.checkWinSuc, Properties.Resources.checkWinSuc }, mb.Texts);
            }
        }

        [Fact]
        public void MotorDialogReportsAFailedReadOrWriteAsFailed()
        {
            // no device connected: both requests end without an answer
            fm = new frmMainPE();
            using (MessageBoxCloser mb = new MessageBoxCloser())
            using (frmMotorSpeedAngleResolution dlg = new frmMotorSpeedAngleResolution(fm))
            {
                Call(dlg, "bnReadDevicePars_Click");
                Call(dlg, "bnWriteDevicePars_Click");
                // Each request shows connectClosedChecking instead of a result.
                Assert.Equal(new[] { Properties.Resources.connectClosedChecking, Properties.Resources.connectClosedChecking }, mb.Texts);
            }
        }

        [Fact]
        public void ClosingTheWindowDialogEndsItsRefreshWhileTheDeviceStaysSilent()
        {
            // a device that answers the identify request and nothing after it
            TcpListener mute = new TcpListener(IPAddress.Loopback, 0);
            mute.Start();
            Socket accepted = null;
            // Feeds received bytes through the codec and answers only a complete identify frame,
            // building the reply with a fresh StandInScanner's Answer. The loop ends when the peer
            // closes or when the socket is closed in the finally block.
            Thread device = new Thread(() =>
            {
                accepted = mute.AcceptSocket();
                TcpFrameStruct frame = new TcpFrameStruct();
                frame.Initialize();
                byte[] buffer = new byte[256];
                try
                {
                    int n;
                    while ((n = accepted.Receive(buffer)) > 0)
                        for (int i = 0; i < n; i++)
                            if (TcpFrameCodec.Feed(frame, buffer[i]) == TcpFrameCodec.FeedResult.Complete && frame.cmdType == TcpFrameCodec.CmdIdentify)
                                accepted.Send(new StandInScanner(null, null).Answer(frame.cmdType, frame.info));
                }
                catch (SocketException) { }
                catch (ObjectDisposedException) { }
            });
            // A background thread still blocked in Receive cannot keep the test process alive.
            device.IsBackground = true;
            device.Start();
            try
            {
                fm = new frmMainPE();
                fm.devicePort = ((IPEndPoint)mute.LocalEndpoint).Port;
                // A 5000 timeout set against the 2 second bound below shows whether closing cut
                // the wait short.
                fm.deviceTimeout = 5000;
                Assert.True(fm.Connect());
                using (frmWindowSmudge dlg = new frmWindowSmudge(fm))
                {
                    IntPtr handle = dlg.Handle;     // the refresh thread invokes on the form
                    Call(dlg, "frmAdcShow_Load");
                    WaitFor(() => fm.communictionMode == 20);       // its read is out and unanswered
                    // The closing handler is called directly with a user close, which must stop
                    // the refresh thread while its read is still unanswered.
                    dlg.GetType().GetMethod("frmWindowSmudge_FormClosing", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(dlg, new object[] { dlg, new FormClosingEventArgs(CloseReason.UserClosing, false) });
                    DateTime closed = DateTime.Now;
                    WaitFor(() => !dlg.threadReceiveAndSend.IsAlive);
                    Assert.True(DateTime.Now - closed < TimeSpan.FromSeconds(2), "the refresh thread waited for the timeout");
                }
            }
            finally
            {
                // Stopping the listener and closing the accepted socket make the device thread's
                // Accept or Receive end, so the thread finishes.
                mute.Stop();
                if (accepted != null)
                    accepted.Close();
            }
        }

        [Fact]
        public void CompareReadsTheDevicesConfigurationInSeveralFrames()
        {
            ProjectSerialize device = new ProjectSerialize();
            device.ProjectName = "in the device";
            // Changing field set 5, point 100 makes the device's project differ from the default
            // one the window holds.
            device.alFieldSets[5].pfField1[100] = new PointF(1000, 2000);
            byte[] file = ProjectFile(device);
            // The serialized project must span more than three chunks, so the read needs several
            // frames.
            Assert.True(file.Length > 3 * TcpFrameCodec.ConfigChunkSize);
            ConnectedMain(null, file);

            // Reads the device's configuration in frames and returns it as a project. bDone and
            // configProgress show the transfer as finished.
            ProjectSerialize read = fm.ReadDeviceConfigurationWithProgress();

            Assert.NotNull(read);
            Assert.True(fm.bDone);
            Assert.Equal(41, fm.configProgress);
            Assert.True(read.Equals(device));
            // The result matches the device's project by content and differs from the one open in
            // the window.
            Assert.False(read.Equals(fm.ps));
        }

        [Fact]
        public void EveryRequestEndsWhenTheStandInIsStopped()
        {
            ConnectedMain(null, ProjectFile(new ProjectSerialize()));
            // Stopping the scanner drops the TCP link, and the window's receive thread notices
            // this on its own.
            scanner.Stop();
            WaitFor(() => fm.communictionMode < 2);        // the receive thread drops the link state first
            Assert.False(fm.IsConnected);

            // bDone is cleared and a request mode is forced, so the wait below sees this read end
            // with the link already gone rather than an earlier result.
            fm.bDone = false;
            fm.communictionMode = 17;
            fm.ReadDevicePars();
            WaitFor(() => fm.bDone);
            Assert.True(fm.communictionMode < 2);

            // The same check for the ADC read, which signals through bReadAdcDone instead.
            fm.bReadAdcDone = false;
            fm.communictionMode = 20;
            fm.ReadSmudgeResult();
            WaitFor(() => fm.bReadAdcDone);
            Assert.True(fm.communictionMode < 2);

            // A configuration read returns null and sets bUsbOut. A new connect then fails because
            // nothing listens on the port any more.
            Assert.Null(fm.ReadDeviceConfigurationWithProgress());
            Assert.True(fm.bUsbOut);
            Assert.False(fm.Connect());
        }

        [Fact]
        public void LinkLostWhileARequestIsInFlightEndsIt()
        {
            // a device that accepts, reads the request and then goes away without answering
            TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
            silent.Start();
            try
            {
                fm = new frmMainPE();
                fm.devicePort = ((IPEndPoint)silent.LocalEndpoint).Port;
                // The device closes after 100 ms, so the failure must come from the closed link,
                // reported as bUsbOut, well within 3 seconds.
                fm.deviceTimeout = 300;
                Thread device = new Thread(() =>
                {
                    using (Socket s = silent.AcceptSocket())
                    {
                        s.Receive(new byte[64]);
                        Thread.Sleep(100);
                    }
                });
                device.Start();
                DateTime start = DateTime.Now;
                Assert.False(fm.Connect());
                Assert.True(fm.bUsbOut);
                Assert.True(DateTime.Now - start < TimeSpan.FromSeconds(3));
                // Join makes sure the device thread has finished before the listener is stopped.
                device.Join();
            }
            finally
            {
                silent.Stop();
            }
        }

        [Fact]
        public void ARequestTheDeviceNeverAnswersEndsAtTheTimeout()
        {
            ConnectedMain(null, null);
            TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
            silent.Start();
            Socket accepted = null;
            try
            {
                // reconnect to a device that accepts but never answers: the identify request times out
                fm.devicePort = ((IPEndPoint)silent.LocalEndpoint).Port;
                fm.deviceTimeout = 300;
                // Accepting on another thread lets Connect send its request from this one. The
                // socket is kept so finally can close it.
                Thread device = new Thread(() => accepted = silent.AcceptSocket());
                device.Start();
                Assert.False(fm.Connect());
                // bOverTime marks the timeout, as opposed to bUsbOut for the dropped link in the
                // test above.
                Assert.True(fm.bOverTime);
                Assert.False(fm.IsConnected);
                device.Join();
            }
            finally
            {
                if (accepted != null)
                    accepted.Close();
                silent.Stop();
            }
        }
    }
}
