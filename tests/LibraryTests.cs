using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using ElreNor;
using Xunit;

namespace WinFormUITest.Tests
{
    public class LibraryTests : IDisposable
    {
        readonly Form host = new Form();

        public LibraryTests()
        {
            host.Show();
        }

        public void Dispose()
        {
            host.Dispose();
        }

        T Add<T>(T control, int width, int height) where T : Control
        {
            control.Size = new Size(width, height);
            host.Controls.Add(control);
            return control;
        }

        static Bitmap Paint(Control control)
        {
            var bitmap = new Bitmap(control.Width, control.Height);
            control.DrawToBitmap(bitmap, new Rectangle(0, 0, control.Width, control.Height));
            return bitmap;
        }

        static readonly Color Dark = Color.FromArgb(52, 52, 52);

        /// <summary>The colour of the placeholder picture the skin stretches over its window.</summary>
        static Color Background(Form form)
        {
            string name = form is FormCtrl ? "BgImg" : form is SettingCtrl ? "SettingBgImg" : "FrmPanel";
            return ImageObject.GetResBitmap("ElreNor.Image.FormCtrlImg." + name + ".png").GetPixel(0, 0);
        }

        [Fact]
        public void WindowSkinsPinTheirSizeStretchTheirPictureAndDragFromAnywhere()
        {
            var skins = new[] { Tuple.Create<Form, Size>(new FormCtrl(), new Size(850, 640)),
                Tuple.Create<Form, Size>(new SettingCtrl(), new Size(300, 438)),
                Tuple.Create<Form, Size>(new FrmWarning(), new Size(255, 159)) };
            foreach (var skin in skins)
            {
                using (Form form = skin.Item1)
                {
                    int painted = 0;
                    form.Paint += (s, e) => painted++;
                    form.Show();
                    form.Size = new Size(400, 300);
                    form.Invalidate();
                    Assert.Equal(skin.Item2, form.Size);
                    Assert.Equal(Background(form), Paint(form).GetPixel(form.Width - 5, form.Height / 2));
                    Assert.True(painted > 0);
                    var hit = Message.Create(form.Handle, 0x84, IntPtr.Zero, IntPtr.Zero);
                    Assert.Equal((IntPtr)2, ((Message)Ui.Call(form, "WndProc", hit)[0]).Result);
                }
            }
        }

        [Fact]
        public void ButtonsLookFollowsTheMouseAndClickReachesHandler()
        {
            var buttons = new Button[] { new CloseButton(), new DownIconButton(), new HalfRoundButton(), new HookButton(),
                new LeftShapeButton(), new NormalButton(), new StartButton(), new OverButton(), new ToolIconButton() };
            foreach (Button button in buttons)
            {
                Add(button, 120, 40);
                Color leave = Paint(button).GetPixel(60, 20);
                Ui.Call(button, "OnMouseEnter", EventArgs.Empty);
                Color enter = Paint(button).GetPixel(60, 20);
                Assert.Equal(Dark, leave);
                Assert.NotEqual(leave, enter);
                int clicks = 0;
                button.Click += (s, e) => clicks++;
                button.PerformClick();
                Assert.Equal(1, clicks);
            }

            // HalfRoundButton keeps its slanted outline (lit on hover) when resized.
            var half = Add(new HalfRoundButton(), 120, 40);
            Ui.Call(half, "OnMouseEnter", EventArgs.Empty);
            Color corner = Paint(half).GetPixel(112, 5);
            half.Size = new Size(121, 40);
            Assert.Equal(corner, Paint(half).GetPixel(112, 5));

            // A partial repaint of LeftShapeButton draws what the whole repaint draws there.
            var shape = Add(new LeftShapeButton { Text = "WWWW" }, 120, 40);
            var part = new Rectangle(60, 0, 60, 40);
            Assert.Equal(0, Differences(PaintSelf(shape, shape.ClientRectangle).Clone(part, PixelFormat.Format32bppArgb),
                PaintSelf(shape, part).Clone(part, PixelFormat.Format32bppArgb)));
        }
    
