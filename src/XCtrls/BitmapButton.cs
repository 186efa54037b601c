/*
 * A Button that paints itself in one of three ways and repaints whenever the mouse hovers, presses
 * or releases. The mouse handlers set the mouseOver and mouseDown flags and call Invalidate, and
 * PaintStateImage reads those flags on the next paint. OnPaint calls PaintStateImage when
 * ImageNormal is set. Otherwise, when there is no BackgroundImage, it centres Image on BackColor,
 * faded when disabled, and in the remaining cases it falls back to the base Button drawing.
 * OnPaintBackground either fills with BackColor or copies the matching region of BackgroundImage.
 */
using System.Drawing;
using System.Windows.Forms;


namespace XCtrls
{
    public partial class BitmapButton : Button
    {
        /// <summary>
        /// InitializeComponent creates the components container that the designer-side Dispose
        /// releases.
        /// </summary>
        public BitmapButton()
        {
            InitializeComponent();
        }

        /*=============================================================*/
        // State images; each one left null falls back to ImageNormal. Setting ImageNormal
        // switches the button from the Image path to the state-image path below.
        public Image ImageNormal { get; set; }
        public Image ImagePressed { get; set; }
        public Image ImageMouseOver { get; set; }
        public Image ImageFocused { get; set; }
        public Image ImageInactive { get; set; }

        /// <summary>
        /// Both the outer border and the optional image border use BorderColor, switching to
        /// BorderColorMouseOver while the pointer is over the button.
        /// </summary>
        public Color BorderColor { get; set; }
        public Color BorderColorMouseOver { get; set; }
        public bool StretchImage { get; set; }
        public bool FocusRectangleEnabled { get; set; }
        public bool ImageBorderEnabled { get; set; }
        public bool ImageDropShadow { get; set; }
        public bool TextDropShadow { get; set; }
        public bool OffsetPressedContent { get; set; }

        /// <summary>
        /// Only the mouse overrides write these flags, and only PaintStateImage reads them, so the
        /// Image path of OnPaint ignores hover and press.
        /// </summary>
        private bool mouseOver;
        private bool mouseDown;

        /*=============================================================*/
        protected override void OnMouseEnter(System.EventArgs e)
        {
            mouseOver = true;
            // Queues a repaint so the hover image and border colour appear without waiting for
            // another paint.
            Invalidate();
            base.OnMouseEnter(e);
        }

        /*=============================================================*/
        protected override void OnMouseLeave(System.EventArgs e)
        {
            mouseOver = false;
            Invalidate();
            base.OnMouseLeave(e);
        }

        /*=============================================================*/
        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            // Only the left button produces the pressed look.
            if (mevent.Button == MouseButtons.Left)
            {
                mouseDown = true;
                Invalidate();
            }
            base.OnMouseDown(mevent);
        }

