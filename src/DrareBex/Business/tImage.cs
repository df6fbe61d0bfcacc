/*
 * Loads skin images from a fixed folder under the application startup path. Draws them stretched
 * over a rectangle as nine-slice or three-slice backgrounds, so corners or ends keep their pixel
 * size while edges and centre stretch. FromFile returns null for a missing file, so callers must
 * check before rendering.
 */
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DrareBex;

namespace DrareBex.Business
{
    public static class tImage
    {
        /// <summary>
        /// Built once; the name passed to FromFile is appended to it directly, with no separator
        /// added.
        /// </summary>
        static string path = Application.StartupPath + "/images/style/blue/PTIM/";

        public static Image FromFile(string name)
        {
            if (File.Exists(path + name))
            {
                // GDI+ keeps the file locked until the returned image is disposed.
                return Image.FromFile(path + name);
            }
            return null;
        }

        /// <summary>
        /// 背景图片按3*3划分区域
        /// </summary>
        public static void RenderBackground(Graphics g, Image img, Rectangle rect,int width = 5, int height = 5)
        {
            // width and height are the corner size in both source and destination. For example,
            // with 5x5 corners a 100x40 rect gets four 5x5 corners, 90-wide top and bottom strips,
            // 30-high side strips and a 90x30 centre. The rect must be at least 2*width by
            // 2*height, or the middle sizes become zero or negative.
            g.DrawImage(img, new Rectangle(rect.X, rect.Y, width, height), new Rectangle(0, 0, width, height), GraphicsUnit.Pixel); // left top

            g.DrawImage(img, new Rectangle(rect.Right - width, rect.Y, width, height), new Rectangle(img.Width - width, 0, width, height), GraphicsUnit.Pixel); // right top

            g.DrawImage(img, new Rectangle(rect.X, rect.Bottom - height, width, height), new Rectangle(0, img.Height - height, width, height), GraphicsUnit.Pixel); // left bottom

            g.DrawImage(img, new Rectangle(rect.Right - width, rect.Bottom - height, width, height), new Rectangle(img.Width - width, img.Height - height, width, height), GraphicsUnit.Pixel); // right bottom

            g.DrawImage(img, new Rectangle(rect.X, rect.Y + height, width, rect.Height - height * 2), new Rectangle(0, height, width, img.Height - height * 2), GraphicsUnit.Pixel); // left

            g.DrawImage(img, new Rectangle(rect.X + width, rect.Y, rect.Width - width * 2, height), new Rectangle(width, 0, img.Width - width * 2, height), GraphicsUnit.Pixel); // top

            g.DrawImage(img, new Rectangle(rect.Right - width, rect.Y + height, width, rect.Height - height * 2), new Rectangle(img.Width - width, height, width, img.Height - height * 2), GraphicsUnit.Pixel); // right

            g.DrawImage(img, new Rectangle(rect.X + width, rect.Bottom - height, rect.Width - width * 2, height), new Rectangle(width, img.Height - height, img.Width - width * 2, height), GraphicsUnit.Pixel); // bottom

            g.DrawImage(img, new Rectangle(rect.X + width, rect.Y + height, rect.Width - width * 2, rect.Height - height * 2), new Rectangle(width, height, img.Width - width * 2, img.Height - height * 2), GraphicsUnit.Pixel); // center
        }

        /// <summary>
        /// 背景图片按3块划分区域
        /// </summary>
        public static void RenderBackgroundThree(Graphics g, Image img, Rectangle rect, int width = 5)
        {

            // Slices horizontally only: the left and right columns, each width pixels wide, are
            // drawn at full rect height and stretched vertically.
            g.DrawImage(img, new Rectangle(rect.X, rect.Y, width, rect.Height), new Rectangle(0, 0, width, img.Height), GraphicsUnit.Pixel); // left

            g.DrawImage(img, new Rectangle(rect.Right - width, rect.Y, width, rect.Height), new Rectangle(img.Width - width, 0, width, img.Height), GraphicsUnit.Pixel); // right
            
            // This changes the caller's Graphics and is not restored afterwards. Together with the
            // TileFlipXY wrap, sampling at the middle strip's edges uses mirrored image pixels
            // rather than pixels outside the source area.
            g.InterpolationMode = InterpolationMode.NearestNeighbor;
            // Applying tiled image  
            ImageAttributes wrapMode = new ImageAttributes();
            wrapMode.SetWrapMode(WrapMode.TileFlipXY);
            g.DrawImage(img, new Rectangle(rect.X + width, rect.Y, rect.Width - width * 2, rect.Height)
                , width, 0, img.Width - width * 2, img.Height, GraphicsUnit.Pixel, wrapMode);  // middle
            // The attributes are needed only for the single middle draw call.
            wrapMode.Dispose();
        }
    }
}
