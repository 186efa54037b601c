using System.Drawing;
using System.Windows.Forms;


namespace XCtrls
{
    public partial class BitmapButton : Button
    {
        public BitmapButton()
        {
            InitializeComponent();
        }

        /*=============================================================*/
        protected override void OnPaint(PaintEventArgs pevent)
        {
            pevent.Graphics.Clear(this.BackColor);

            // Custom drawing applies only to image-only buttons; with a background image, or with
            // no image, the stock Button painting is used.
            if (this.BackgroundImage == null && this.Image != null)
            {
                // Centres the image; if the image is larger than the button, x or y goes negative
                // and the image is clipped evenly on both sides.
                int x = (Width - Image.Width) / 2;
                int y = (Height - Image.Height) / 2;

                if (this.Enabled == false)
                {
                    // Identity matrix except alpha scaled to 0.3, so a disabled button draws its
                    // image at 30% opacity with colours unchanged.
                    float[][] matrixItems ={
                        new float[] {1, 0, 0, 0, 0},
                        new float[] {0, 1, 0, 0, 0},
                        new float[] {0, 0, 1, 0, 0},
                        new float[] {0, 0, 0, 0.3f, 0},
                        new float[] {0, 0, 0, 0, 1}}; 

                    System.Drawing.Imaging.ColorMatrix colorMatrix = new System.Drawing.Imaging.ColorMatrix(matrixItems);

                    System.Drawing.Imaging.ImageAttributes imageAttributes = new System.Drawing.Imaging.ImageAttributes();

                    imageAttributes.SetColorMatrix(colorMatrix, System.Drawing.Imaging.ColorMatrixFlag.Default, System.Drawing.Imaging.ColorAdjustType.Bitmap);

                    pevent.Graphics.DrawImage(base.Image, new System.Drawing.Rectangle(x, y, base.Image.Width, base.Image.Height), 0, 0, base.Image.Width, base.Image.Height, System.Drawing.GraphicsUnit.Pixel, imageAttributes);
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
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            Graphics graphics = pevent.Graphics;
            Rectangle clipRectangle = pevent.ClipRectangle;
            Bitmap bitmap = (Bitmap)base.BackgroundImage;

            // Without a background bitmap the control is filled with BackColor.
            if (bitmap == null)
            {
                graphics.Clear(this.BackColor);
                return;
            }

            var destRect = new System.Drawing.Rectangle(clipRectangle.Location, clipRectangle.Size);
            // The source rectangle is offset by the button's Location, so a background bitmap
            // shared with the parent shows the part behind this button and the button looks
            // transparent.
            var srcRect = new System.Drawing.Rectangle(Location.X, Location.Y, clipRectangle.Width, clipRectangle.Height);

            graphics.DrawImage(bitmap, destRect, srcRect, System.Drawing.GraphicsUnit.Pixel);
        }
    }
}