        /*=============================================================*/
        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            // The flag is cleared on release of any button, so releasing another button while the
            // left is held also ends the pressed look.
            mouseDown = false;
            Invalidate();
            base.OnMouseUp(mevent);
        }

        /*=============================================================*/
        protected override void OnPaint(PaintEventArgs pevent)
        {
            // A button with state images draws them over what OnPaintBackground left.
            if (this.ImageNormal != null)
            {
                PaintStateImage(pevent.Graphics);
                return;
            }

            // The clear runs before either branch draws, so this path paints over whatever
            // OnPaintBackground produced.
            pevent.Graphics.Clear(this.BackColor);

            if (this.BackgroundImage == null && this.Image != null)
            {
                // Centring example: a 100x40 button with a 32x32 image gives x = 34, y = 4; a
                // larger image gets negative offsets and is clipped at the edges.
                int x = (Width - Image.Width) / 2;
                int y = (Height - Image.Height) / 2;

                if (this.Enabled == false)
                {
                    // Identity matrix except that alpha is scaled by 0.3, so a disabled image
                    // keeps its colours but is drawn at 30% opacity.
                    float[][] matrixItems ={
                        new float[] {1, 0, 0, 0, 0},
                        new float[] {0, 1, 0, 0, 0},
                        new float[] {0, 0, 1, 0, 0},
                        new float[] {0, 0, 0, 0.3f, 0},
                        new float[] {0, 0, 0, 0, 1}}; 

                    System.Drawing.Imaging.ColorMatrix colorMatrix = new System.Drawing.Imaging.ColorMatrix(matrixItems);

                    using (System.Drawing.Imaging.ImageAttributes imageAttributes = new System.Drawing.Imaging.ImageAttributes())
                    {
                        imageAttributes.SetColorMatrix(colorMatrix, System.Drawing.Imaging.ColorMatrixFlag.Default, System.Drawing.Imaging.ColorAdjustType.Bitmap);

                        // The rectangle-plus-attributes overload is needed because the simple
                        // (image, x, y) overload cannot apply a colour matrix.
                        pevent.Graphics.DrawImage(base.Image, new System.Drawing.Rectangle(x, y, base.Image.Width, base.Image.Height), 0, 0, base.Image.Width, base.Image.Height, System.Drawing.GraphicsUnit.Pixel, imageAttributes);
                    }
                }
                else
                {
                    pevent.Graphics.DrawImage(Image, x, y);
                }                
            }
            else
            {
                base.OnPaint(pevent);
            }
        }

        /*=============================================================*/
        private void PaintStateImage(Graphics graphics)
        {
            // Picks the image for the state: disabled, then pressed, then hovered, then focused.
            Image image = null;
            if (this.Enabled == false)
                image = ImageInactive;
            else if (mouseDown)
                image = ImagePressed;
            else if (mouseOver)
                image = ImageMouseOver;
            else if (this.Focused)
                image = ImageFocused;
            // Pressed outranks hover, and any state without its own image falls back, so a
            // disabled button with no ImageInactive shows ImageNormal.
            if (image == null)
                image = ImageNormal;

            // With stretching, the image fills the whole client area; without it, the image is
            // centred at its natural size using the same arithmetic as OnPaint.
            Rectangle imageRect = StretchImage
                ? new Rectangle(0, 0, Width, Height)
                : new Rectangle((Width - image.Width) / 2, (Height - image.Height) / 2, image.Width, image.Height);
            Rectangle textRect = ClientRectangle;

            // Pressed content moves one pixel right and down.
            if (OffsetPressedContent && mouseDown)
            {
                imageRect.Offset(1, 1);
                textRect.Offset(1, 1);
            }

            Color borderColor = mouseOver ? BorderColorMouseOver : BorderColor;

            using (Brush shadowBrush = new SolidBrush(Color.FromArgb(128, Color.Black)))
            {
                // The half-transparent black rectangle is drawn before the image and offset by 2
                // pixels, so with an opaque image only a 2-pixel strip on the right and bottom
                // stays visible.
                if (ImageDropShadow)
                    graphics.FillRectangle(shadowBrush, imageRect.X + 2, imageRect.Y + 2, imageRect.Width, imageRect.Height);

                graphics.DrawImage(image, imageRect);

                // Width and height are reduced by 1 because DrawRectangle's outline reaches one
                // pixel past the given size; this keeps the border on the image's own pixels.
                if (ImageBorderEnabled)
                    using (Pen pen = new Pen(borderColor))
                        graphics.DrawRectangle(pen, imageRect.X, imageRect.Y, imageRect.Width - 1, imageRect.Height - 1);

                // The caption is drawn centred over the image, its shadow one pixel down-right.
                using (StringFormat format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                {
                    if (TextDropShadow)
                        graphics.DrawString(Text, Font, shadowBrush, new RectangleF(textRect.X + 1, textRect.Y + 1, textRect.Width, textRect.Height), format);

                    using (Brush textBrush = new SolidBrush(ForeColor))
                        graphics.DrawString(Text, Font, textBrush, textRect, format);
                }
            }

            // Drawn after the content so the outer border always sits on top, again shrunk by 1 to
            // stay inside the client area.
            using (Pen pen = new Pen(borderColor))
                graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);

            // The focus cue is inset 3 pixels on every side, inside the outer border.
            if (FocusRectangleEnabled && this.Focused)
                ControlPaint.DrawFocusRectangle(graphics, Rectangle.Inflate(ClientRectangle, -3, -3));
        }

        /*=============================================================*/
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            Graphics graphics = pevent.Graphics;
            Rectangle clipRectangle = pevent.ClipRectangle;
            // BackgroundImage must be a Bitmap here, because the cast throws for any other Image
            // type.
            Bitmap bitmap = (Bitmap)base.BackgroundImage;

            if (bitmap == null)
            {
                graphics.Clear(this.BackColor);
                return;
            }

            // The destination is the clip rectangle itself, in button coordinates, so only the
            // invalidated area is redrawn.
            var destRect = new System.Drawing.Rectangle(clipRectangle.Location, clipRectangle.Size);
            // The source rectangle is the clip rectangle offset by the button's Location, so a
            // background bitmap shared with the parent shows the part behind this button and the
            // button looks transparent.
            var srcRect = new System.Drawing.Rectangle(Location.X + clipRectangle.X, Location.Y + clipRectangle.Y, clipRectangle.Width, clipRectangle.Height);

            // Example: for a button at (50, 20) and a clip of (0, 0, 80, 30), pixels (50,
            // 20)–(129, 49) of the bitmap are drawn at the button's (0, 0).
            graphics.DrawImage(bitmap, destRect, srcRect, System.Drawing.GraphicsUnit.Pixel);
        }
    }
}
