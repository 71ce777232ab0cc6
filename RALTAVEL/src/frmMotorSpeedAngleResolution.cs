/*
 * Lets the user view and edit two linked device parameters, a motor speed and an angle resolution,
 * held in fppe.ps.devicePars, the parameter object owned by the parent form. Each speed has its
 * own fixed list of allowed resolutions. initialTool selects the stored speed, rebuilds the
 * resolution list for it and selects the stored resolution; it runs at construction, after a speed
 * change and after each device exchange. The two SelectionChangeCommitted handlers write the
 * user's choices straight back into the shared object, correcting the resolution when the new
 * speed does not offer it. The read and write buttons clear fppe.bDone, set fppe.communictionMode
 * to a request code, call the parent's read or write method, then wait on bDone while pumping
 * messages before refreshing the combos and reporting the outcome.
 */
using System;
using System.Windows.Forms;

namespace RALTAVEL
{
    public partial class frmMotorSpeedAngleResolution : Form
    {

        /// <summary>
        /// Parent form whose ps.devicePars holds the values edited here and whose bDone and
        /// communictionMode fields coordinate each device request; this form keeps no copy of its
        /// own, so every change lands directly in the parent's object.
        /// </summary>
        private frmMainPE fppe;

        /// <summary>
        /// fppe must be assigned before initialTool runs because initialTool reads
        /// fppe.ps.devicePars. InitializeComponent must also come first because initialTool fills
        /// controls that it creates. The combos therefore already show the stored values when the
        /// form first appears.
        /// </summary>
        public frmMotorSpeedAngleResolution(frmMainPE frmParent)
        {
            fppe = frmParent;
            InitializeComponent();

            // Setting SelectedIndex in code does not raise SelectionChangeCommitted, which fires
            // only on a user change, so this first fill writes nothing back to devicePars.
            initialTool();
        }

