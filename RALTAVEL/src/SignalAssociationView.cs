/*
 * Shows three checked boxes with arrow images and two warning icons that callers switch on or off
 * through SetErrorSymbolForAlrm1, SetErrorSymbolForAlrm2 and ResetDisplay. Hovering a visible
 * warning icon attaches a tip text from the project resources. AppLang switches the calling
 * thread's UI culture and re-reads the designer's localized properties for each child control.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;
using System.Resources;
namespace RALTAVEL
{
    public partial class SignalAssociationView : UserControl
    {
        // One tip for both warning icons, reused on every hover and released with the view.
        private readonly ToolTip tt = new ToolTip();

        public SignalAssociationView()
        {
            InitializeComponent();
            // The tip is not added to the designer's components container, so this handler
            // disposes it together with the view.
            Disposed += (s, e) => tt.Dispose();
        }

        private void pictureBox_sav_warning_alarm1_MouseHover(object sender, EventArgs e)
        {
            // A hidden icon gets no tip attached.
            if (false == pictureBox_sav_warning_alarm1.Visible)
                return;

            tt.SetToolTip(pictureBox_sav_warning_alarm1, Properties.Resources.alarm1WithoutAlarmSignal);
        }
        private void pictureBox_sav_warning_alarm2_MouseHover(object sender, EventArgs e)
        {
            if (false == pictureBox_sav_warning_alarm2.Visible)
                return;

            tt.SetToolTip(pictureBox_sav_warning_alarm2, Properties.Resources.alarm2WithoutAlarmSignal);
        }
        /// <summary>
        /// Any positive value shows the icon and zero or any negative value hides it, e.g. 2 shows
        /// it and -1 hides it.
        /// </summary>
        public void SetErrorSymbolForAlrm1(int nErrorType)
        {
            //nErrorType==0 : Alarm1設定なし　
            //nErrorType==1 : Alarm_AND設定あり＆Same信号線割り当て
            if (nErrorType <= 0)
                pictureBox_sav_warning_alarm1.Visible = false;
            else
                pictureBox_sav_warning_alarm1.Visible = true;
        }

        public void SetErrorSymbolForAlrm2(int nErrorType)
        {
            if (nErrorType <= 0)
                pictureBox_sav_warning_alarm2.Visible = false;
            else
                pictureBox_sav_warning_alarm2.Visible = true;
        }
        /// <summary>
        /// Hides both warning icons but leaves the check boxes unchanged.
        /// </summary>
        public void ResetDisplay()
        {
            pictureBox_sav_warning_alarm1.Visible = false;
            pictureBox_sav_warning_alarm2.Visible = false;
        }
        public void AppLang(string lang, ComponentResourceManager resources1)
        {

            // The culture is set on the whole calling thread, so later resource lookups on it also
            // use this language; an unknown culture name makes the CultureInfo constructor throw.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(lang);
            // A new manager is built after the culture change, and ApplyResources without a
            // culture argument reads from the current UI culture.
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SignalAssociationView));
            resources.ApplyResources(this.chckBx_association_signal_ossd1, "chckBx_association_signal_ossd1");
            resources.ApplyResources(this.chckBx_association_signal_alarm1, "chckBx_association_signal_alarm1");
            resources.ApplyResources(this.chckBx_association_signal_alarm2, "chckBx_association_signal_alarm2");
            resources.ApplyResources(this.pctrBx_arrow_toOSSD1, "pctrBx_arrow_toOSSD1");
            resources.ApplyResources(this.pctrBx_arrow_toAlarm1, "pctrBx_arrow_toAlarm1");
            resources.ApplyResources(this.pctrBx_arrow_toAlarm2, "pctrBx_arrow_toAlarm2");
            resources.ApplyResources(this.pictureBox_sav_warning_alarm1, "pictureBox_sav_warning_alarm1");           
            resources.ApplyResources(this.pictureBox_sav_warning_alarm2, "pictureBox_sav_warning_alarm2");               

            // Repaints the invalidated areas at once.
            this.Update();
        }
    }
}
