/*
 * Checks the skin helpers by drawing into bitmaps and sampling pixel colours. It covers lookup in
 * the skin folder, nine-part and three-part background drawing fed with coloured grids, and
 * ImageButton's state images and centred text under simulated mouse events.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using DrareBex.Business;
using EvdeDor.Controls;
using Xunit;

// libgdiplus measures and draws text through Pango, which crashes when two threads use it at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SkinTests
{
    /// <summary>
    /// There is one colour per grid cell, so Grid can fill at most nine cells.
    /// </summary>
    static readonly Color[] Colors = { Color.Red, Color.Lime, Color.Blue, Color.Yellow, Color.Cyan, Color.Magenta, Color.Orange, Color.Purple, Color.Teal };

    // A columns x rows grid of cells, each size x size, in the colours above row by row.
    static Bitmap Grid(int columns, int rows, int size)
    {
        Bitmap img = new Bitmap(columns * size, rows * size);
        using (Graphics g = Graphics.FromImage(img))
        {
            for (int i = 0; i < columns * rows; i++)
            {
                // Cell i sits in column i % columns and row i / columns. For Grid(3, 3, 10), cell
                // 4 (Cyan) fills 10 to 20 on both axes.
                g.FillRectangle(new SolidBrush(Colors[i]), i % columns * size, i / columns * size, size, size);
            }
        }
        return img;
    }

    static Bitmap Flat(Color color)
    {
        Bitmap img = new Bitmap(90, 36);
        using (Graphics g = Graphics.FromImage(img))
        {
            g.Clear(color);
        }
        return img;
    }

    static void AssertColor(Color expected, Bitmap bmp, int x, int y)
    {
        // ToArgb compares the packed values, so a named colour matches an equal pixel colour that
        // has no name.
        Assert.Equal(expected.ToArgb(), bmp.GetPixel(x, y).ToArgb());
    }

    [Fact]
    public void FromFileLoadsFromTheSkinFolderOrGivesNull()
    {
        string dir = Path.Combine(Application.StartupPath, "images", "style", "blue", "PTIM");
        Directory.CreateDirectory(dir);
        Flat(Color.Red).Save(Path.Combine(dir, "test.png"), ImageFormat.Png);
        using (Image img = tImage.FromFile("test.png"))
        {
            Assert.Equal(new Size(90, 36), img.Size);
        }
        Assert.Null(tImage.FromFile("missing.png"));
    }

    [Fact]
    public void RenderBackgroundDrawsEachOfTheNinePartsInItsOwnArea()
    {
        Bitmap bmp = new Bitmap(100, 80);
        using (Graphics g = Graphics.FromImage(bmp))
        {
            // The samples assume 10-pixel borders that keep their size, with columns at 0-10,
            // 10-90 and 90-100 and rows at 0-10, 10-70 and 70-80. The centre cell is stretched to
            // 80x60.
            tImage.RenderBackground(g, Grid(3, 3, 10), new Rectangle(0, 0, 100, 80), 10, 10);
        }
        // Near each area's start, past the blend at the stretched centre's edge.
        int[] xs = { 2, 16, 92 }, ys = { 2, 16, 72 };
        for (int i = 0; i < 9; i++)
        {
            // i % 3 picks the column and i / 3 the row, the same order Grid used, so sample i
            // should show Colors[i].
            AssertColor(Colors[i], bmp, xs[i % 3], ys[i / 3]);
        }
    }

    [Fact]
    public void RenderBackgroundThreeDrawsTheEndsAndStretchesTheMiddle()
    {
        Bitmap bmp = new Bitmap(100, 20);
        using (Graphics g = Graphics.FromImage(bmp))
        {
            tImage.RenderBackgroundThree(g, Grid(3, 1, 10), new Rectangle(0, 0, 100, 20), 10);
        }
        // The ends take 0-10 and 90-100. Both x = 20 and x = 80 fall in the stretched middle, so
        // both must show Colors[1].
        AssertColor(Colors[0], bmp, 2, 5);
        AssertColor(Colors[1], bmp, 20, 5);
        AssertColor(Colors[1], bmp, 80, 5);
        AssertColor(Colors[2], bmp, 96, 5);
    }

    // Raises the mouse events that a user's mouse would.
    class Mouse : ImageButton
    {
        /// <summary>
        /// The point (10, 10) lies inside the button. Down and up use the left button with one
        /// click.
        /// </summary>
        public void Hover() { OnMouseMove(new MouseEventArgs(MouseButtons.None, 0, 10, 10, 0)); }
        public void Down() { OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0)); }
        public void Up() { OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0)); }
    }

    static Bitmap Draw(Control button)
    {
        Bitmap bmp = new Bitmap(button.Width, button.Height);
        // DrawToBitmap renders the control's own painting into the bitmap, so no window has to be
        // shown.
        button.DrawToBitmap(bmp, button.ClientRectangle);
        return bmp;
    }

    [Fact]
    public void ImageButtonDrawsTheImageOfItsStateAndCentresTheText()
    {
        using (Form form = new Form())
        {
            Mouse button = new Mouse { Text = "OK", NormalImg = Flat(Color.Red), HoverImg = Flat(Color.Lime), PressedImg = Flat(Color.Blue) };
            form.Controls.Add(button);
            AssertColor(Color.Red, Draw(button), 2, 2);
            button.Hover();
            AssertColor(Color.Lime, Draw(button), 2, 2);
            Assert.Equal(Cursors.Hand, button.Cursor);
            button.Down();
            AssertColor(Color.Blue, Draw(button), 2, 2);
            button.Up();
            // With PressedImg cleared, a pressed button is expected to draw no image, leaving
            // BackColor in the corner. The only dark pixels left are then the text.
            button.PressedImg = null;
            button.Down();
            Bitmap bmp = Draw(button);
            AssertColor(button.BackColor, bmp, 2, 2);
            int count = 0, sumX = 0, sumY = 0;
            for (int x = 0; x < bmp.Width; x++)
            {
                for (int y = 0; y < bmp.Height; y++)
                {
                    // A brightness below 0.3 keeps the dark text pixels and skips the lighter
                    // background.
                    if (bmp.GetPixel(x, y).GetBrightness() < 0.3)
                    {
                        count++; sumX += x; sumY += y;
                    }
                }
            }
            // The dark pixels of the text lie around the centre of the 90x36 button.
            Assert.True(count > 0);
            // This is the integer mean of their positions. The centre of 90x36 is (45, 18), and
            // the ranges allow 3 pixels either way.
            Assert.InRange(sumX / count, 42, 48);
            Assert.InRange(sumY / count, 15, 21);
        }
    }
}