        [Fact]
        public void ComboBoxDrawsTheSelectedItemAndNarrowsItsDropDown()
        {
            var combo = Add(new MyComboBox(), 130, 36);
            combo.Items.AddRange(new object[] { "one", "WWWW" });
            Bitmap empty = Paint(combo);
            combo.SelectedIndex = 1;
            Bitmap selected = Paint(combo);
            Assert.True(Differences(empty, selected) > 20);

            combo.DropDownWidth = 150;
            Ui.Call(combo, "OnDropDown", EventArgs.Empty);
            Assert.Equal(80, combo.DropDownWidth);
        }

        [Fact]
        public void TextBoxPaintsItsPictureAndText()
        {
            var box = Add(new MyTextBox(), 165, 40);
            Bitmap blank = PaintSelf(box, box.ClientRectangle);
            box.Text = "WWWW";
            Bitmap written = PaintSelf(box, box.ClientRectangle);
            Assert.Equal(Color.FromArgb(28, 28, 28), blank.GetPixel(150, box.Height / 2));
            Assert.True(Differences(blank, written) > 20);
        }

        /// <summary>Runs the control's own OnPaint for the clip on a bitmap (Mono draws a TextBox itself on screen).</summary>
        static Bitmap PaintSelf(Control control, Rectangle clip)
        {
            var bitmap = new Bitmap(control.Width, control.Height);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.SetClip(clip);
                Ui.Call(control, "OnPaint", new PaintEventArgs(g, clip));
            }
            return bitmap;
        }

        static int Differences(Bitmap a, Bitmap b)
        {
            int count = 0;
            for (int x = 0; x < a.Width; x++)
                for (int y = 0; y < a.Height; y++)
                    if (a.GetPixel(x, y) != b.GetPixel(x, y)) count++;
            return count;
        }

        [Fact]
        public void BarrePanelDrawsItsLineAndCheckedBorder()
        {
            var panel = Add(new BarrePanel(), 132, 96);
            Bitmap plain = Paint(panel);
            Assert.Equal(Color.WhiteSmoke.ToArgb(), plain.GetPixel(66, 48).ToArgb());
            Assert.NotEqual(Color.WhiteSmoke.ToArgb(), plain.GetPixel(10, 48).ToArgb());
            Assert.NotEqual(Color.FromArgb(77, 151, 1), plain.GetPixel(1, 1));
            panel.IsCheck = true;
            Assert.Equal(Color.FromArgb(77, 151, 1), Paint(panel).GetPixel(1, 1));
        }

        static bool Green(Color c)
        {
            return c.G > 150 && c.G > c.R + 40 && c.B < 100;
        }

        [Fact]
        public void CalloutsPlaceTheirButtonAndTurnGreenWhenItIsEntered()
        {
            var left = Add(new LeftPolygon(), 826, 180);
            Assert.Equal(new Rectangle(6, 88, 468, 82), left.leftShapeButton1.Bounds);
            Assert.True(left.leftShapeButton1.Visible);
            Assert.False(Green(Paint(left).GetPixel(200, 74)));
            Ui.Call(left.leftShapeButton1, "OnMouseEnter", EventArgs.Empty);
            Assert.Equal(State.MouseEnter, left.PolygonState);
            Bitmap lit = Paint(left);
            Assert.True(Green(lit.GetPixel(200, 74)));
            Assert.True(Green(lit.GetPixel(802, 20)));

            foreach (RightPolygon right in new[] { new RightPolygon(), new RightPolygonButton() })
            {
                Add(right, 593, 83);
                Assert.Equal(new Rectangle(350, 0, 234, 41), right.leftShapeButton1.Bounds);
                Assert.True(right.leftShapeButton1.Visible);
                Assert.False(Green(Paint(right).GetPixel(100, 73)));
                Ui.Call(right.leftShapeButton1, "OnMouseEnter", EventArgs.Empty);
                Bitmap on = Paint(right);
                Assert.True(Green(on.GetPixel(100, 73)));
                Assert.True(Green(on.GetPixel(4, 73)));
                Ui.Call(right.leftShapeButton1, "OnMouseLeave", EventArgs.Empty);
                Assert.Equal(State.MouseLeave, right.RightPolygonState);
            }

            var line = Add(new RightLine(), 525, 90);
            Assert.False(Green(Paint(line).GetPixel(100, 37)));
            line.RightLineState = State.MouseEnter;
            Assert.True(Green(Paint(line).GetPixel(100, 37)));
        }

