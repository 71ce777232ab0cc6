/*
 * A bordered panel with two checked boxes and two arrow images and no warning icons. AppLang
 * changes the calling thread's UI culture and reapplies the localized designer properties to these
 * four controls.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;
using System.Resources;
namespace RALTAVEL
{
    public partial class SignalAssociationViewForPP : UserControl
    {
        public SignalAssociationViewForPP()
        {
            InitializeComponent();
        }
        public void AppLang(string lang, ComponentResourceManager resources1)
        {

            // Changes the UI culture of the whole thread, not only this control.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(lang);
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SignalAssociationViewForPP));
            resources.ApplyResources(this.pctrBx_arrow_toOSSD2_pp, "pctrBx_arrow_toOSSD2_pp");
            resources.ApplyResources(this.pctrBx_arrow_toOSSD1_pp, "pctrBx_arrow_toOSSD1_pp");
            resources.ApplyResources(this.chckBx_association_signal_ossd2_pp, "chckBx_association_signal_ossd2_pp");
            resources.ApplyResources(this.chckBx_association_signal_ossd1_pp, "chckBx_association_signal_ossd1_pp");

            this.Update();
        }
    }
}
