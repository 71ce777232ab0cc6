/*
 * Hosts one EncoderNaturePanel and one DoubleEncoderNaturePanel side by side and seeds them with
 * encoder parameters and the saved speed ranges. Two labels show the latest validation message and
 * the ranges the form keeps. Every validation event from either panel goes to ShowError.
 * LimitingSpeedChanged copies a panel's limits into the form's fields, but only the ones the panel
 * reports as inside its limit. The language buttons reapply each panel's resources and then set
 * the encoder names and the range text again, since both depend on lang.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using UIControls;

namespace UIControlsExample
{
    /// <summary>
    /// 宿主窗体：只做宿主的部分——InitData、SetEncoderInfo、经 AppLang 切换语言、显示面板给出的 errInfo，
    /// 并在速度限制未越界时保存面板的速度范围。
    /// </summary>
    public class ExampleForm : Form
    {
        private readonly EncoderNaturePanel encoderPanel = new EncoderNaturePanel();
        private readonly DoubleEncoderNaturePanel doubleEncoderPanel = new DoubleEncoderNaturePanel();
        private readonly Label lblError = new Label();
        private readonly Label lblLimits = new Label();
        /// <summary>
        /// Remembers which sender raised the message on display, so an empty errInfo from a
        /// different box does not clear it.
        /// </summary>
        private object errorSender;
        private string lang;

        // 宿主保存的速度范围（mm/s），比临界速度 ±20000 窄。
        private int minSpeed1 = -15000, maxSpeed1 = 15000;
        private int minSpeed2 = -12000, maxSpeed2 = 12000;

        public ExampleForm(string lang)
        {
            this.lang = lang;
            Text = "UIControls";
            ClientSize = new Size(970, 470);

            encoderPanel.Location = new Point(10, 10);
            encoderPanel.Size = new Size(470, 260);
            doubleEncoderPanel.Location = new Point(490, 10);
            doubleEncoderPanel.Size = new Size(470, 380);

            Button btChinese = new Button { Text = "中文", Location = new Point(10, 290), Size = new Size(80, 26) };
            Button btEnglish = new Button { Text = "English", Location = new Point(100, 290), Size = new Size(80, 26) };
            btChinese.Click += (s, e) => ChangeLanguage("zh-CN");
            btEnglish.Click += (s, e) => ChangeLanguage("en");

            lblLimits.Location = new Point(10, 330);
            lblLimits.Size = new Size(470, 40);
            lblError.Location = new Point(10, 400);
            lblError.Size = new Size(950, 60);
            lblError.ForeColor = Color.Red;

            Controls.AddRange(new Control[] { encoderPanel, doubleEncoderPanel, btChinese, btEnglish, lblLimits, lblError });

            encoderPanel.InitData(100, 10, 120, 10, 25, minSpeed1, maxSpeed1);
            // The twelve arguments are pulse and travel for four encoders, the two tolerances,
            // then min and max speed. The ratios are 10, 10, 15 and 10, so all four encoders pass.
            // Their velocities are 20000, 20000, 13333 and 20000, which makes the critical
            // velocity 13333, and ±12000 lies inside it.
            doubleEncoderPanel.InitData(100, 10, 100, 10, 150, 10, 100, 10, 25, 25, minSpeed2, maxSpeed2);
            SetEncoderNames();
            ShowLimits();

            encoderPanel.onSubFocusLeave += (s, e, errInfo) => ShowError(s, errInfo);
            encoderPanel.onSubEnterKeyDown += (s, e, errInfo) => ShowError(s, errInfo);
            encoderPanel.speedToleranceChanged += (s, e, errInfo) => ShowError(s, errInfo);
            // The double panel passes the text box that was checked as the sender, and ShowError
            // uses it to tell messages apart.
            doubleEncoderPanel.onSubFocusLeave += (s, e, errInfo) => ShowError(s, errInfo);
            doubleEncoderPanel.onSubEnterKeyDown += (s, e, errInfo) => ShowError(s, errInfo);
            doubleEncoderPanel.speedToleranceChanged += (s, e, errInfo) => ShowError(s, errInfo);

            // 面板检查过速度限制后，未越界的值才由宿主保存。
            encoderPanel.LimitingSpeedChanged += (s, e) =>
            {
                if (!encoderPanel.MinSpeedOutOfLimit) minSpeed1 = encoderPanel.MinSpeed;
                if (!encoderPanel.MaxSpeedOutOfLimit) maxSpeed1 = encoderPanel.MaxSpeed;
                ShowLimits();
            };
            doubleEncoderPanel.LimitingSpeedChanged += (s, e) =>
            {
                if (!doubleEncoderPanel.MinSpeedOutOfLimit) minSpeed2 = doubleEncoderPanel.MinSpeed;
                if (!doubleEncoderPanel.MaxSpeedOutOfLimit) maxSpeed2 = doubleEncoderPanel.MaxSpeed;
                ShowLimits();
            };
        }

        private void ChangeLanguage(string newLang)
        {
            lang = newLang;
            // A new ComponentResourceManager is built from the panel type on each switch. The
            // double panel's AppLang also sets the thread's UI culture.
            encoderPanel.AppLang(lang, new ComponentResourceManager(typeof(EncoderNaturePanel)));
            doubleEncoderPanel.AppLang(lang, new ComponentResourceManager(typeof(DoubleEncoderNaturePanel)));
            // AppLang 重新应用资源中的说明文字，所以编码器名称要再设一次。
            SetEncoderNames();
            ShowLimits();
        }

        private void SetEncoderNames()
        {
            // Any lang other than "en" gives the Chinese names.
            bool en = lang == "en";
            encoderPanel.SetEncoderInfo(en ? "Left" : "左轮", en ? "Right" : "右轮");
            doubleEncoderPanel.SetEncoderInfo(en ? "Left 1" : "左轮1", en ? "Right 1" : "右轮1", en ? "Left 2" : "左轮2", en ? "Right 2" : "右轮2");
        }

        private void ShowError(object sender, string errInfo)
        {
            // A non-empty message always replaces the one shown and its sender becomes the owner.
            // An empty message clears the label only when it comes from that same sender, so
            // fixing one box leaves another box's error on screen.
            if (errInfo != "")
            {
                errorSender = sender;
                lblError.Text = errInfo;
            }
            else if (sender == errorSender)
            {
                errorSender = null;
                lblError.Text = "";
            }
        }

        private void ShowLimits()
        {
            // The format depends on lang, so ShowLimits runs again after each language switch.
            string fmt = lang == "en" ? "Kept speed range: {0} … {1} mm/s" : "保存的速度范围：{0} … {1} mm/s";
            lblLimits.Text = string.Format(fmt, minSpeed1, maxSpeed1) + "\n" + string.Format(fmt, minSpeed2, maxSpeed2);
        }
    }
}