        /// <summary>
        /// Left empty; all controls are filled in the constructor, so nothing more happens when the
        /// form loads.
        /// </summary>
        private void frmMotorSpeedAngleResolution_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Pushes the stored speed and resolution into the two combos. Each speed case sets the
        /// cmbMotorSpeed index (10, 15, 20, 25, 30, 40 and 50 give 0 through 6), clears and refills
        /// cmbAngleResolution with that speed's list, then finds the stored resolution by exact
        /// double equality against the same literals the handlers assign. Example: speed 20 with
        /// resolution 0.096 gives speed index 2 and resolution index 3.
        /// </summary>
        private void initialTool()
        {
            // A speed other than the seven listed falls to default and changes neither combo, so
            // cmbAngleResolution keeps whatever items it already had, from the designer resources
            // or an earlier fill.
            switch (fppe.ps.devicePars.MotorSpeed)
            {
                case 10:
                    cmbMotorSpeed.SelectedIndex = 0;
                    // Clearing first keeps the list from growing, since this method runs again
                    // after every speed change and device exchange.
                    cmbAngleResolution.Items.Clear();
                    // Eleven entries, each a multiple of 0.012 (1, 2, 3, 4, 5, 6, 8, 10, 20, 30
                    // and 40 times). The text is for display only; the position links it to the
                    // value tested below, so "0.060" at index 4 pairs with 0.06.
                    cmbAngleResolution.Items.Add("0.012");
                    cmbAngleResolution.Items.Add("0.024");
                    cmbAngleResolution.Items.Add("0.036");
                    cmbAngleResolution.Items.Add("0.048");
                    cmbAngleResolution.Items.Add("0.060");
                    cmbAngleResolution.Items.Add("0.072");
                    cmbAngleResolution.Items.Add("0.096");
                    cmbAngleResolution.Items.Add("0.120");
                    cmbAngleResolution.Items.Add("0.240");
                    cmbAngleResolution.Items.Add("0.360");
                    cmbAngleResolution.Items.Add("0.480");
                    // Equality holds because the handlers store these exact literals. A value from
                    // another source that differs in its last bits, such as 0.0120000001, matches
                    // none of the tests and lands on index 10.
                    if (fppe.ps.devicePars.AngleResolution == 0.012)
                    {
                        cmbAngleResolution.SelectedIndex = 0;
                    }
                    else if (fppe.ps.devicePars.AngleResolution == 0.024)
                    {
                        cmbAngleResolution.SelectedIndex = 1;
                    }
                    else if (fppe.ps.devicePars.AngleResolution == 0.036)
                    {
                        cmbAngleResolution.SelectedIndex = 2;
                    }
                    else if (fppe.ps.devicePars.AngleResolution == 0.048)
                    {
                        cmbAngleResolution.SelectedIndex = 3;
                    }
                    else if (fppe.ps.devicePars.AngleResolution == 0.06)
                    {
                        cmbAngleResolution.SelectedIndex = 4;
                    }
                    else if (fppe.ps.devicePars.AngleResolution == 0.072)
                    {
                        cmbAngleResolution.SelectedIndex = 5;
                    }
                    else if (fppe.ps.devicePars.AngleResolution == 0.096)
                    {
                        cmbAngleResolution.SelectedIndex = 6;
                    }
                    else if (fppe.ps.devicePars.AngleResolution == 0.12)
                    {
                        cmbAngleResolution.SelectedIndex = 7;
                    }
                    else if (fppe.ps.devicePars.AngleResolution == 0.24)
                    {
                        cmbAngleResolution.SelectedIndex = 8;
                    }
                    else if (fppe.ps.devicePars.AngleResolution == 0.36)
                    {
                        cmbAngleResolution.SelectedIndex = 9;
                    }
                    else
                    {
                        // Also reached by any value not tested above, so the stored value is left
                        // as it is while the list shows 0.480.
                        cmbAngleResolution.SelectedIndex = 10;
                    }
                    break;
                // Nine entries for speed 15, each a multiple of 0.02 (1, 2, 3, 4, 5, 6, 12, 18 and
                // 24 times); their positions must stay in step with case 15 of both handlers
                // below.
                case 15:
                    cmbMotorSpeed.SelectedIndex = 1;
                    cmbAngleResolution.Items.Clear();
                    cmbAngleResolution.Items.Add("0.020");
                    cmbAngleResolution.Items.Add("0.040");
                    cmbAngleResolution.Items.Add("0.060");
                    cmbAngleResolution.Items.Add("0.080");
                    cmbAngleResolution.Items.Add("0.100");
                    cmbAngleResolution.Items.Add("0.120");
                    cmbAngleResolution.Items.Add("0.240");
                    cmbAngleResolution.Items.Add("0.360");
                    cmbAngleResolution.Items.Add("0.480");
                    if (fppe.ps.devicePars.AngleResolution == 0.02)
                    {
                        cmbAngleResolution.SelectedIndex = 0;
                    }
                    else if (fppe.ps.devicePars.AngleResolution == 0.04)
                    {
                        cmbAngleResolution.SelectedIndex = 1;
                    }
                    else if (fppe.ps.devicePars.AngleResolution == 0.06)
                    {
                        cmbAngleResolution.SelectedIndex = 2;
                    }
                    else if (fppe.ps.devicePars.AngleResolution == 0.08)
                    {
                        cmbAngleResolution.SelectedIndex = 3;
                    }
                    else if (fppe.ps.devicePars.AngleResolution == 0.1)
                    {
                        cmbAngleResolution.SelectedIndex = 4;
                    }
                    else if (fppe.ps.devicePars.AngleResolution == 0.12)
                    {
                        cmbAngleResolution.SelectedIndex = 5;
                    }
                    else if (fppe.ps.devicePars.AngleResolution == 0.24)
                    {
                        cmbAngleResolution.SelectedIndex = 6;
                    }
                    else if (fppe.ps.devicePars.AngleResolution == 0.36)
                    {
                        cmbAngleResolution.SelectedIndex = 7;
                    }
                    else
                    {
                        cmbAngleResolution.SelectedIndex = 8;
                    }
                    break;
                // Eight entries, multiples of 0.024 (1, 2, 3, 4, 5, 10, 15 and 20 times); an
                // unmatched stored value selects index 7, 0.480.
                case 20:
                    cmbMotorSpeed.SelectedIndex = 2;
                    cmbAngleResolution.Items.Clear();
                    cmbAngleResolution.Items.Add("0.024");
                    cmbAngleResolution.Items.Add("0.048");
                    cmbAngleResolution.Items.Add("0.072");
                    cmbAngleResolution.Items.Add("0.096");
                    cmbAngleResolution.Items.Add("0.120");
                    cmbAngleResolution.Items.Add("0.240");
                    cmbAngleResolution.Items.Add("0.360");
                    cmbAngleResolution.Items.Add("0.480");
                    if (fppe.ps.devicePars.AngleResolution == 0.024)
                    {
                        cmbAngleResolution.SelectedIndex = 0;
                    }
                    else if (fppe.ps.devicePars.AngleResolution == 0.048)
                    {
                        cmbAngleResolution.SelectedIndex = 1;
                    }
                    else if (fppe.ps.devicePars.AngleResolution == 0.072)
                    {
                        cmbAngleResolution.SelectedIndex = 2;
                    }
                    else if (fppe.ps.devicePars.AngleResolution == 0.096)
                    {
                        cmbAngleResolution.SelectedIndex = 3;
                    }
                    else if (fppe.ps.devicePars.AngleResolution == 0.12)
                    {
                        cmbAngleResolution.SelectedIndex = 4;
                    }
                    else if (fppe.ps.devicePars.AngleResolution == 0.24)
                    {
                        cmbAngleResolution.SelectedIndex = 5;
                    }
                    else if (fppe.ps.devicePars.AngleResolution == 0.36)
                    {
                        cmbAngleResolution.SelectedIndex = 6;
                    }
                    else
                    {
                        cmbAngleResolution.SelectedIndex = 7;
                    }
                    break;
                // Seven entries, multiples of 0.03 (1, 2, 3, 4, 8, 12 and 16 times).
                case 25:
                    cmbMotorSpeed.SelectedIndex = 3;
                    cmbAngleResolution.Items.Clear();
                    cmbAngleResolution.Items.Add("0.030");
                    cmbAngleResolution.Items.Add("0.060");
                    cmbAngleResolution.Items.Add("0.090");
                    cmbAngleResolution.Items.Add("0.120");
                    cmbAngleResolution.Items.Add("0.240");
                    cmbAngleResolution.Items.Add("0.360");
                    cmbAngleResolution.Items.Add("0.480");
                    if (fppe.ps.devicePars.AngleResolution == 0.03)
                    {
                        cmbAngleResolution.SelectedIndex = 0;
                    }
                    else if (fppe.ps.devicePars.AngleResolution == 0.06)
                    {
                        cmbAngleResolution.SelectedIndex = 1;
                    }
                    else if (fppe.ps.devicePars.AngleResolution == 0.09)
                    {
                        cmbAngleResolution.SelectedIndex = 2;
                    }
                    else if (fppe.ps.devicePars.AngleResolution == 0.12)
                    {
                        cmbAngleResolution.SelectedIndex = 3;
                    }
                    else if (fppe.ps.devicePars.AngleResolution == 0.24)
                    {
                        cmbAngleResolution.SelectedIndex = 4;
                    }
                    else if (fppe.ps.devicePars.AngleResolution == 0.36)
                    {
                        cmbAngleResolution.SelectedIndex = 5;
                    }
                    else
                    {
                        cmbAngleResolution.SelectedIndex = 6;
                    }
                    break;
                // Seven entries for speed 30; 0.080 is absent, so the list steps from 0.040
                // straight to 0.120 at index 1.
                case 30:
                    cmbMotorSpeed.SelectedIndex = 4;
                    cmbAngleResolution.Items.Clear();
                    cmbAngleResolution.Items.Add("0.040");
                    cmbAngleResolution.Items.Add("0.120");
                    cmbAngleResolution.Items.Add("0.160");
                    cmbAngleResolution.Items.Add("0.200");
                    cmbAngleResolution.Items.Add("0.240");
                    cmbAngleResolution.Items.Add("0.360");
                    cmbAngleResolution.Items.Add("0.480");
                    if (fppe.ps.devicePars.AngleResolution == 0.04)
                    {
                        cmbAngleResolution.SelectedIndex = 0;
                    }
                    else if (fppe.ps.devicePars.AngleResolution == 0.12)
                    {
                        cmbAngleResolution.SelectedIndex = 1;
                    }
                    else if (fppe.ps.devicePars.AngleResolution == 0.16)
                    {
                        cmbAngleResolution.SelectedIndex = 2;
                    }
                    else if (fppe.ps.devicePars.AngleResolution == 0.2)
                    {
                        cmbAngleResolution.SelectedIndex = 3;
                    }
                    else if (fppe.ps.devicePars.AngleResolution == 0.24)
                    {
                        cmbAngleResolution.SelectedIndex = 4;
                    }
                    else if (fppe.ps.devicePars.AngleResolution == 0.36)
                    {
                        cmbAngleResolution.SelectedIndex = 5;
                    }
                    else
                    {
                        cmbAngleResolution.SelectedIndex = 6;
                    }
                    break;
                // Only four entries at speed 40, and 0.360 is not among them, so a stored 0.36
                // falls through to index 3 and shows 0.480 here.
                case 40:
                    cmbMotorSpeed.SelectedIndex = 5;
                    cmbAngleResolution.Items.Clear();
                    cmbAngleResolution.Items.Add("0.048");
                    cmbAngleResolution.Items.Add("0.144");
                    cmbAngleResolution.Items.Add("0.240");
                    cmbAngleResolution.Items.Add("0.480");
                    if (fppe.ps.devicePars.AngleResolution == 0.048)
                    {
                        cmbAngleResolution.SelectedIndex = 0;
                    }
                    else if (fppe.ps.devicePars.AngleResolution == 0.144)
                    {
                        cmbAngleResolution.SelectedIndex = 1;
                    }
                    else if (fppe.ps.devicePars.AngleResolution == 0.24)
                    {
                        cmbAngleResolution.SelectedIndex = 2;
                    }
                    else
                    {
                        cmbAngleResolution.SelectedIndex = 3;
                    }
                    break;
                // Six entries, multiples of 0.06 (1, 2, 3, 4, 6 and 8 times).
                case 50:
                    cmbMotorSpeed.SelectedIndex = 6;
                    cmbAngleResolution.Items.Clear();
                    cmbAngleResolution.Items.Add("0.060");
                    cmbAngleResolution.Items.Add("0.120");
                    cmbAngleResolution.Items.Add("0.180");
                    cmbAngleResolution.Items.Add("0.240");
                    cmbAngleResolution.Items.Add("0.360");
                    cmbAngleResolution.Items.Add("0.480");
                    if (fppe.ps.devicePars.AngleResolution == 0.06)
                    {
                        cmbAngleResolution.SelectedIndex = 0;
                    }
                    else if (fppe.ps.devicePars.AngleResolution == 0.12)
                    {
                        cmbAngleResolution.SelectedIndex = 1;
                    }
                    else if (fppe.ps.devicePars.AngleResolution == 0.18)
                    {
                        cmbAngleResolution.SelectedIndex = 2;
                    }
                    else if (fppe.ps.devicePars.AngleResolution == 0.24)
                    {
                        cmbAngleResolution.SelectedIndex = 3;
                    }
                    else if (fppe.ps.devicePars.AngleResolution == 0.36)
                    {
                        cmbAngleResolution.SelectedIndex = 4;
                    }
                    else
                    {
                        cmbAngleResolution.SelectedIndex = 5;
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Handles a user pick of speed. The chosen index sets MotorSpeed (0 through 6 give 10, 15,
        /// 20, 25, 30, 40 and 50). If the current resolution is not in the new speed's list, it is
        /// replaced by that list's first entry; otherwise it is kept. Example: speed 10 at 0.036
        /// switched to 20 becomes 0.024, index 0, while speed 10 at 0.12 switched to 30 keeps 0.12,
        /// index 1.
        /// </summary>
        private void cmbMotorSpeed_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // The empty catch swallows any exception without notice, so an assignment made before
            // the failure stays in devicePars and the combos may not be refreshed.
            try
            {
                switch (cmbMotorSpeed.SelectedIndex)
                {
                    case 0:
                        fppe.ps.devicePars.MotorSpeed = 10;
                        // These values must match the items initialTool adds for speed 10, with
                        // the same literals. An entry present in one place but not the other would
                        // be reset here yet shown there, or the reverse.
                        if (fppe.ps.devicePars.AngleResolution != 0.012 && fppe.ps.devicePars.AngleResolution != 0.024
                            && fppe.ps.devicePars.AngleResolution != 0.036 && fppe.ps.devicePars.AngleResolution != 0.048
                            && fppe.ps.devicePars.AngleResolution != 0.06 && fppe.ps.devicePars.AngleResolution != 0.072
                            && fppe.ps.devicePars.AngleResolution != 0.096 && fppe.ps.devicePars.AngleResolution != 0.12
                            && fppe.ps.devicePars.AngleResolution != 0.24 && fppe.ps.devicePars.AngleResolution != 0.36
                            && fppe.ps.devicePars.AngleResolution != 0.48)
                        {
                            fppe.ps.devicePars.AngleResolution = 0.012;
                        }
                        break;
                    case 1:
                        fppe.ps.devicePars.MotorSpeed = 15;
                        if (fppe.ps.devicePars.AngleResolution != 0.02 && fppe.ps.devicePars.AngleResolution != 0.04
                            && fppe.ps.devicePars.AngleResolution != 0.06 && fppe.ps.devicePars.AngleResolution != 0.08
                            && fppe.ps.devicePars.AngleResolution != 0.1 && fppe.ps.devicePars.AngleResolution != 0.12
                            && fppe.ps.devicePars.AngleResolution != 0.24 && fppe.ps.devicePars.AngleResolution != 0.36
                            && fppe.ps.devicePars.AngleResolution != 0.48)
                        {
                            fppe.ps.devicePars.AngleResolution = 0.02;
                        }
                        break;
                    case 2:
                        fppe.ps.devicePars.MotorSpeed = 20;
                        // Speed 20 offers neither 0.012, 0.036 nor 0.06, so a resolution carried
                        // over from speed 10 with one of those values resets to 0.024.
                        if (fppe.ps.devicePars.AngleResolution != 0.024 && fppe.ps.devicePars.AngleResolution != 0.048
                            && fppe.ps.devicePars.AngleResolution != 0.072 && fppe.ps.devicePars.AngleResolution != 0.096
                            && fppe.ps.devicePars.AngleResolution != 0.12 && fppe.ps.devicePars.AngleResolution != 0.24
                            && fppe.ps.devicePars.AngleResolution != 0.36 && fppe.ps.devicePars.AngleResolution != 0.48)
                        {
                            fppe.ps.devicePars.AngleResolution = 0.024;
                        }
                        break;
                    case 3:
                        fppe.ps.devicePars.MotorSpeed = 25;
                        if (fppe.ps.devicePars.AngleResolution != 0.03 && fppe.ps.devicePars.AngleResolution != 0.06
                            && fppe.ps.devicePars.AngleResolution != 0.09 && fppe.ps.devicePars.AngleResolution != 0.12
                            && fppe.ps.devicePars.AngleResolution != 0.24 && fppe.ps.devicePars.AngleResolution != 0.36
                            && fppe.ps.devicePars.AngleResolution != 0.48)
                        {
                            fppe.ps.devicePars.AngleResolution = 0.03;
                        }
                        break;
                    case 4:
                        fppe.ps.devicePars.MotorSpeed = 30;
                        // 0.06, 0.08 and 0.1 are not in the speed 30 list, so any of them carried
                        // over from another speed resets to 0.04.
                        if (fppe.ps.devicePars.AngleResolution != 0.04 && fppe.ps.devicePars.AngleResolution != 0.12
                            && fppe.ps.devicePars.AngleResolution != 0.16 && fppe.ps.devicePars.AngleResolution != 0.2
                            && fppe.ps.devicePars.AngleResolution != 0.24 && fppe.ps.devicePars.AngleResolution != 0.36
                            && fppe.ps.devicePars.AngleResolution != 0.48)
                        {
                            fppe.ps.devicePars.AngleResolution = 0.04;
                        }
                        break;
                    case 5:
                        fppe.ps.devicePars.MotorSpeed = 40;
                        // At speed 40, 0.36 is not offered, so a 0.36 carried over from any other
                        // speed resets to 0.048.
                        if (fppe.ps.devicePars.AngleResolution != 0.048 && fppe.ps.devicePars.AngleResolution != 0.144
                            && fppe.ps.devicePars.AngleResolution != 0.24 && fppe.ps.devicePars.AngleResolution != 0.48)
                        {
                            fppe.ps.devicePars.AngleResolution = 0.048;
                        }
                        break;
                    case 6:
                        fppe.ps.devicePars.MotorSpeed = 50;
                        if (fppe.ps.devicePars.AngleResolution != 0.06 && fppe.ps.devicePars.AngleResolution != 0.12
                            && fppe.ps.devicePars.AngleResolution != 0.18 && fppe.ps.devicePars.AngleResolution != 0.24
                            && fppe.ps.devicePars.AngleResolution != 0.36 && fppe.ps.devicePars.AngleResolution != 0.48)
                        {
                            fppe.ps.devicePars.AngleResolution = 0.06;
                        }
                        break;
                    // An index outside 0 to 6 leaves MotorSpeed unchanged, though initialTool
                    // still runs and reapplies the stored values.
                    default:
                        break;
                }
                // Runs after the assignments so the rebuilt list and its selection match the speed
                // just stored and the possibly corrected resolution; the SelectedIndex changes it
                // makes raise no further commit event.
                initialTool();
            }
            catch { }

        }

        /// <summary>
        /// Handles a user pick of resolution by turning the selected position back into a value,
        /// using the same per-speed order that initialTool used to build the list. This holds
        /// because initialTool rebuilds the list after every speed change. Example: at speed 40,
        /// index 1 stores 0.144. The empty catch hides any exception.
        /// </summary>
        private void cmbAngleResolution_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                // With a speed outside the seven cases, the default branch stores nothing, so the
                // pick is ignored.
                switch (fppe.ps.devicePars.MotorSpeed)
                {
                    case 10:
                        if (cmbAngleResolution.SelectedIndex == 0)
                        {
                            fppe.ps.devicePars.AngleResolution = 0.012;
                        }
                        else if (cmbAngleResolution.SelectedIndex == 1)
                        {
                            fppe.ps.devicePars.AngleResolution = 0.024;
                        }
                        else if (cmbAngleResolution.SelectedIndex == 2)
                        {
                            fppe.ps.devicePars.AngleResolution = 0.036;
                        }
                        else if (cmbAngleResolution.SelectedIndex == 3)
                        {
                            fppe.ps.devicePars.AngleResolution = 0.048;
                        }
                        else if (cmbAngleResolution.SelectedIndex == 4)
                        {
                            fppe.ps.devicePars.AngleResolution = 0.06;
                        }
                        else if (cmbAngleResolution.SelectedIndex == 5)
                        {
                            fppe.ps.devicePars.AngleResolution = 0.072;
                        }
                        else if (cmbAngleResolution.SelectedIndex == 6)
                        {
                            fppe.ps.devicePars.AngleResolution = 0.096;
                        }
                        else if (cmbAngleResolution.SelectedIndex == 7)
                        {
                            fppe.ps.devicePars.AngleResolution = 0.12;
                        }
                        else if (cmbAngleResolution.SelectedIndex == 8)
                        {
                            fppe.ps.devicePars.AngleResolution = 0.24;
                        }
                        else if (cmbAngleResolution.SelectedIndex == 9)
                        {
                            fppe.ps.devicePars.AngleResolution = 0.36;
                        }
                        else
                        {
                            // Every index not tested above ends here: the last entry at speed 10,
                            // but also any index outside the list, so an index of -1 would store
                            // 0.48.
                            fppe.ps.devicePars.AngleResolution = 0.48;
                        }
                        break;
                    case 15:
                        if (cmbAngleResolution.SelectedIndex == 0)
                        {
                            fppe.ps.devicePars.AngleResolution = 0.02;
                        }
                        else if (cmbAngleResolution.SelectedIndex == 1)
                        {
                            fppe.ps.devicePars.AngleResolution = 0.04;
                        }
                        else if (cmbAngleResolution.SelectedIndex == 2)
                        {
                            fppe.ps.devicePars.AngleResolution = 0.06;
                        }
                        else if (cmbAngleResolution.SelectedIndex == 3)
                        {
                            fppe.ps.devicePars.AngleResolution = 0.08;
                        }
                        else if (cmbAngleResolution.SelectedIndex == 4)
                        {
                            fppe.ps.devicePars.AngleResolution = 0.1;
                        }
                        else if (cmbAngleResolution.SelectedIndex == 5)
                        {
                            fppe.ps.devicePars.AngleResolution = 0.12;
                        }
                        else if (cmbAngleResolution.SelectedIndex == 6)
                        {
                            fppe.ps.devicePars.AngleResolution = 0.24;
                        }
                        else if (cmbAngleResolution.SelectedIndex == 7)
                        {
                            fppe.ps.devicePars.AngleResolution = 0.36;
                        }
                        else
                        {
                            fppe.ps.devicePars.AngleResolution = 0.48;
                        }
                        break;
                    case 20:
                        if (cmbAngleResolution.SelectedIndex == 0)
                        {
                            fppe.ps.devicePars.AngleResolution = 0.024;
                        }
                        else if (cmbAngleResolution.SelectedIndex == 1)
                        {
                            fppe.ps.devicePars.AngleResolution = 0.048;
                        }
                        else if (cmbAngleResolution.SelectedIndex == 2)
                        {
                            fppe.ps.devicePars.AngleResolution = 0.072;
                        }
                        else if (cmbAngleResolution.SelectedIndex == 3)
                        {
                            fppe.ps.devicePars.AngleResolution = 0.096;
                        }
                        else if (cmbAngleResolution.SelectedIndex == 4)
                        {
                            fppe.ps.devicePars.AngleResolution = 0.12;
                        }
                        else if (cmbAngleResolution.SelectedIndex == 5)
                        {
                            fppe.ps.devicePars.AngleResolution = 0.24;
                        }
                        else if (cmbAngleResolution.SelectedIndex == 6)
                        {
                            fppe.ps.devicePars.AngleResolution = 0.36;
                        }
                        else
                        {
                            fppe.ps.devicePars.AngleResolution = 0.48;
                        }
                        break;
                    case 25:
                        if (cmbAngleResolution.SelectedIndex == 0)
                        {
                            fppe.ps.devicePars.AngleResolution = 0.03;
                        }
                        else if (cmbAngleResolution.SelectedIndex == 1)
                        {
                            fppe.ps.devicePars.AngleResolution = 0.06;
                        }
                        else if (cmbAngleResolution.SelectedIndex == 2)
                        {
                            fppe.ps.devicePars.AngleResolution = 0.09;
                        }
                        else if (cmbAngleResolution.SelectedIndex == 3)
                        {
                            fppe.ps.devicePars.AngleResolution = 0.12;
                        }
                        else if (cmbAngleResolution.SelectedIndex == 4)
                        {
                            fppe.ps.devicePars.AngleResolution = 0.24;
                        }
                        else if (cmbAngleResolution.SelectedIndex == 5)
                        {
                            fppe.ps.devicePars.AngleResolution = 0.36;
                        }
                        else
                        {
                            fppe.ps.devicePars.AngleResolution = 0.48;
                        }
                        break;
                    // Index 1 stores 0.12 rather than 0.08, matching the speed 30 list that skips
                    // from 0.040 to 0.120.
                    case 30:
                        if (cmbAngleResolution.SelectedIndex == 0)
                        {
                            fppe.ps.devicePars.AngleResolution = 0.04;
                        }
                        else if (cmbAngleResolution.SelectedIndex == 1)
                        {
                            fppe.ps.devicePars.AngleResolution = 0.12;
                        }
                        else if (cmbAngleResolution.SelectedIndex == 2)
                        {
                            fppe.ps.devicePars.AngleResolution = 0.16;
                        }
                        else if (cmbAngleResolution.SelectedIndex == 3)
                        {
                            fppe.ps.devicePars.AngleResolution = 0.2;
                        }
                        else if (cmbAngleResolution.SelectedIndex == 4)
                        {
                            fppe.ps.devicePars.AngleResolution = 0.24;
                        }
                        else if (cmbAngleResolution.SelectedIndex == 5)
                        {
                            fppe.ps.devicePars.AngleResolution = 0.36;
                        }
                        else
                        {
                            fppe.ps.devicePars.AngleResolution = 0.48;
                        }
                        break;
                    // Only four positions; index 3 and any index not tested give 0.48, matching
                    // the four items initialTool adds for speed 40.
                    case 40:
                        if (cmbAngleResolution.SelectedIndex == 0)
                        {
                            fppe.ps.devicePars.AngleResolution = 0.048;
                        }
                        else if (cmbAngleResolution.SelectedIndex == 1)
                        {
                            fppe.ps.devicePars.AngleResolution = 0.144;
                        }
                        else if (cmbAngleResolution.SelectedIndex == 2)
                        {
                            fppe.ps.devicePars.AngleResolution = 0.24;
                        }
                        else
                        {
                            fppe.ps.devicePars.AngleResolution = 0.48;
                        }
                        break;
                    case 50:
                        if (cmbAngleResolution.SelectedIndex == 0)
                        {
                            fppe.ps.devicePars.AngleResolution = 0.06;
                        }
                        else if (cmbAngleResolution.SelectedIndex == 1)
                        {
                            fppe.ps.devicePars.AngleResolution = 0.12;
                        }
                        else if (cmbAngleResolution.SelectedIndex == 2)
                        {
                            fppe.ps.devicePars.AngleResolution = 0.18;
                        }
                        else if (cmbAngleResolution.SelectedIndex == 3)
                        {
                            fppe.ps.devicePars.AngleResolution = 0.24;
                        }
                        else if (cmbAngleResolution.SelectedIndex == 4)
                        {
                            fppe.ps.devicePars.AngleResolution = 0.36;
                        }
                        else
                        {
                            fppe.ps.devicePars.AngleResolution = 0.48;
                        }
                        break;
                    // As in initialTool, an unlisted speed stores nothing.
                    default:
                        break;


                }
            }
            catch { }
        }

        /// <summary>
        /// Asks the parent to read the parameters from the device, then waits on the UI thread
        /// until fppe.bDone becomes true before showing the result.
        /// </summary>
        private void bnReadDevicePars_Click(object sender, EventArgs e)
        {
            try
            {
                // Cleared before the request starts, so a true left over from an earlier exchange
                // cannot end the wait at once.
                fppe.bDone = false;
                // The code is set before ReadDevicePars is called, and the same field is checked
                // after the wait to judge the outcome.
                fppe.communictionMode = 17;
                fppe.ReadDevicePars();
                // Each pass sleeps 10 ms and then lets DoEvents process queued messages, so the
                // form keeps repainting and accepting input, including further clicks, while it
                // waits.
                while (!fppe.bDone)
                {
                    System.Threading.Thread.Sleep(10);
                    Application.DoEvents();
                }
                // Refreshes the combos from fppe.ps.devicePars so whatever the exchange left there
                // is shown; it runs whether or not the mode shows success.
                initialTool();
                // A mode of 2 after the wait means the device answered; a failed request ends
                // with bDone but leaves the mode elsewhere. An exception shows its message.
                MessageBox.Show(fppe.communictionMode == 2 ? "读取设备参数成功！" : Properties.Resources.connectClosedChecking);
            }
            catch (Exception ex)
            {
                // An exception from the request or the wait is shown as its message instead of the
                // status text, and the combos are not refreshed.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Sends the parameters through the parent, using the same flag setup and wait as the read.
        /// It gathers nothing from the controls, because the two commit handlers have already
        /// stored the user's choices in fppe.ps.devicePars.
        /// </summary>
        private void bnWriteDevicePars_Click(object sender, EventArgs e)
        {
            try
            {
                fppe.bDone = false;
                // Same order as the read: the flag is cleared and the code set before
                // WriteDevicePars is called; only the code differs, 18 here against 17 there.
                fppe.communictionMode = 18;
                fppe.WriteDevicePars();
                while (!fppe.bDone)
                {
                    System.Threading.Thread.Sleep(10);
                    Application.DoEvents();
                }
                // Re-syncs the combos with devicePars after the exchange, so any value changed
                // during it is visible before the result message appears.
                initialTool();
                // Success only with mode 2, as in the read; an exception shows its message.
                MessageBox.Show(fppe.communictionMode == 2 ? "修改设备参数成功！" : Properties.Resources.connectClosedChecking);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }


    }
}
