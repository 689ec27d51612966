using System.Collections.Concurrent;
using System.Drawing;
using System.Drawing.Imaging;
using System.Net.Http.Json;
using System.Net.WebSockets;
using System.Security.Cryptography;
using System.Text.Json;

#pragma warning disable CA1416
namespace BrileVel
{
    public static class TestPattern
    {
        /// <summary>
        /// Every coordinate below is in millimetres and goes through Mm() to become pixels.
        /// </summary>
        private const int PxPerMm = 8; // 200 DPI

        public static byte[] Render(PrintLayout layout)
        {
            float Mm(float mm) => mm * PxPerMm;
            // Cells are A3 sheets in millimetres (297 x 420). Landscape swaps the sides, so 4
            // columns x 4 rows portrait give 1188 x 1680 mm.
            int cellW = layout.Landscape ? 420 : 297;
            int cellH = layout.Landscape ? 297 : 420;
            int totalW = layout.Columns * cellW, totalH = layout.Rows * cellH;

            // The bitmap grows with Columns x Rows: 1188 x 1680 mm becomes 9504 x 13440 px. Zero
            // rows or columns give a zero-sized bitmap, which System.Drawing rejects.
            using var bmp = new Bitmap(totalW * PxPerMm, totalH * PxPerMm);
            using var g = Graphics.FromImage(bmp);
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            g.Clear(Color.White);

            using var gridPen = new Pen(Color.Gainsboro, Mm(0.2f));
            using var gridPenMajor = new Pen(Color.Gray, Mm(0.35f));
            using var borderPen = new Pen(Color.Black, Mm(0.7f));

            // Grid: 10 mm either way, major lines every 50 mm
            for (int x = 10; x < totalW; x += 10)
                g.DrawLine(x % 50 == 0 ? gridPenMajor : gridPen, Mm(x), 0, Mm(x), Mm(totalH));
            // Starting at 10 and stopping below the total leaves the sheet edges to the border.
            for (int y = 10; y < totalH; y += 10)
                g.DrawLine(y % 50 == 0 ? gridPenMajor : gridPen, 0, Mm(y), Mm(totalW), Mm(y));

            // Outer border plus rectangles inset by 5 mm and 10 mm
            g.DrawRectangle(borderPen, 0.5f, 0.5f, bmp.Width - 1, bmp.Height - 1);
            foreach (int inset in new[] { 5, 10 })
                g.DrawRectangle(borderPen, Mm(inset), Mm(inset), Mm(totalW - 2 * inset), Mm(totalH - 2 * inset));

            // Full-sheet diagonals
            g.DrawLine(borderPen, 0, 0, Mm(totalW), Mm(totalH));
            g.DrawLine(borderPen, Mm(totalW), 0, 0, Mm(totalH));

            // Concentric centred circles, radius step 25 mm, up to half the shorter side
            for (float r = 25; r <= Math.Min(totalW, totalH) / 2f; r += 25)
                g.DrawEllipse(borderPen, Mm(totalW / 2f - r), Mm(totalH / 2f - r), Mm(2 * r), Mm(2 * r));

            // Quarter-point alignment circles on every horizontal tile boundary (rows 2..n)
            for (int r = 1; r < layout.Rows; r++)
            {
                // cellH is in millimetres, so each 50 mm circle is centred on the seam, half on
                // each tile.
                float yEdge = r * cellH;
                foreach (float q in new[] { 0.25f, 0.75f })
                    g.DrawEllipse(borderPen, Mm(totalW * q - 25), Mm(yEdge - 25), Mm(50), Mm(50));
            }
            // Quarter-point alignment circles on every vertical tile boundary (cols 2..n)
            for (int c = 1; c < layout.Columns; c++)
            {
                float xEdge = c * cellW;
                foreach (float q in new[] { 0.25f, 0.75f })
                    g.DrawEllipse(borderPen, Mm(xEdge - 25), Mm(totalH * q - 25), Mm(50), Mm(50));
            }

            // Label in the top-left so when Layout Test is printed the composite total
            // can be read from the corner of the pattern (e.g. "1188 x 1680 mm").
            using var labelFont = new Font("Arial", Mm(6), GraphicsUnit.Pixel);
            g.DrawString($"{layout.Name}   {totalW} x {totalH} mm   10 mm grid",
                         labelFont, Brushes.Black, Mm(15), Mm(13));

            using var ms = new MemoryStream();
            bmp.Save(ms, ImageFormat.Png);
            return ms.ToArray();
        }
    }
}
