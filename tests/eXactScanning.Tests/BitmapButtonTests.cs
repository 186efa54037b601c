/*
 * Tests for BitmapButton that render the control off screen and check its pixels. A private
 * subclass exposes the protected mouse-down, mouse-up and background-paint handlers, so a test can
 * change the button's state through the control's own event path. A helper configures each button
 * the way the main form does. Each rendering is sampled at chosen points, with colors compared by
 * ARGB value and the caption found by counting near-white pixels inside the frame.
 */
using System.Drawing;
using System.Windows.Forms;
using XCtrls;
using Xunit;

namespace eXactScanning.Tests
{
    public class BitmapButtonTests
    {
        // Lets the test press the mouse through the control's own event path.
        private class PressableBitmapButton : BitmapButton
        {
            public void PressLeft()
            {
                // One left click at (5, 5) with no wheel delta; the point only needs to lie inside
                // the button.
                OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            }

            public void ReleaseLeft()
            {
                OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            }

            // Paints the background of one part only, as a partial repaint does.
            public void PaintBackground(Graphics graphics, Rectangle clip)
            {
                OnPaintBackground(new PaintEventArgs(graphics, clip));
            }
        }

        private static Bitmap Plain(Color color)
        {
            // At 20 by 10 pixels the bitmap is far smaller than the 120 by 40 button, so finding
            // its color near both far corners shows that StretchImage took effect.
            var bitmap = new Bitmap(20, 10);
            using (var g = Graphics.FromImage(bitmap))
                g.Clear(color);
            return bitmap;
        }

        // Set up as MainForm.Designer.cs sets up each of its BitmapButtons.
        private static PressableBitmapButton FormButton(Image normal, Image pressed)
        {
            var button = new PressableBitmapButton();
            button.BackColor = Color.Transparent;
            button.BorderColor = Color.White;
            button.BorderColorMouseOver = Color.Gold;
            button.FocusRectangleEnabled = false;
            button.Font = new Font(FontFamily.GenericSansSerif, 14f, FontStyle.Bold);
            button.ForeColor = Color.White;
            button.ImageBorderEnabled = false;
            button.ImageDropShadow = false;
            button.ImageFocused = null;
            button.ImageInactive = null;
            button.ImageMouseOver = null;
            button.ImageNormal = normal;
            button.ImagePressed = pressed;
            button.OffsetPressedContent = false;
            button.Size = new Size(120, 40);
            button.StretchImage = true;
            button.TabStop = false;
            button.Text = "Start";
            button.TextDropShadow = false;
            button.UseVisualStyleBackColor = false;
            return button;
        }

        private static Bitmap Draw(Control control)
        {
            var bitmap = new Bitmap(control.Width, control.Height);
            // Each call renders the control in its state at that moment, so a rendering taken
            // after a press or release shows the new image.
            control.DrawToBitmap(bitmap, new Rectangle(0, 0, control.Width, control.Height));
            return bitmap;
        }

        private static bool Same(Color a, Color b)
        {
            // Color equality also compares whether a color is named, so Color.Blue would not equal
            // the unnamed color GetPixel returns; comparing ARGB values checks only the channels.
            return a.ToArgb() == b.ToArgb();
        }

        // Pixels of the caption: white inside the border, where only image and text are drawn.
        private static int CaptionPixels(Bitmap bitmap)
        {
            int count = 0;
            // Starting at 2 and stopping 2 short of each edge leaves out the frame, whose White
            // border would otherwise be counted. The 0.9 threshold leaves out pure blue and red,
            // whose brightness is 0.5.
            for (int x = 2; x < bitmap.Width - 2; x++)
                for (int y = 2; y < bitmap.Height - 2; y++)
                    if (bitmap.GetPixel(x, y).GetBrightness() > 0.9f)
                        count++;
            return count;
        }

        [Fact]
        public void DrawsCaptionOverNormalImageAndPressedImageWhileMouseIsDown()
        {
            using (var normal = Plain(Color.Blue))
            using (var pressed = Plain(Color.Red))
            using (var button = FormButton(normal, pressed))
            {
                using (var bitmap = Draw(button))
                {
                    // ImageNormal stretched over the whole button, its border in BorderColor.
                    Assert.True(Same(Color.Blue, bitmap.GetPixel(3, 3)));
                    Assert.True(Same(Color.Blue, bitmap.GetPixel(116, 36)));
                    Assert.True(Same(Color.White, bitmap.GetPixel(0, 0)));
                    // More than 20 near-white pixels means the white "Start" caption was drawn
                    // over the image.
                    Assert.True(CaptionPixels(bitmap) > 20);
                }

                // After the press, the same sample points must show ImagePressed (red) in place of
                // blue, with the caption still drawn.
                button.PressLeft();
                using (var bitmap = Draw(button))
                {
                    Assert.True(Same(Color.Red, bitmap.GetPixel(3, 3)));
                    Assert.True(Same(Color.Red, bitmap.GetPixel(116, 36)));
                    Assert.True(CaptionPixels(bitmap) > 20);
                }

                button.ReleaseLeft();
                using (var bitmap = Draw(button))
                    Assert.True(Same(Color.Blue, bitmap.GetPixel(3, 3)));

                // Without a caption nothing white is drawn inside the border.
                button.Text = "";
                using (var bitmap = Draw(button))
                    Assert.Equal(0, CaptionPixels(bitmap));
            }
        }

        [Fact]
        public void BackgroundRepaintedInPartShowsThePartOfTheBitmapBehindIt()
        {
            // A background shared with the parent: red left of x = 70, blue from there on. The
            // button sits at x = 40, so its right half, x = 30 on, shows blue.
            using (var background = new Bitmap(200, 100))
            using (var button = new PressableBitmapButton { Location = new Point(40, 10), Size = new Size(60, 30) })
            using (var bitmap = new Bitmap(60, 30))
            {
                using (var g = Graphics.FromImage(background))
                {
                    g.Clear(Color.Red);
                    g.FillRectangle(Brushes.Blue, 70, 0, 130, 100);
                }
                button.BackgroundImage = background;
                using (var g = Graphics.FromImage(bitmap))
                    button.PaintBackground(g, new Rectangle(30, 0, 30, 30));
                // Button x = 32 is background x = 72 because the button's Location adds 40, and
                // button x = 58 is background x = 98. Both lie past 70, so blue there shows that
                // the background is drawn offset by Location. Read from the bitmap's own origin, x
                // = 32 would be red.
                Assert.True(Same(Color.Blue, bitmap.GetPixel(32, 15)));
                Assert.True(Same(Color.Blue, bitmap.GetPixel(58, 15)));
            }
        }
    }
}