        [Fact]
        public void OffsetPolygonMovesCornersAlongTheirDiagonal()
        {
            var square = new[] { new Point(0, 0), new Point(10, 0), new Point(10, 10), new Point(0, 10) };
            Assert.Equal(new[] { new Point(3, 7), new Point(7, 7), new Point(7, 3), new Point(3, 3) },
                CalculateShape.GetOffSetPolygonPtArray(3, square));
            Array.Reverse(square);
            Assert.Equal(new[] { new Point(-3, -3), new Point(13, -3), new Point(13, 13), new Point(-3, 13) },
                CalculateShape.GetOffSetPolygonPtArray(3, square));

            GraphicsPath path = CalculateShape.GetOffSetGraphicsPath(3, square);
            Assert.Equal(new RectangleF(-3, -3, 16, 16), path.GetBounds());
            Assert.Equal(new RectangleF(15, 25, 90, 40), CalculateShape.GetCircleOffSetGraphicsPath(5, 10, 20, 95, 45).GetBounds());
        }

        [Fact]
        public void VectorsNormalizeAndMeasure()
        {
            Assert.Equal(new PointF(0.6f, 0.8f), VectorMatch.ccpNormalize(new PointF(3, 4)));
            Assert.Equal(5f, VectorMatch.ccpLength(new PointF(-3, 4)));
            Assert.True(float.IsNaN(VectorMatch.ccpNormalize(PointF.Empty).X));
        }

        [Fact]
        public void AlignWithinPlacesASizeInsideARectangle()
        {
            var rect = new Rectangle(4, 4, 122, 28);
            var size = new Size(20, 10);
            Assert.Equal(new Rectangle(4, 4, 20, 28), ImageDrawRect.HAlignWithin(size, rect, ContentAlignment.TopLeft));
            Assert.Equal(new Rectangle(55, 4, 20, 28), ImageDrawRect.HAlignWithin(size, rect, ContentAlignment.BottomCenter));
            Assert.Equal(new Rectangle(106, 4, 20, 28), ImageDrawRect.HAlignWithin(size, rect, ContentAlignment.MiddleRight));
            Assert.Equal(new Rectangle(4, 4, 122, 10), ImageDrawRect.VAlignWithin(size, rect, ContentAlignment.TopRight));
            Assert.Equal(new Rectangle(4, 13, 122, 10), ImageDrawRect.VAlignWithin(size, rect, ContentAlignment.MiddleLeft));
            Assert.Equal(new Rectangle(4, 22, 122, 10), ImageDrawRect.VAlignWithin(size, rect, ContentAlignment.BottomCenter));
        }

        delegate void Draw(ref Graphics g, ref Rectangle rect);

        /// <summary>Bounds of the ink a text method leaves on a white 130 x 36 bitmap; rect comes back as the method left it.</summary>
        static Rectangle Ink(Draw draw, out Rectangle rect)
        {
            var bitmap = new Bitmap(130, 36);
            Graphics g = Graphics.FromImage(bitmap);
            g.Clear(Color.White);
            rect = new Rectangle(0, 0, 130, 36);
            draw(ref g, ref rect);
            g.Dispose();
            int left = 130, top = 36, right = 0, bottom = 0;
            for (int x = 0; x < 130; x++)
                for (int y = 0; y < 36; y++)
                    if (bitmap.GetPixel(x, y).ToArgb() != Color.White.ToArgb())
                    {
                        left = Math.Min(left, x); right = Math.Max(right, x);
                        top = Math.Min(top, y); bottom = Math.Max(bottom, y);
                    }
            return Rectangle.FromLTRB(left, top, right, bottom);
        }

