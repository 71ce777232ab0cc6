/*
 * Tests contour detection fields both on their own and through frmMainPE's contour page. Directly
 * on ContourDetectionField they cover the tolerance zones, saving to and opening from a file, and
 * small-view drawing. Through the page they cover the tiles, the tolerance view, each tile's clear
 * button and undo and redo. Private handlers are invoked by reflection. Drawing is checked by
 * rendering controls to bitmaps and counting differing pixels, so most checks assert "changed" or
 * "same as an empty tile" rather than exact images. Contours are built from x,y pairs with the
 * scanner at the origin.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Xunit;
using static RALTAVEL.Tests.TestFields;

namespace RALTAVEL.Tests
{
    public class ContourTests
    {
        static void Call(object o, string name, params object[] args)
        {
            // GetMethod looks on the object's runtime type, and private methods declared by a base
            // class are not found this way.
            o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, args);
        }

        static ContourFieldLine Line(params float[] xy)
        {
            // The arguments must come in pairs: Line(-500, 800, 500, 800) is one segment of two
            // points.
            var line = new ContourFieldLine();
            for (int i = 0; i < xy.Length; i += 2)
                line.points.Add(new ContourPoint { ptf = new PointF(xy[i], xy[i + 1]) });
            return line;
        }

        static Bitmap Snap(Control c)
        {
            // Renders the control at its current size, whether or not it is on screen.
            var bmp = new Bitmap(c.Width, c.Height);
            c.DrawToBitmap(bmp, new Rectangle(Point.Empty, c.Size));
            return bmp;
        }

        static int Differences(Bitmap a, Bitmap b)
        {
            // Pixels are compared over a's size, so b must be at least as large as a.
            int n = 0;
            for (int x = 0; x < a.Width; x++)
                for (int y = 0; y < a.Height; y++)
                    if (a.GetPixel(x, y) != b.GetPixel(x, y))
                        n++;
            return n;
        }

        static float Radius(PointF p)
        {
            // Distance from the scanner at the origin, used below as a beam's range.
            return (float)Math.Sqrt(p.X * p.X + p.Y * p.Y);
        }

        /// <summary>
        /// A project whose second contour holds points shows them on its tile; picking the tile and
        /// typing a tolerance recomputes only the zone it names and changes the tile's drawing.
        /// </summary>
        [Fact]
        public void ToleranceTypedInTheViewRecomputesItsZoneAndRedrawsTheTile()
        {
            using (var main = new frmMainPE())
            {
                ContourDetectionField cdf = main.ps.contourDetectionFieldList[1];
                // A symmetric three-point contour on the second field that peaks straight ahead at
                // (0, 2500).
                cdf.contourFieldLines.Add(Line(-2000, 1000, 0, 2500, 2000, 1000));
                main.ShowProject();
                ContourDetectionFieldView tile = main.contourFieldViews[1];
                Assert.Same(cdf, tile.ContDetectionField);
                using (var empty = new ContourDetectionFieldView(new ContourDetectionField(cdf.contourFieldName)))
                    Assert.True(Differences(Snap(empty), Snap(tile)) > 50);                 // the contour is drawn

                // Selecting the tile deselects the others and hands its field to the tolerance
                // view, which becomes enabled.
                Call(main, "contourFieldView_Click", tile, EventArgs.Empty);
                Assert.True(tile.IsSelected);
                Assert.False(main.contourFieldViews[0].IsSelected);
                Assert.Same(cdf, main.contourToleranceView.cdf);
                Assert.True(main.contourToleranceView.BEnable);
                Bitmap before = Snap(tile);
                // Kept so the test can check by reference that editing the positive tolerance
                // leaves the negative zone untouched.
                List<ContourFieldLine> negativeZone = cdf.negativeToleranceZone;

                int redraws = 0;
                tile.Paint += (s, e) => redraws++;
                // Setting the text alone updates the field, so the view applies a tolerance as its
                // text changes.
                Get<TextBox>(main.contourToleranceView, "tbPositvieTolerance").Text = "400";
                Assert.Equal(400, cdf.positiveTolerance);
                Assert.Same(negativeZone, cdf.negativeToleranceZone);
                // The middle point of the new zone lies on the straight-ahead beam: the contour's
                // 2500 plus the tolerance of 400 gives Y 2900.
                Assert.Equal(2900f, cdf.positiveToleranceZone[0][cdf.positiveToleranceZone[0].PointsCount / 2].ptf.Y, 1);
                Assert.True(Differences(before, Snap(tile)) > 20);
                // The handler counts every Paint of the tile, whatever call causes it.
                Assert.True(redraws > 0);

                List<ContourFieldLine> positiveZone = cdf.positiveToleranceZone;
                Get<TextBox>(main.contourToleranceView, "tbNegativeTolerance").Text = "300";
                Assert.Equal(300, cdf.negativeTolerance);
                Assert.Same(positiveZone, cdf.positiveToleranceZone);
                // Likewise 2500 − 300 gives 2200 on the middle beam, while the positive zone stays
                // the same object.
                Assert.Equal(2200f, cdf.negativeToleranceZone[0][cdf.negativeToleranceZone[0].PointsCount / 2].ptf.Y, 1);
            }
        }

        /// <summary>
        /// Each zone point lies on the contour's beam, moved out by the positive tolerance or in by
        /// the negative one; a segment is split so no piece spans more than one beam step, and a
        /// negative tolerance past the scanner stops at the origin.
        /// </summary>
        [Fact]
        public void ZonesFollowTheBeamsAndStopAtTheOrigin()
        {
            var cdf = new ContourDetectionField("1");
            cdf.contourFieldLines.Add(Line(-1000, 1000, 1000, 1000));   // a wall spanning 90°
            cdf.contourFieldLines.Add(Line(0, 100, 0, 200));             // a beam-long line
            cdf.positiveTolerance = 150;
            cdf.negativeTolerance = 150;
            // The tolerances are set as plain fields here, so both zones are built explicitly.
            cdf.UpdatePositiveToleranceZone();
            cdf.UpdateNegativeToleranceZone();

            ContourFieldLine outer = cdf.positiveToleranceZone[0], inner = cdf.negativeToleranceZone[0];
            // One point per beam step across the wall's 90°, with both ends counted; the inner
            // zone is read at the same indexes below.
            Assert.Equal((int)(90 / Program.dAngleResolution) + 1, outer.PointsCount);
            for (int i = 0; i < outer.PointsCount; i++)
            {
                PointF o = outer[i].ptf, n = inner[i].ptf;
                float onWall = 1000f / o.Y * Radius(o);                  // the beam's range to the wall
                // Worked example: on the straight-ahead beam o is (0, 1150), so onWall is 1000 /
                // 1150 · 1150 = 1000, the radius is 1000 + 150, and the inner point there is (0,
                // 850).
                Assert.Equal(onWall + 150, Radius(o), 1);
                Assert.Equal(onWall - 150, Radius(n), 1);
                Assert.Equal(o.X / o.Y, n.X / n.Y, 4);                   // same beam
            }
            // The single-beam line's near end at range 100 would go in to −50, so it stops at the
            // origin; its far end at 200 goes in to 50 and out to 350.
            Assert.Equal(new PointF(0, 0), cdf.negativeToleranceZone[1][0].ptf);
            Assert.Equal(new PointF(0, 50), cdf.negativeToleranceZone[1][1].ptf);
            Assert.Equal(new PointF(0, 350), cdf.positiveToleranceZone[1][1].ptf);
        }

        /// <summary>
        /// The selected tile's X clears the field's lines and zones, keeps its tolerances and
        /// tells the listeners.
        /// </summary>
        [Fact]
        public void ClearButtonEmptiesTheContourAndItsZones()
        {
            using (var main = new frmMainPE())
            {
                ContourDetectionField cdf = main.ps.contourDetectionFieldList[2];
                cdf.contourFieldLines.Add(Line(-500, 800, 500, 800));
                cdf.positiveTolerance = 100;
                cdf.negativeTolerance = 50;
                cdf.UpdatePositiveToleranceZone();
                cdf.UpdateNegativeToleranceZone();
                main.ShowProject();
                ContourDetectionFieldView tile = main.contourFieldViews[2];
                Call(main, "contourFieldView_Click", tile, EventArgs.Empty);
                object cleared = null;
                // The sender is recorded; the assertion below expects the tile's clear button, not
                // the tile.
                tile.BoundaryCleared += (s, e) => cleared = s;

                Bitmap before = Snap(tile);
                Call(tile, "bnClear_Click", Get<Button>(tile, "bnClear"), EventArgs.Empty);

                Assert.Empty(cdf.contourFieldLines);
                Assert.Empty(cdf.pfContourField);
                Assert.Empty(cdf.positiveToleranceZone);
                Assert.Empty(cdf.negativeToleranceZone);
                // The tolerances survive the clear while every derived list, pfContourField
                // included, is emptied.
                Assert.Equal(100, cdf.positiveTolerance);
                Assert.Equal(50, cdf.negativeTolerance);
                Assert.Same(Get<Button>(tile, "bnClear"), cleared);
                // The reference tile is marked selected too, so zero differing pixels means the
                // cleared tile draws exactly like a selected field that never had lines.
                using (var empty = new ContourDetectionFieldView(new ContourDetectionField(cdf.contourFieldName)) { IsSelected = true })
                {
                    Assert.Equal(0, Differences(Snap(empty), Snap(tile)));
                    Assert.NotEqual(0, Differences(before, Snap(tile)));
                }
            }
        }

        /// <summary>
        /// The page keeps a ContourEditStepsInfo per field: undo after the tile's X brings the
        /// lines (as copies) and their zones back, redo clears again, and a new clear after an
        /// undo drops what could have been redone. Undo stops at the state the page opened with.
        /// </summary>
        [Fact]
        public void ContourEditStepsUndoAndRedoTheTilesClear()
        {
            using (var main = new frmMainPE())
            {
                ContourDetectionField cdf = main.ps.contourDetectionFieldList[0];
                ContourFieldLine line = Line(-500, 800, 500, 800);
                cdf.contourFieldLines.Add(line);
                cdf.positiveTolerance = 100;
                main.ShowProject();
                ContourDetectionFieldView tile = main.contourFieldViews[0];
                Call(main, "contourFieldView_Click", tile, EventArgs.Empty);
                Button undo = Get<Button>(main, "btUndoContour"), redo = Get<Button>(main, "btRedoContour");
                // The page's steps begin with the state it opened with, so there is nothing to
                // undo yet.
                Assert.False(undo.Enabled);

                Call(tile, "bnClear_Click", Get<Button>(tile, "bnClear"), EventArgs.Empty);
                Assert.Empty(cdf.contourFieldLines);
                Assert.True(undo.Enabled);

                main.UndoContour();
                Assert.Single(cdf.contourFieldLines);
                // Undo restores a copy of the line, not the original object, and its zone comes
                // back with it.
                Assert.NotSame(line, cdf.contourFieldLines[0]);
                Assert.Equal(new PointF(500, 800), cdf.contourFieldLines[0][1].ptf);
                Assert.Single(cdf.positiveToleranceZone);
                Assert.False(undo.Enabled);
                main.UndoContour();                                   // nothing before the opened state
                Assert.Single(cdf.contourFieldLines);
                Assert.True(redo.Enabled);

                main.RedoContour();
                Assert.Empty(cdf.contourFieldLines);
                Assert.False(redo.Enabled);

                main.UndoContour();
                // Back at the opened state, the live line is changed in place; redo and undo must
                // still give (-500, 800).
                cdf.contourFieldLines[0].points[0].ptf = new PointF(1, 1);   // the steps hold copies
                main.RedoContour();
                main.UndoContour();
                Assert.Equal(new PointF(-500, 800), cdf.contourFieldLines[0][0].ptf);

                Call(tile, "bnClear_Click", Get<Button>(tile, "bnClear"), EventArgs.Empty);
                // Two steps remain, the opened state and this clear; the step that could have been
                // redone is gone.
                Assert.Equal(2, main.contourEditSteps[0].Count);
                Assert.False(redo.Enabled);
            }
        }

        /// <summary>
        /// The zones are not stored in the project file: after opening, they are rebuilt from the
        /// lines and tolerances, and the page shows the opened fields.
        /// </summary>
        [Fact]
        public void OpenedProjectRebuildsTheZonesAndTheTiles()
        {
            var ps = new ProjectSerialize();
            ContourDetectionField cdf = ps.contourDetectionFieldList[3];
            cdf.contourFieldLines.Add(Line(-1500, 500, 1500, 500));
            cdf.positiveTolerance = 200;
            cdf.negativeTolerance = 100;
            cdf.UpdatePositiveToleranceZone();
            cdf.UpdateNegativeToleranceZone();

            var stream = new MemoryStream();
            new BinaryFormatter().Serialize(stream, ps);
            stream.Position = 0;
            var opened = (ProjectSerialize)new BinaryFormatter { Binder = new ProjectSerializeBinder() }.Deserialize(stream);

            ContourDetectionField loaded = opened.contourDetectionFieldList[3];
            // Point lists are compared by value, and field 0, which had no lines, opens with an
            // empty zone.
            Assert.Equal(cdf.pfContourField, loaded.pfContourField);
            Assert.Equal(cdf.positiveToleranceZone[0].points.ConvertAll(p => p.ptf), loaded.positiveToleranceZone[0].points.ConvertAll(p => p.ptf));
            Assert.Equal(cdf.negativeToleranceZone[0].points.ConvertAll(p => p.ptf), loaded.negativeToleranceZone[0].points.ConvertAll(p => p.ptf));
            Assert.Empty(opened.contourDetectionFieldList[0].positiveToleranceZone);

            using (var main = new frmMainPE())
            {
                // The tiles are bound to the opened fields and none is selected, so the tolerance
                // view is disabled and holds no field.
                main.ps = opened;
                main.ShowProject();
                Assert.Same(loaded, main.contourFieldViews[3].ContDetectionField);
                Assert.False(main.contourToleranceView.BEnable);
                Assert.Null(main.contourToleranceView.cdf);
            }
        }

        /// <summary>
        /// DrawInSmallView maps p to origin + (100·p.X/scale, −100·p.Y/scale), takes scale 0 as 100
        /// and leaves the caller's transform in place.
        /// </summary>
        [Fact]
        public void SmallViewDrawingKeepsTheCallersTransform()
        {
            var cdf = new ContourDetectionField("1");
            cdf.contourFieldLines.Add(Line(-30, 40, 30, 40));
            cdf.UpdatePositiveToleranceZone();
            cdf.UpdateNegativeToleranceZone();
            using (var bmp = new Bitmap(100, 100))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                g.TranslateTransform(10, 5);
                Matrix before = g.Transform;
                // Worked example with the scale 0 taken as 100: (0, 40) maps to (40 + 0, 60 −
                // 100·40/100) = (40, 20), and the translate of (10, 5) moves it to pixel (50, 25);
                // the pixel 20 lower stays white.
                cdf.DrawInSmallView(g, new PointF(40, 60), 0, 0);
                // Elements gives the matrix values, so this compares the transforms by value.
                Assert.Equal(before.Elements, g.Transform.Elements);
                Assert.Equal(Color.Blue.ToArgb(), bmp.GetPixel(50, 25).ToArgb());   // (0, 40) at 40+10, 60−40+5
                Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(50, 45).ToArgb());
            }
        }

        /// <summary>
        /// After a language switch the tolerance captions are English and the selected tile still
        /// shows its X, which the view's AppLang hides again from its resources.
        /// </summary>
        [Fact]
        public void LanguageSwitchKeepsTheSelectedTilesClearButton()
        {
            using (var main = new frmMainPE())
            {
                // The form is shown and the tab holding the tolerance view is selected because
                // Control.Visible reads false while any parent is hidden.
                main.Show();
                TabControl tabs = (TabControl)main.contourToleranceView.Parent.Parent;
                tabs.SelectedTab = (TabPage)main.contourToleranceView.Parent;
                Call(main, "contourFieldView_Click", main.contourFieldViews[0], EventArgs.Empty);
                Assert.True(Get<Button>(main.contourFieldViews[0], "bnClear").Visible);
                try
                {
                    // The finally block switches back to zh-CN even when an assertion fails, and
                    // the caption check after it confirms that switch.
                    main.ChangeLanguage("en");
                    Assert.Equal("Positive:", Get<Label>(main.contourToleranceView, "label_contourTolerance_Positive").Text);
                    Assert.True(Get<Button>(main.contourFieldViews[0], "bnClear").Visible);
                    Assert.False(Get<Button>(main.contourFieldViews[1], "bnClear").Visible);
                }
                finally
                {
                    main.ChangeLanguage("zh-CN");
                }
                Assert.Equal("正公差:", Get<Label>(main.contourToleranceView, "label_contourTolerance_Positive").Text);
                main.Close();
            }
        }
    }
}
