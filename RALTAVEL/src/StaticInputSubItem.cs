/*
 * Shows and edits the static input conditions of one row: six buttons mirror six bytes of an array
 * held by reference. Clicking a button cycles that button's byte and restyles it, while changes to
 * the whole array repaint all six buttons. Load must run before clicks work, because it gives each
 * button its slot number as Tag and hooks StaticSignalsChanged to the repaint. Assigning
 * StaticInputSignals after Load repaints through that event, whereas SetInputSignals and
 * UpdateInputSignals write into the existing array and repaint directly. Exceptions inside the
 * handlers are caught and dropped, so a failure shows only as a button that did not change.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace RALTAVEL
{
    /// <summary>
    /// Row of six buttons, one per static input signal, backed by one byte per signal: 1 shows "1",
    /// 2 shows "0", 3 shows "/", and any other value greys the button out and disables it.
    /// </summary>
    public class StaticInputSubItem : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// The buttons are declared in the order A, C, D, B, E, F, but their array slots come from
        /// the Tags set in Load, which map A to F onto 0 to 5.
        /// </summary>
        public System.Windows.Forms.Button bnStaticInputA;
        public System.Windows.Forms.Button bnStaticInputC;
        public System.Windows.Forms.Button bnStaticInputD;
        public System.Windows.Forms.Button bnStaticInputB;
        public System.Windows.Forms.Button bnStaticInputE;
        public System.Windows.Forms.Button bnStaticInputF;
        private System.Windows.Forms.Label label_A;
        private System.Windows.Forms.Label label_B;
        private System.Windows.Forms.Label label_D;
        private System.Windows.Forms.Label label_C;
        private System.Windows.Forms.Label label_F;
        private System.Windows.Forms.Label label_E;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The constructor attaches the control's own handler to SelectedChanged, so that handler
        /// runs before any subscriber added later.
        /// </summary>
        public event System.EventHandler SelectedChanged;
        public event System.EventHandler StaticSignalsChanged;
        public event System.EventHandler SingleStaticSignalChanged;
        /// <summary>
        /// Backing field for IsSelected; the background colour handler reads it.
        /// </summary>
        private bool isSelected;
        [System.ComponentModel.Browsable(true)]
        public bool IsSelected
        {
            get
            {
                return isSelected;
            }
            // Raises SelectedChanged on every assignment, even when the value is unchanged.
            set
            {
                isSelected = value;
                if (SelectedChanged != null)
                    SelectedChanged(this, new System.EventArgs());
            }
        }

        private byte[] staticInputSignals;
        /// <summary>
        /// The setter stores the caller's array reference and raises StaticSignalsChanged. The
        /// refresh handler is attached only in Load, and UpdateState reads indices 0 to 5.
        /// </summary>
        public byte[] StaticInputSignals
        {
            get
            {
                return staticInputSignals;
            }
            set
            {
                staticInputSignals = value;
                if (StaticSignalsChanged != null)
                    StaticSignalsChanged(this, new System.EventArgs());
            }
        }


        public StaticInputSubItem()
        {
            InitializeComponent();
            // Attached here so that every IsSelected assignment recolours the row, even before
            // Load.
            this.SelectedChanged += new System.EventHandler(StaticInputSubItem_SelectedChanged);
        }

        private void StaticInputSubItem_Load(object sender, System.EventArgs e)
        {
            try
            {
                // The Tags are stored as boxed ints, which is what the (int) cast in the click
                // handler expects.
                bnStaticInputA.Tag = 0;
                bnStaticInputB.Tag = 1;
                bnStaticInputC.Tag = 2;
                bnStaticInputD.Tag = 3;
                bnStaticInputE.Tag = 4;
                bnStaticInputF.Tag = 5;
                // Subscribed here rather than in the constructor, so assigning StaticInputSignals
                // before Load does not repaint the buttons.
                this.StaticSignalsChanged += new System.EventHandler(StaticInputSubItem_StaticSignalsChanged);
            }
            catch
            { }
        }

        /// <summary>
        /// Shared Click handler for all six buttons. The button's Tag gives its slot in the array.
        /// Until Load has set the Tags, the designer's empty-string Tag makes the cast throw, and
        /// the catch swallows it.
        /// </summary>
        private void bnStaticInputA_Click(object sender, System.EventArgs e)
        {
            try
            {
                // A sender that is not a Button also throws here and is swallowed.
                Button button = (Button)sender;
                int index = (int)button.Tag;

                // Cycles "1" to "0" to "/" and back to "1". Any other text, such as the empty text
                // of a disabled button, goes to "1".
                if (button.Text == "1")
                {
                    button.Text = "0";
                    button.ForeColor = Color.White;
                    button.BackColor = Color.DarkGray;
                    button.FlatAppearance.BorderColor = Color.DarkGray;
                    // The button is restyled before this write. If the array is null or too short,
                    // the write throws after the button has already changed, and
                    // SingleStaticSignalChanged is not raised.
                    staticInputSignals[index] = (byte)StaticInput.LowLevel;
                }
                else if (button.Text == "0")
                {
                    button.Text = "/";
                    button.BackColor = Color.White;
                    button.ForeColor = Color.Gray;
                    button.FlatAppearance.BorderColor = Color.DarkGray;
                    staticInputSignals[index] = (byte)StaticInput.Ignore;
                }
                else
                {
                    button.Text = "1";
                    button.BackColor = Color.SeaGreen;
                    button.ForeColor = Color.White;
                    button.FlatAppearance.BorderColor = Color.SeaGreen;
                    staticInputSignals[index] = (byte)StaticInput.HighLevel;
                }

                // Raised only after the array write succeeded.
                if (SingleStaticSignalChanged != null)
                    SingleStaticSignalChanged(this, new System.EventArgs());
            }
            catch
            { }
            // Raised outside the try, so the row's own Click fires even when the array update
            // failed.
            this.OnClick(new System.EventArgs());
        }

        private void StaticInputSubItem_SelectedChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (isSelected)
                {
                    // The selected row is tinted AliceBlue, and any other row is white.
                    this.BackColor = Color.AliceBlue;
                }
                else
                {
                    this.BackColor = Color.White;
                }
            }
            catch
            { }
        }

        private void StaticInputSubItem_StaticSignalsChanged(object sender, System.EventArgs e)
        {
            try
            {
                // UpdateState throws when the array is null or holds fewer than six entries.
                // Buttons handled before the failing index keep their new look.
                UpdateState();
            }
            catch
            { }
        }

        private void UpdateState()
        {
            // Indices 0 to 5 follow the same A to F order as the Tags set in Load.
            UpdateButtonState(bnStaticInputA, this.StaticInputSignals[0]);
            UpdateButtonState(bnStaticInputB, this.StaticInputSignals[1]);
            UpdateButtonState(bnStaticInputC, this.StaticInputSignals[2]);
            UpdateButtonState(bnStaticInputD, this.StaticInputSignals[3]);
            UpdateButtonState(bnStaticInputE, this.StaticInputSignals[4]);
            UpdateButtonState(bnStaticInputF, this.StaticInputSignals[5]);
        }

        /// <summary>
        /// A disabled button cannot be clicked, so only a later call here with 1, 2 or 3 for that
        /// slot re-enables it.
        /// </summary>
        private void UpdateButtonState(Button bt, byte signal)
        {
            switch (signal)
            {
                case (int)StaticInput.HighLevel:
                    bt.Text = "1";
                    bt.BackColor = Color.SeaGreen;
                    bt.ForeColor = Color.White;
                    bt.FlatAppearance.BorderColor = Color.SeaGreen;
                    // Each valid case sets Enabled back to true, because the default case may have
                    // disabled the button earlier.
                    bt.Enabled = true;
                    break;
                case (int)StaticInput.LowLevel:
                    bt.Text = "0";
                    bt.ForeColor = Color.White;
                    bt.BackColor = Color.DarkGray;
                    bt.FlatAppearance.BorderColor = Color.DarkGray;
                    bt.Enabled = true;
                    break;
                case (int)StaticInput.Ignore:
                    bt.Text = "/";
                    bt.ForeColor = Color.Gray;
                    bt.BackColor = Color.White;
                    bt.FlatAppearance.BorderColor = Color.DarkGray;
                    bt.Enabled = true;
                    break;
                // ForeColor is left as it was, since the text is cleared.
                default:
                    bt.Text = "";
                    bt.BackColor = Color.LightGray;
                    bt.FlatAppearance.BorderColor = Color.LightGray;
                    bt.Enabled = false;
                    break;
            }
        }

        /// <summary>
        /// Only entries that switch between zero and non-zero are copied, so a signal still in use
        /// keeps the user's choice. With current 3 and incoming 1 the value stays 3; with current 0
        /// and incoming 1 it becomes 1; with current 2 and incoming 0 it becomes 0. Elements are
        /// written in place, so StaticSignalsChanged is not raised. An input longer than the array
        /// throws, and UpdateState is skipped.
        /// </summary>
        public void UpdateInputSignals(byte[] inputSignals)
        {
            try
            {
                // With no array yet this method does nothing, unlike SetInputSignals, which
                // creates one.
                if (this.StaticInputSignals == null)
                    return;

                for (int i = 0; i < inputSignals.Length; i++)
                {
                    // Copies only when exactly one of the two values is zero.
                    if ((inputSignals[i] == 0 && this.StaticInputSignals[i] != 0)
                    || (inputSignals[i] != 0 && this.StaticInputSignals[i] == 0))
                    {
                        this.StaticInputSignals[i] = inputSignals[i];
                    }
                }

                UpdateState();
            }
            catch
            { }
        }

        /// <summary>
        /// Writes the field's elements directly, so StaticSignalsChanged is not raised. Entries
        /// beyond the input's length keep their old values.
        /// </summary>
        public void SetInputSignals(byte[] inputSignals)
        {
            try
            {
                // A new array always has six entries, which is the count UpdateState reads.
                if (this.staticInputSignals == null)
                    this.staticInputSignals = new byte[6];

                // An input longer than the array throws partway through: earlier entries are
                // already written and UpdateState is skipped. A null input throws before any
                // write.
                for (int i = 0; i < inputSignals.Length; i++)
                {
                    this.staticInputSignals[i] = inputSignals[i];
                }

                UpdateState();
            }
            catch
            { }
        }

        //Members of component area
        protected override void Dispose(bool disposing)
        {
            // components holds only designer-created components; the child controls are disposed
            // through base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// All six buttons share one Click handler and start with an empty-string Tag, which Load
        /// replaces. Load is hooked last, after the layout is applied from resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StaticInputSubItem));
            this.bnStaticInputA = new System.Windows.Forms.Button();
            this.bnStaticInputC = new System.Windows.Forms.Button();
            this.bnStaticInputD = new System.Windows.Forms.Button();
            this.bnStaticInputB = new System.Windows.Forms.Button();
            this.bnStaticInputE = new System.Windows.Forms.Button();
            this.bnStaticInputF = new System.Windows.Forms.Button();
            this.label_A = new System.Windows.Forms.Label();
            this.label_B = new System.Windows.Forms.Label();
            this.label_D = new System.Windows.Forms.Label();
            this.label_C = new System.Windows.Forms.Label();
            this.label_F = new System.Windows.Forms.Label();
            this.label_E = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // bnStaticInputA
            // 
            this.bnStaticInputA.BackColor = System.Drawing.Color.SeaGreen;
            this.bnStaticInputA.FlatAppearance.BorderColor = System.Drawing.Color.SeaGreen;
            resources.ApplyResources(this.bnStaticInputA, "bnStaticInputA");
            this.bnStaticInputA.ForeColor = System.Drawing.Color.White;
            this.bnStaticInputA.Name = "bnStaticInputA";
            this.bnStaticInputA.Tag = "";
            this.bnStaticInputA.UseVisualStyleBackColor = false;
            this.bnStaticInputA.Click += new System.EventHandler(this.bnStaticInputA_Click);
            // 
            // bnStaticInputC
            // 
            this.bnStaticInputC.BackColor = System.Drawing.Color.SeaGreen;
            this.bnStaticInputC.FlatAppearance.BorderColor = System.Drawing.Color.SeaGreen;
            resources.ApplyResources(this.bnStaticInputC, "bnStaticInputC");
            this.bnStaticInputC.ForeColor = System.Drawing.Color.White;
            this.bnStaticInputC.Name = "bnStaticInputC";
            this.bnStaticInputC.Tag = "";
            this.bnStaticInputC.UseVisualStyleBackColor = false;
            this.bnStaticInputC.Click += new System.EventHandler(this.bnStaticInputA_Click);
            // 
            // bnStaticInputD
            // 
            this.bnStaticInputD.BackColor = System.Drawing.Color.SeaGreen;
            this.bnStaticInputD.FlatAppearance.BorderColor = System.Drawing.Color.SeaGreen;
            resources.ApplyResources(this.bnStaticInputD, "bnStaticInputD");
            this.bnStaticInputD.ForeColor = System.Drawing.Color.White;
            this.bnStaticInputD.Name = "bnStaticInputD";
            this.bnStaticInputD.Tag = "";
            this.bnStaticInputD.UseVisualStyleBackColor = false;
            this.bnStaticInputD.Click += new System.EventHandler(this.bnStaticInputA_Click);
            // 
            // bnStaticInputB
            // 
            this.bnStaticInputB.BackColor = System.Drawing.Color.SeaGreen;
            this.bnStaticInputB.FlatAppearance.BorderColor = System.Drawing.Color.SeaGreen;
            resources.ApplyResources(this.bnStaticInputB, "bnStaticInputB");
            this.bnStaticInputB.ForeColor = System.Drawing.Color.White;
            this.bnStaticInputB.Name = "bnStaticInputB";
            this.bnStaticInputB.Tag = "";
            this.bnStaticInputB.UseVisualStyleBackColor = false;
            this.bnStaticInputB.Click += new System.EventHandler(this.bnStaticInputA_Click);
            // 
            // bnStaticInputE
            // 
            this.bnStaticInputE.BackColor = System.Drawing.Color.SeaGreen;
            this.bnStaticInputE.FlatAppearance.BorderColor = System.Drawing.Color.SeaGreen;
            resources.ApplyResources(this.bnStaticInputE, "bnStaticInputE");
            this.bnStaticInputE.ForeColor = System.Drawing.Color.White;
            this.bnStaticInputE.Name = "bnStaticInputE";
            this.bnStaticInputE.Tag = "";
            this.bnStaticInputE.UseVisualStyleBackColor = false;
            this.bnStaticInputE.Click += new System.EventHandler(this.bnStaticInputA_Click);
            // 
            // bnStaticInputF
            // 
            this.bnStaticInputF.BackColor = System.Drawing.Color.SeaGreen;
            this.bnStaticInputF.FlatAppearance.BorderColor = System.Drawing.Color.SeaGreen;
            resources.ApplyResources(this.bnStaticInputF, "bnStaticInputF");
            this.bnStaticInputF.ForeColor = System.Drawing.Color.White;
            this.bnStaticInputF.Name = "bnStaticInputF";
            this.bnStaticInputF.Tag = "";
            this.bnStaticInputF.UseVisualStyleBackColor = false;
            this.bnStaticInputF.Click += new System.EventHandler(this.bnStaticInputA_Click);
            // 
            // label_A
            // 
            resources.ApplyResources(this.label_A, "label_A");
            this.label_A.ForeColor = System.Drawing.Color.DimGray;
            this.label_A.Name = "label_A";
            // 
            // label_B
            // 
            resources.ApplyResources(this.label_B, "label_B");
            this.label_B.ForeColor = System.Drawing.Color.DimGray;
            this.label_B.Name = "label_B";
            // 
            // label_D
            // 
            resources.ApplyResources(this.label_D, "label_D");
            this.label_D.ForeColor = System.Drawing.Color.DimGray;
            this.label_D.Name = "label_D";
            // 
            // label_C
            // 
            resources.ApplyResources(this.label_C, "label_C");
            this.label_C.ForeColor = System.Drawing.Color.DimGray;
            this.label_C.Name = "label_C";
            // 
            // label_F
            // 
            resources.ApplyResources(this.label_F, "label_F");
            this.label_F.ForeColor = System.Drawing.Color.DimGray;
            this.label_F.Name = "label_F";
            // 
            // label_E
            // 
            resources.ApplyResources(this.label_E, "label_E");
            this.label_E.ForeColor = System.Drawing.Color.DimGray;
            this.label_E.Name = "label_E";
            // 
            // StaticInputSubItem
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.label_F);
            this.Controls.Add(this.label_E);
            this.Controls.Add(this.label_D);
            this.Controls.Add(this.label_C);
            this.Controls.Add(this.label_B);
            this.Controls.Add(this.label_A);
            this.Controls.Add(this.bnStaticInputF);
            this.Controls.Add(this.bnStaticInputE);
            this.Controls.Add(this.bnStaticInputB);
            this.Controls.Add(this.bnStaticInputD);
            this.Controls.Add(this.bnStaticInputC);
            this.Controls.Add(this.bnStaticInputA);
            this.Name = "StaticInputSubItem";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.StaticInputSubItem_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
