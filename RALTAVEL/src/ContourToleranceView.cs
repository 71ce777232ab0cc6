/*
 * Lets the user view and edit the positive and negative tolerance of a ContourDetectionField.
 * ChangeContourField stores the field and fills both text boxes from it. Each edit is parsed as a
 * short, written back into the field, and followed by a call to that field's matching zone update
 * and a ToleranceChanged event. Setting BEnable raises EnableChanged, which this control handles
 * itself to lock or unlock the boxes. Parse failures are swallowed, so the field keeps its
 * previous value.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace RALTAVEL
{
    public partial class ContourToleranceView : UserControl
    {
        /// <summary>
        /// May be null; UpdateState copes with that through ?., and the edit handlers' exceptions
        /// are caught, so edits then change nothing.
        /// </summary>
        public ContourDetectionField cdf;


        private bool bEnable = false;

        [Browsable(true)]
        public bool BEnable
        {
            get
            {
                return bEnable;
            }

            // EnableChanged is raised on every assignment, even when the value is the same.
            set
            {
                bEnable = value;
                if (EnableChanged != null)
                {
                    this.EnableChanged(this, new EventArgs());
                }
            }
        }

        public event EventHandler ToleranceChanged;

        public event EventHandler EnableChanged;

        public ContourToleranceView()
        {
            InitializeComponent();

            // Subscribing to its own event makes BEnable drive the text boxes.
            this.EnableChanged += new EventHandler(ContourView_EnableChanged);
        }

        public void ChangeContourField(ContourDetectionField contourDetectionField)
        {
            cdf = contourDetectionField;
            UpdateState();
        }

        public void UpdateState()
        {
            try
            {
                // When cdf is null, Text becomes empty; a changed Text fires TextChanged, which
                // writes the value back into cdf.
                tbPositvieTolerance.Text = cdf?.positiveTolerance.ToString();
                tbNegativeTolerance.Text = cdf?.negativeTolerance.ToString();
            }
            catch
            {
                
            }
        }

        /// <summary>
        /// Unlike ChangeContourField, this does not call UpdateState, so the boxes are not filled
        /// from the field here.
        /// </summary>
        public ContourToleranceView(ContourDetectionField contourDetectionField)
        {
            InitializeComponent();
            cdf = contourDetectionField;
            this.EnableChanged += new EventHandler(ContourView_EnableChanged);
        }

        private void tbPositvieTolerance_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and backspace (char 8) get through, so a minus sign cannot be typed; the
            // negative box shares this handler.
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }

        private void tbPositvieTolerance_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Empty text or a value such as 40000, which overflows short, throws here; the
                // catch leaves cdf unchanged and raises no event.
                cdf.positiveTolerance = short.Parse(tbPositvieTolerance.Text);
                cdf.UpdatePositiveToleranceZone();

                if (ToleranceChanged != null)
                {
                    ToleranceChanged(this, e);
                }
            }
            catch 
            {
            
            }
           
        }

        private void tbNegativeTolerance_TextChanged(object sender, EventArgs e)
        {
            try
            {
                cdf.negativeTolerance = short.Parse(tbNegativeTolerance.Text);
                cdf.UpdateNegativeToleranceZone();

                if (ToleranceChanged != null)
                {
                    ToleranceChanged(this, e);
                }
            }
            catch 
            {
            
            }
           
        }

        private void ContourView_EnableChanged(object sender, EventArgs e)
        {
            try
            {
                tbPositvieTolerance.Enabled = bEnable;
                tbNegativeTolerance.Enabled = bEnable;
                tbPositvieTolerance.ReadOnly = !bEnable;
                tbNegativeTolerance.ReadOnly = !bEnable;

                // Clearing Text fires TextChanged, where short.Parse("") throws, so the stored
                // tolerances survive disabling.
                if (tbNegativeTolerance.ReadOnly)
                {
                    tbNegativeTolerance.Text = "";
                }
                if (tbPositvieTolerance.ReadOnly)
                {
                    tbPositvieTolerance.Text = "";
                }
            }
            catch 
            {
             
            }
         
        }

        public void AppLang(System.ComponentModel.ComponentResourceManager resources1)
        {
            // ApplyResources looks up each control's resources for the current UI culture, so the
            // texts follow a culture switch.
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContourToleranceView));

            resources.ApplyResources(this.label_caption_contourTolerance, "label_caption_contourTolerance");
            resources.ApplyResources(this.tbPositvieTolerance, "tbPositvieTolerance");
            resources.ApplyResources(this.label_contourTolerance_Positive, "label_contourTolerance_Positive");
            resources.ApplyResources(this.label_contourTolerance_Negative, "label_contourTolerance_Negative");
            resources.ApplyResources(this.tbNegativeTolerance, "tbNegativeTolerance");
            resources.ApplyResources(this.label_unit_pct, "label_unit_pct");
            resources.ApplyResources(this.label_unit_nct, "label_unit_nct");
            this.Update();
        }
    }
}
