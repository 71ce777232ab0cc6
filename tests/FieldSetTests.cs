/*
 * Drives the main window's field-set page through reflection, the way its controls would. A test
 * clicks a tile to pick the set being edited, then builds frmEdit for one of that set's fields. It
 * types into the editor's boxes and calls its button handlers by name. Exit then hands the
 * editor's result back to the main window. Messages runs an action while a timer closes any
 * message box it opens, and returns the box texts, so a save that was accepted returns an empty
 * list. Assertions then read the set's point arrays, the screen boundary arrays, the undo steps,
 * rendered pixels, or a project that was saved and opened again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static RALTAVEL.Tests.TestFields;

namespace RALTAVEL.Tests
{
    /// <summary>
    /// The field-set page as frmMainPE joins it: tiles, picMain, frmEdit on a field, undo and
    /// redo, project files. frmEdit is built by the main window and driven through its handlers,
    /// the way its buttons call them; message boxes are closed and their texts collected.
    /// </summary>
    public class FieldSetTests
    {
        /// <summary>
        /// Covers instance members of any visibility, so private handlers and fields of the forms
        /// can be reached by name.
        /// </summary>
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>
        /// Calls a handler with the usual (sender, EventArgs) pair; sender is null unless given, so
        /// a handler that reads sender needs one passed in, as bnClear_Click is below. A wrong name
        /// makes GetMethod return null and the call fail, and an exception thrown by the handler
        /// arrives wrapped in TargetInvocationException.
        /// </summary>
        static void Call(object o, string handler, object sender = null)
        {
            o.GetType().GetMethod(handler, Any).Invoke(o, new object[] { sender, EventArgs.Empty });
        }

        /// <summary>Runs a and returns the texts of the message boxes it showed (each is closed).</summary>
        static List<string> Messages(Action a)
        {
            var texts = new List<string>();
            // This is the Windows Forms timer, which ticks on the UI thread's message loop. It can
            // fire while a modal message box runs its own loop inside a(), and it sees no forms
            // when nothing is modal.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // The open forms are copied first because Close changes Application.OpenForms
                // during the loop.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    // A form counts as a message box only if its type has a msgbox_text field;
                    // every other open form is left alone.
                    FieldInfo text = f.GetType().GetField("msgbox_text", Any);
                    if (text == null)
                        continue;
                    texts.Add((string)text.GetValue(f));
                    f.Close();
                }
            };
            timer.Start();
            try { a(); }
            finally { timer.Stop(); timer.Dispose(); }
            return texts;
        }

        static frmMainPE NewMain()
        {
            var main = new frmMainPE();
            // The window is never shown; CreateControl is called on it without Show.
            main.CreateControl();
            return main;
        }

        static void ClickTile(frmMainPE main, int index)
        {
            // Tile i belongs to alFieldSets[i], as the first test checks.
            var tile = Get<List<FieldSetView>>(main, "fieldSetViews")[index];
            // OnClick is protected on Control; invoking it raises the tile's Click event as a
            // mouse click would, through any override.
            typeof(Control).GetMethod("OnClick", Any).Invoke(tile, new object[] { EventArgs.Empty });
        }

        static frmEdit OpenEditor(frmMainPE main, int field)
        {
            // The field index picks which field the editor works on: 0 writes pfField1, 1 writes
            // pfField2.
            Get<ComboBox>(main, "cmbField").SelectedIndex = field;
            frmEdit fe = main.CreateFieldEditor();
            IntPtr handle = Get<ListView>(fe, "lvPoints").Handle;     // the list sorts and selects with a handle
            // The editor is never shown, so its Load handler is called by hand.
            Call(fe, "frmEdit_Load");
            return fe;
        }

        /// <summary>Types text into a box: its KeyPress handler marks the point as edited.</summary>
        static void Type(frmEdit fe, string box, string text)
        {
            // The text is set before KeyPress is raised, and only its first character is passed,
            // so text must not be empty or text[0] throws.
            Get<TextBox>(fe, box).Text = text;
            fe.GetType().GetMethod(box + "_KeyPress", Any).Invoke(fe, new object[] { null, new KeyPressEventArgs(text[0]) });
        }

        static List<string> Add(frmEdit fe, string a, string b, bool polar = false)
        {
            // Tab 0 takes Cartesian X and Y, tab 1 a radius and an angle.
            Get<TabControl>(fe, "tabControl1").SelectedIndex = polar ? 1 : 0;
            Call(fe, "tsbAdd_Click");
            Type(fe, polar ? "txtR" : "txtX", a);
            Type(fe, polar ? "txtAgl" : "txtY", b);
            // The save's message texts are returned: empty means the point was accepted, and a
            // refused point leaves the rows unchanged.
            return Messages(() => Call(fe, "btSave_Click"));
        }

        static void Select(frmEdit fe, string index)
        {
            // Exactly the row whose text equals index ends up selected; row texts are slot
            // numbers. The change handler is then called directly, which fills the edit boxes with
            // that point.
            foreach (ListViewItem item in Get<ListView>(fe, "lvPoints").Items)
                item.Selected = item.Text == index;
            Call(fe, "lvPoints_SelectedIndexChanged");
        }

        static void Exit(frmMainPE main, frmEdit fe)
        {
            Call(fe, "btExit_Click");
            // Reports OK as if the editor had closed as a dialog, and the main window takes over
            // its result.
            main.ApplyFieldEditorResult(fe, DialogResult.OK);
        }

        static string[] Rows(frmEdit fe)
        {
            return Get<ListView>(fe, "lvPoints").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
        }

        static int Defined(PointF[] field)
        {
            // An empty slot holds PointF.Empty, so a point at (0,0) counts as undefined.
            return field.Count(p => !p.IsEmpty);
        }

        static Color Pixel(Control c, PointF p)
        {
            using (var bmp = new Bitmap(c.Width, c.Height))
            {
                c.DrawToBitmap(bmp, new Rectangle(0, 0, c.Width, c.Height));
                // p is truncated to whole pixels and must lie inside the control, or GetPixel
                // throws.
                return bmp.GetPixel((int)p.X, (int)p.Y);
            }
        }

        [Fact]
        public void PointsAddedToField1ShowInPicMainAndTileAndOutOfRangeIsRefused()
        {
            var main = NewMain();
            // The tile click sets both the set being edited and the tile's selected state.
            ClickTile(main, 0);
            Assert.Same(main.ps.alFieldSets[0], main.editingFieldSet);
            Assert.True(Get<List<FieldSetView>>(main, "fieldSetViews")[0].IsSelected);

            frmEdit fe = OpenEditor(main, 0);
            Assert.Empty(Add(fe, "1000", "0"));                     // slot 90 = 0°
            Assert.Empty(Add(fe, "2000", "90", polar: true));       // slot 270 = 90°
            // (1000,-100) lies at about -5.7°. At two slots per degree that is about 11 slots
            // below 90, so it lands in row 79.
            Assert.Empty(Add(fe, "1000", "-100"));
            string outOfRange = Properties.Resources.poingOutOfRange;
            // Each refused point shows exactly one message.
            Assert.Equal(new[] { outOfRange }, Add(fe, "5000", "0"));
            Assert.Equal(new[] { outOfRange }, Add(fe, "4500", "45", polar: true));
            Assert.Equal(new[] { "79", "90", "270" }, Rows(fe));     // numeric order
            Exit(main, fe);

            FieldSet fs = main.ps.alFieldSets[0];
            Assert.Equal(3, Defined(fs.pfField1));
            Assert.Equal(new PointF(1000, 0), fs.pfField1[90]);
            // A polar point is stored in Cartesian form, so Y is compared to two decimals because
            // of the float trigonometry.
            Assert.Equal(2000, fs.pfField1[270].Y, 2);
            Assert.Equal(1000, fs.definedPolarDistance1[90]);
            Assert.Equal(0, Defined(fs.pfField2));
            // The screen boundary array holds each slot mapped through PhysicsToScreen.
            Assert.Equal(main.PhysicsToScreen(fs.pfField1[90]), main.pFieldBounday1[90]);

            // inside the triangle origin, (1000,0), (0,2000): filled on picMain and on the tile
            main.picMain.Size = new Size(600, 500);
            // (300,300) lies inside the triangle because 300/1000 + 300/2000 = 0.45, which is
            // below 1; the default backgrounds are White on picMain and AliceBlue on the tile.
            PointF inside = main.PhysicsToScreen(new PointF(300, 300));
            Assert.NotEqual(Color.White.ToArgb(), Pixel(main.picMain, inside).ToArgb());
            var tile = Get<List<FieldSetView>>(main, "fieldSetViews")[0];
            Assert.NotEqual(Color.AliceBlue.ToArgb(), Pixel(tile, new PointF(70, 70)).ToArgb());
        }

        [Fact]
        public void ModifyAndDeleteAPoint()
        {
            var main = NewMain();
            FieldSet fs = main.ps.alFieldSets[1];
            // Points are written straight into field 2 before the tile click, so the editor lists
            // them when it opens.
            fs.pfField2[90] = new PointF(1000, 0);
            fs.pfField2[100] = new PointF(900, 200);
            ClickTile(main, 1);
            frmEdit fe = OpenEditor(main, 1);
            Assert.Equal(new[] { "90", "100" }, Rows(fe));

            // a radius of 20 is accepted when a point is moved, as on the other paths
            Select(fe, "90");
            Assert.Equal("1000", Get<TextBox>(fe, "txtX").Text);
            Type(fe, "txtX", "20");
            Assert.Empty(Messages(() => Call(fe, "btSave_Click")));
            // The move is written to the field set at once, before Exit.
            Assert.Equal(new PointF(20, 0), fs.pfField2[90]);

            // moved to another angle: the old slot is emptied
            Select(fe, "90");
            // (0,300) is at 90°, so the point moves from slot 90 to slot 270 and the rows are
            // re-sorted.
            Type(fe, "txtX", "0");
            Type(fe, "txtY", "300");
            Call(fe, "btSave_Click");
            Assert.Equal(new[] { "100", "270" }, Rows(fe));
            Assert.True(fs.pfField2[90].IsEmpty);

            Select(fe, "100");
            // A delete clears both the field slot and its screen boundary slot at once.
            Call(fe, "tsbDelete_Click");
            Assert.Equal(new[] { "270" }, Rows(fe));
            Assert.True(fs.pfField2[100].IsEmpty);
            Assert.True(main.pFieldBounday2[100].IsEmpty);
            Exit(main, fe);
            Assert.Equal(1, Defined(fs.pfField2));
        }

        [Fact]
        public void UndoAndRedoInTheEditorAndSaveEndsRedo()
        {
            var main = NewMain();
            ClickTile(main, 2);
            FieldSet fs = main.ps.alFieldSets[2];
            frmEdit fe = OpenEditor(main, 0);
            Add(fe, "1000", "0");
            Add(fe, "0", "1000");
            // toolStripButton1 acts as undo and toolStripButton2 as redo.
            var undo = Get<ToolStripButton>(fe, "toolStripButton1");
            var redo = Get<ToolStripButton>(fe, "toolStripButton2");

            // Undo takes the last added point out of both the list and the field set.
            Call(fe, "toolStripButton1_Click");
            Assert.Equal(new[] { "90" }, Rows(fe));
            Assert.True(fs.pfField1[270].IsEmpty);
            Assert.True(redo.Enabled);
            Call(fe, "toolStripButton2_Click");
            Assert.Equal(new[] { "90", "270" }, Rows(fe));
            // Redo is disabled once the last step has been redone.
            Assert.False(redo.Enabled);

            Call(fe, "toolStripButton1_Click");
            Call(fe, "toolStripButton1_Click");
            Assert.Empty(Rows(fe));
            // Undo is disabled at the state the editor opened with.
            Assert.False(undo.Enabled);

            Call(fe, "toolStripButton2_Click");
            Add(fe, "0", "500");             // a new step ends the redo history
            Assert.False(redo.Enabled);
            Assert.Equal(new[] { "90", "270" }, Rows(fe));
            Exit(main, fe);
            // The redone slot 270 was replaced by the new point, and 500 is what Exit writes.
            Assert.Equal(500, fs.pfField1[270].Y, 2);
        }

        [Fact]
        public void AngleButtonsEnableEachOtherAgain()
        {
            var main = NewMain();
            ClickTile(main, 0);
            frmEdit fe = OpenEditor(main, 0);
            Get<TextBox>(fe, "txtR").Text = "1000";
            // The polar boxes are filled directly, without KeyPress.
            Get<TextBox>(fe, "txtAgl").Text = "224.8";
            Call(fe, "btAddAgl_Click");
            // Raising 224.8 yields 225, shown with two decimals, and then the add button is
            // disabled.
            Assert.Equal("225.00", Get<TextBox>(fe, "txtAgl").Text);
            Assert.False(Get<Button>(fe, "btAddAgl").Enabled);
            Call(fe, "btSubAgl_Click");
            Assert.True(Get<Button>(fe, "btAddAgl").Enabled);
        }

        [Fact]
        public void TileClearEmptiesTheOpenSetAndUndoBringsItBack()
        {
            var main = NewMain();
            ClickTile(main, 3);
            frmEdit fe = OpenEditor(main, 0);
            // Each editor session that ends with Exit counts as one step.
            Add(fe, "1000", "0");
            Exit(main, fe);
            fe = OpenEditor(main, 0);
            Add(fe, "0", "1000");
            Exit(main, fe);
            FieldSet fs = main.ps.alFieldSets[3];
            Assert.Equal(2, Defined(fs.pfField1));

            var tile = Get<List<FieldSetView>>(main, "fieldSetViews")[3];
            // The clear button is passed as sender.
            Call(tile, "bnClear_Click", Get<Button>(tile, "bnClear"));
            Assert.Equal(0, Defined(fs.pfField1));
            Assert.Equal(0, Defined(main.pFieldBounday1));
            Assert.All(fs.definedPolarDistance1, d => Assert.Equal(0, d));

            // EditOperationsInfo: clear, then the two editor sessions, step by step
            Assert.Equal(3, main.editOperations.CurrentStep);
            main.UndoFieldSet();
            Assert.Equal(2, Defined(fs.pfField1));
            Assert.Equal(2, Defined(main.pFieldBounday1));
            main.UndoFieldSet();
            Assert.Equal(1, Defined(fs.pfField1));
            main.RedoFieldSet();
            Assert.Equal(2, Defined(fs.pfField1));
            main.UndoFieldSet();
            main.UndoFieldSet();
            main.UndoFieldSet();                        // nothing before the state on opening
            // The third undo found no earlier state, so it did nothing.
            Assert.Equal(0, main.editOperations.CurrentStep);
            fe = OpenEditor(main, 0);
            Add(fe, "0", "800");
            Exit(main, fe);
            // The new session cut the history after step 0, which leaves the opening state and the
            // new step.
            Assert.Equal(2, main.editOperations.Steps.Count);
            main.RedoFieldSet();                        // the new step ended the redo history
            Assert.Equal(1, Defined(fs.pfField1));
            // The history belongs to the set on tile 3.
            Assert.Equal(3, main.editOperations.FieldSetId);
        }

        [Fact]
        public void WorkModeChoiceChangesFieldsAndRangeOfField2()
        {
            var main = NewMain();
            main.ps.monitorCaseList[0].fieldSetIndex = 6;           // a case on zone group 7
            main.ShowProject();
            ClickTile(main, 4);
            var mode = Get<ComboBox>(main, "cmbWorkMode");
            // The mode list has two entries, and index 0 maps to work mode 2 while the
            // ProtectZoneMode index maps to 1.
            Assert.Equal(2, mode.Items.Count);                      // the contour mode is no project work mode
            mode.SelectedIndex = (int)FieldWorkMode.ProtectZoneMode;
            Call(main, "cmbWorkMode_SelectionChangeCommitted");
            Assert.Equal(1, main.ps.WorkMode);
            // In work mode 1 the field list offers two fields, and three in mode 2.
            Assert.Equal(2, Get<ComboBox>(main, "cmbField").Items.Count);
            Assert.Equal(1, Get<List<FieldSetView>>(main, "fieldSetViews")[4].WorkMode);
            Assert.Equal(4, main.editingFieldSetIndex);

            // field 2 is a second protective field in work mode 1: zone 1's range
            frmEdit fe = OpenEditor(main, 1);
            Assert.Equal(new[] { Properties.Resources.poingOutOfRange }, Add(fe, "5000", "0"));
            // Disposing without Exit drops the editor's changes.
            fe.Dispose();

            mode.SelectedIndex = 0;
            Call(main, "cmbWorkMode_SelectionChangeCommitted");
            Assert.Equal(2, main.ps.WorkMode);
            Assert.Equal(3, Get<ComboBox>(main, "cmbField").Items.Count);
        }

        [Fact]
        public void SavedProjectOpensWithEqualFieldSets()
        {
            var main = NewMain();
            ClickTile(main, 5);
            frmEdit fe = OpenEditor(main, 0);
            Add(fe, "1000", "0");
            Add(fe, "1500", "30", polar: true);
            Exit(main, fe);
            // Negative and fractional values on the last set check that floats survive the file
            // round trip.
            main.ps.alFieldSets[63].pfField3[7] = new PointF(-3.25f, 12000.5f);
            main.ps.WorkMode = 1;
            // The old project object is kept so it can be compared after opening.
            ProjectSerialize saved = main.ps;
            string file = Path.Combine(Path.GetTempPath(), "i4-project.rpj");
            try
            {
                main.SaveProject(file);
                main.OpenProject(file);
            }
            finally { File.Delete(file); }

            Assert.NotSame(saved, main.ps);
            Assert.Equal(1, main.ps.WorkMode);
            // After opening, no set is being edited.
            Assert.Equal(-1, main.editingFieldSetIndex);
            Assert.Equal(64, main.ps.alFieldSets.Count);
            for (int i = 0; i < 64; i++)
            {
                FieldSet a = saved.alFieldSets[i], b = main.ps.alFieldSets[i];
                Assert.Equal(a.fieldName, b.fieldName);
                // Arrays are compared element by element.
                Assert.Equal(a.pfField1, b.pfField1);
                Assert.Equal(a.pfField2, b.pfField2);
                Assert.Equal(a.pfField3, b.pfField3);
                Assert.Equal(a.allPolarDistance1, b.allPolarDistance1);
            }
            // The tiles are bound to the sets of the newly opened project.
            Assert.Same(main.ps.alFieldSets[5], Get<List<FieldSetView>>(main, "fieldSetViews")[5].fs);
        }
    }
}