        [Fact]
        public void DrawTextShrinksTheRectangleAndAlignsTheText()
        {
            var font = new Font(FontFamily.GenericSansSerif, 9f);
            Rectangle shrunk;
            Rectangle topLeft = Ink((ref Graphics g, ref Rectangle r) => StaticMethod.DrawText("II", font, ref g, ref r, Color.Black, RightToLeft.No, ContentAlignment.TopLeft), out shrunk);
            Assert.Equal(new Rectangle(4, 4, 122, 28), shrunk);
            Rectangle bottomLeft = Ink((ref Graphics g, ref Rectangle r) => StaticMethod.DrawBarrePanelText("II", font, ref g, ref r, Color.Black, RightToLeft.No, ContentAlignment.BottomLeft), out shrunk);
            Rectangle combo = Ink((ref Graphics g, ref Rectangle r) => StaticMethod.DrawComboBoxText("II", font, ref g, ref r, Color.Black, RightToLeft.No), out shrunk);

            Assert.InRange(topLeft.Left, 5, 12);
            Assert.InRange(topLeft.Top, 4, 10);
            Assert.Equal(topLeft.Left, bottomLeft.Left);
            Assert.True(bottomLeft.Top > topLeft.Top + 8);
            Assert.InRange(combo.Left + combo.Right, 124, 136);
            Assert.InRange(combo.Top, topLeft.Top + 3, bottomLeft.Top - 3);
        }

        [Fact]
        public void DrawEdgeOutlinesThePolygonInGreenYellow()
        {
            var bitmap = new Bitmap(20, 20);
            Graphics g = Graphics.FromImage(bitmap);
            StaticMethod.DrawEdge(g, new[] { new Point(2, 2), new Point(17, 2), new Point(17, 17), new Point(2, 17) });
            Assert.Equal(SmoothingMode.AntiAlias, g.SmoothingMode);
            g.Dispose();
            Assert.Equal(Color.GreenYellow.ToArgb(), bitmap.GetPixel(10, 2).ToArgb());
            Assert.Equal(0, bitmap.GetPixel(10, 10).A);
        }

        [Fact]
        public void GetResBitmapFindsPicturesByExactName()
        {
            Bitmap start = ImageObject.GetResBitmap("ElreNor.Image.FormCtrlImg.BtnStartDark.png");
            Assert.Equal(new Size(173, 66), start.Size);
            Assert.Null(ImageObject.GetResBitmap("ElreNor.Image.FormCtrlImg.BtnStartDark"));
            Assert.Null(ImageObject.GetResBitmap("elrenor.image.formctrlimg.btnstartdark.png"));
        }

        class Hooks : ShapeBase
        {
            public bool Down(MouseButtons b) { return OnMouseDown(new MouseEventArgs(b, 1, 0, 0, 0)); }
            public bool Up(MouseButtons b) { return OnMouseUp(new MouseEventArgs(b, 1, 0, 0, 0)); }
            public bool Enter() { return OnMouseEnter(EventArgs.Empty); }
        }

        class OneHooks : ShapeOne
        {
            public bool Down(MouseButtons b) { return OnMouseDown(new MouseEventArgs(b, 1, 0, 0, 0)); }
            public bool Up(MouseButtons b) { return OnMouseUp(new MouseEventArgs(b, 1, 0, 0, 0)); }
        }

        [Fact]
        public void ShapeHooksReportWhichMouseEventsTheyHandle()
        {
            var shape = new Hooks();
            Assert.True(shape.Down(MouseButtons.Right));
            Assert.False(shape.Down(MouseButtons.Left | MouseButtons.Right));
            Assert.True(shape.Up(MouseButtons.Left | MouseButtons.Middle));
            Assert.False(shape.Up(MouseButtons.Right));
            Assert.False(shape.Enter());
            Assert.False(shape.OnClick(null, EventArgs.Empty));

            var one = new OneHooks();
            Assert.False(one.Down(MouseButtons.Right));
            Assert.False(one.Up(MouseButtons.Left));
        }

        [Fact]
        public void DrawPolygonNeedsPointsInTheShapeList()
        {
            var bitmap = new Bitmap(4, 4);
            Graphics g = Graphics.FromImage(bitmap);
            var shape = new ShapeOne();
            shape.ShapeDrawList.Add(new Point(1, 1));
            shape.DrawPolygon(g);
            shape.ShapeDrawList.Add("not a point");
            Assert.Throws<InvalidCastException>(() => shape.DrawPolygon(g));
            shape.ShapeDrawList = null;
            Assert.Throws<NullReferenceException>(() => shape.DrawPolygon(g));
        }
    }
}
