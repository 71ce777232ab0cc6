/*
 * Shows a window-smudge check as ten zone images, each green (WDG) when its entry in the parent's
 * result array is 0 and red (WDR) otherwise. The form shares the parent form's arrays and drives
 * each read through the parent's mode and done flags: it clears the done flag, sets a mode, calls
 * a parent method, then waits until the flag turns true or the mode moves away. A foreground
 * worker started on load repeats this read-and-redraw cycle, passing each step to the UI thread
 * with Invoke, while the Read button and the timer run one cycle directly on the UI thread.
 * Closing the form sets one flag that stops both the worker and the timer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Threading;

namespace RALTAVEL
{
    public partial class frmWindowSmudge : Form
    {
        /// <summary>
        /// Parameterless callback type for the blocks the worker hands to Invoke.
        /// </summary>
        public delegate void DelegateWithoutParameter();
        /// <summary>
        /// These starting arrays are replaced in the constructor by the parent's own arrays, so
        /// values the parent writes after a read are seen here without copying.
        /// </summary>
        private int[] iADCBase = new int[TcpFrameCodec.SmudgeSegments];
        private int[] iADC = new int[TcpFrameCodec.SmudgeSegments];
        /// <summary>
        /// Result per zone. Indexes 0 to 9 are read, so the parent's array must hold at least ten
        /// entries.
        /// </summary>
        private int[] iADCResult = new int[TcpFrameCodec.SmudgeSegments];
        private frmMainPE frmParentPE = null;
        /// <summary>
        /// Set only when the form closes. The worker loop and the timer both check it.
        /// </summary>
        private bool bBreak = false;
        private Series sADCBase = new Series();
        private Series sADC = new Series();
        #region thread
        /// <summary>
        /// Foreground thread that runs RefreshStatusFunc.
        /// </summary>
        public Thread threadReceiveAndSend = null;
        public DelegateWithoutParameter myDelegateWithoutParameter = null;
        #endregion

        /// <summary>
        /// Needs a non-null parent, because every read, calibration and mode check goes through it.
        /// </summary>
        public frmWindowSmudge(frmMainPE fm)
        {
            InitializeComponent();
            iADCBase = fm.iADCBase;
            iADC = fm.iADC;
            iADCResult = fm.iADCResult;
            frmParentPE = fm;
        }
        private void btBack_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Starts the polling worker when the form loads. Because IsBackground is false, the thread
        /// keeps the process alive until its loop ends through bBreak or an exception.
        /// </summary>
        private void frmAdcShow_Load(object sender, EventArgs e)
        {
            try
            {
                threadReceiveAndSend = new System.Threading.Thread(RefreshStatusFunc);
                threadReceiveAndSend.IsBackground = false;
                threadReceiveAndSend.Start();
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
                return;
            }
        }

        /// <summary>
        /// Runs calibration with mode 21. The done flag is cleared before the parent call, so a
        /// true value left from an earlier read cannot end the wait at once. Only the done flag
        /// ends this wait, and the zone images are not redrawn here.
        /// </summary>
        private void btJiaozhun_Click(object sender, EventArgs e)
        {
            frmParentPE.bReadAdcDone = false;
            frmParentPE.communictionMode = 21;
            frmParentPE.CalibrateSmudgeData();
            while (false == frmParentPE.bReadAdcDone)
            {
                System.Threading.Thread.Sleep(10);
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Reads the result once on the UI thread. A mode below 2 counts as no connection, so a
        /// message is shown and nothing is read.
        /// </summary>
        private void btRead_Click(object sender, EventArgs e)
        {
            if (frmParentPE.communictionMode < 2)
            {
                System.Windows.Forms.MessageBox.Show(RALTAVEL.Properties.Resources.connectClosedChecking);
                return;
            }
            frmParentPE.bReadAdcDone = false;
            frmParentPE.communictionMode = 20;
            frmParentPE.ReadSmudgeResult();
            // Waits in 10 ms steps until the parent marks the read done or leaves mode 20.
            // DoEvents keeps the form's messages processed while it waits.
            while (!frmParentPE.bReadAdcDone && frmParentPE.communictionMode == 20)
            {
                System.Threading.Thread.Sleep(10);
                Application.DoEvents();

            }

            pz0.Visible = true;
            pz1.Visible = true;
            pz2.Visible = true;
            pz3.Visible = true;
            pz4.Visible = true;
            pz5.Visible = true;
            pz6.Visible = true;
            pz7.Visible = true;
            pz8.Visible = true;

            // Each zone shows WDG when its result is 0 and WDR otherwise. For example, a value of
            // 3 in entry 4 turns pz4 to WDR.
            pz0.Image = iADCResult[0] == 0 ? RALTAVEL.Properties.Resources.WDG : RALTAVEL.Properties.Resources.WDR;
            pz1.Image = iADCResult[1] == 0 ? RALTAVEL.Properties.Resources.WDG : RALTAVEL.Properties.Resources.WDR;
            pz2.Image = iADCResult[2] == 0 ? RALTAVEL.Properties.Resources.WDG : RALTAVEL.Properties.Resources.WDR;
            pz3.Image = iADCResult[3] == 0 ? RALTAVEL.Properties.Resources.WDG : RALTAVEL.Properties.Resources.WDR;
            pz4.Image = iADCResult[4] == 0 ? RALTAVEL.Properties.Resources.WDG : RALTAVEL.Properties.Resources.WDR;
            pz5.Image = iADCResult[5] == 0 ? RALTAVEL.Properties.Resources.WDG : RALTAVEL.Properties.Resources.WDR;
            pz6.Image = iADCResult[6] == 0 ? RALTAVEL.Properties.Resources.WDG : RALTAVEL.Properties.Resources.WDR;
            pz7.Image = iADCResult[7] == 0 ? RALTAVEL.Properties.Resources.WDG : RALTAVEL.Properties.Resources.WDR;
            pz8.Image = iADCResult[8] == 0 ? RALTAVEL.Properties.Resources.WDG : RALTAVEL.Properties.Resources.WDR;
            pz9.Image = iADCResult[9] == 0 ? RALTAVEL.Properties.Resources.WDG : RALTAVEL.Properties.Resources.WDR;
            // Mode 2 after the wait is reported as success. Any other mode is reported as failure,
            // including mode 20 still set when the wait ended on the done flag.
            if (frmParentPE.communictionMode == 2)
            {
                System.Windows.Forms.MessageBox.Show(RALTAVEL.Properties.Resources.checkWinSuc);
                return;
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(RALTAVEL.Properties.Resources.checkWinFai);
                return;
            }

        }

        /// <summary>
        /// On each tick, every 1000 ms, runs the same single read as the Read button but shows no
        /// result message. The timer turns itself off when the mode drops below 2 or the form is
        /// closing.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (frmParentPE.communictionMode < 2|| bBreak == true)
            {
                timer1.Enabled = false;
                return;
            }
            
            frmParentPE.bReadAdcDone = false;
            frmParentPE.communictionMode = 20;
            frmParentPE.ReadSmudgeResult();
            while (!frmParentPE.bReadAdcDone&& frmParentPE.communictionMode == 20)
            {
                System.Threading.Thread.Sleep(10);
                Application.DoEvents();
            }
            pz0.Visible = true;
            pz1.Visible = true;
            pz2.Visible = true;
            pz3.Visible = true;
            pz4.Visible = true;
            pz5.Visible = true;
            pz6.Visible = true;
            pz7.Visible = true;
            pz8.Visible = true;

            pz0.Image = iADCResult[0] == 0 ? RALTAVEL.Properties.Resources.WDG : RALTAVEL.Properties.Resources.WDR;
            pz1.Image = iADCResult[1] == 0 ? RALTAVEL.Properties.Resources.WDG : RALTAVEL.Properties.Resources.WDR;
            pz2.Image = iADCResult[2] == 0 ? RALTAVEL.Properties.Resources.WDG : RALTAVEL.Properties.Resources.WDR;
            pz3.Image = iADCResult[3] == 0 ? RALTAVEL.Properties.Resources.WDG : RALTAVEL.Properties.Resources.WDR;
            pz4.Image = iADCResult[4] == 0 ? RALTAVEL.Properties.Resources.WDG : RALTAVEL.Properties.Resources.WDR;
            pz5.Image = iADCResult[5] == 0 ? RALTAVEL.Properties.Resources.WDG : RALTAVEL.Properties.Resources.WDR;
            pz6.Image = iADCResult[6] == 0 ? RALTAVEL.Properties.Resources.WDG : RALTAVEL.Properties.Resources.WDR;
            pz7.Image = iADCResult[7] == 0 ? RALTAVEL.Properties.Resources.WDG : RALTAVEL.Properties.Resources.WDR;
            pz8.Image = iADCResult[8] == 0 ? RALTAVEL.Properties.Resources.WDG : RALTAVEL.Properties.Resources.WDR;
            pz9.Image = iADCResult[9] == 0 ? RALTAVEL.Properties.Resources.WDG : RALTAVEL.Properties.Resources.WDR;
            // Checked again because the form may start closing during the DoEvents wait above.
            if (bBreak == true)
            {
                timer1.Enabled = false;
            }

        }
        /// <summary>
        /// 实时刷新窗口脏污检测结果
        /// </summary>
        private void RefreshStatusFunc()
        {
            // Any exception ends the thread quietly through the empty handler, for example when
            // Invoke fails because the form's handle is gone.
            try
            {
                // Invoke runs each block on the UI thread and returns only after it finishes. This
                // keeps control access on the controls' own thread and makes each step finish
                // before the next one starts.
                this.myDelegateWithoutParameter = () => 
                {
                    pz0.Visible = true;
                    pz1.Visible = true;
                    pz2.Visible = true;
                    pz3.Visible = true;
                    pz4.Visible = true;
                    pz5.Visible = true;
                    pz6.Visible = true;
                    pz7.Visible = true;
                    pz8.Visible = true;
                };
                this.Invoke(myDelegateWithoutParameter);

                // Each pass sets the mode back to 20, so a mode the parent set in between does not
                // stop the polling. Only bBreak does. The pass starts on the UI thread, so it cannot
                // change the mode and done flags while Read or Calibrate checks them there.
                while (!bBreak)
                {
                    myDelegateWithoutParameter = () =>
                    {
                        frmParentPE.bReadAdcDone = false;
                        frmParentPE.communictionMode = 20;
                        frmParentPE.ReadSmudgeResult();
                    };
                    this.Invoke(myDelegateWithoutParameter);
                    // This polls every 500 ms. It stops when the parent marks the read as done,
                    // moves the mode away from 20 or the form is closing.
                    while (!frmParentPE.bReadAdcDone && frmParentPE.communictionMode == 20 && !bBreak)
                    {
                        System.Threading.Thread.Sleep(500);
                    }

                    // Redraws all ten zones from the shared result array after every wait, even
                    // when the wait ended because bBreak was set.
                    myDelegateWithoutParameter = () =>
                    {
                        pz0.Image = iADCResult[0] == 0 ? RALTAVEL.Properties.Resources.WDG : RALTAVEL.Properties.Resources.WDR;
                        pz1.Image = iADCResult[1] == 0 ? RALTAVEL.Properties.Resources.WDG : RALTAVEL.Properties.Resources.WDR;
                        pz2.Image = iADCResult[2] == 0 ? RALTAVEL.Properties.Resources.WDG : RALTAVEL.Properties.Resources.WDR;
                        pz3.Image = iADCResult[3] == 0 ? RALTAVEL.Properties.Resources.WDG : RALTAVEL.Properties.Resources.WDR;
                        pz4.Image = iADCResult[4] == 0 ? RALTAVEL.Properties.Resources.WDG : RALTAVEL.Properties.Resources.WDR;
                        pz5.Image = iADCResult[5] == 0 ? RALTAVEL.Properties.Resources.WDG : RALTAVEL.Properties.Resources.WDR;
                        pz6.Image = iADCResult[6] == 0 ? RALTAVEL.Properties.Resources.WDG : RALTAVEL.Properties.Resources.WDR;
                        pz7.Image = iADCResult[7] == 0 ? RALTAVEL.Properties.Resources.WDG : RALTAVEL.Properties.Resources.WDR;
                        pz8.Image = iADCResult[8] == 0 ? RALTAVEL.Properties.Resources.WDG : RALTAVEL.Properties.Resources.WDR;
                        pz9.Image = iADCResult[9] == 0 ? RALTAVEL.Properties.Resources.WDG : RALTAVEL.Properties.Resources.WDR;
                    };
                    this.Invoke(myDelegateWithoutParameter);
                }

            }
            catch
            {

            }
        }

        private void frmWindowSmudge_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Both the worker loop and the timer stop on this flag. The worker sees it at its
                // next 500 ms poll.
                bBreak = true;
            }
            catch
            {

            }
        }
    }
}
