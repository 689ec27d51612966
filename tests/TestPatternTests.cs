using System.Drawing;
using BrileVel;
using Xunit;

#pragma warning disable CA1416
public class TestPatternTests
{
    static Bitmap Render(int columns, int rows, bool landscape) =>
        new(new MemoryStream(TestPattern.Render(new PrintLayout("Test", columns, rows, landscape))));

    /// <summary>
    /// Output is 8 px per mm: 2376 x 3360 px is one 297 x 420 mm sheet; landscape swaps that, two
    /// across give 840 mm.
    /// </summary>
    [Theory]
    [InlineData(1, 1, false, 2376, 3360)]
    [InlineData(2, 1, true, 6720, 2376)]
    public void PngSizeFollowsSheets(int columns, int rows, bool landscape, int width, int height)
    {
        using var png = Render(columns, rows, landscape);
        Assert.Equal((width, height), (png.Width, png.Height));
    }

    [Fact]
    public void AlignmentCirclesOnlyOnTileBoundaries()
    {
        // 2 x 1 portrait: one column boundary at x = 297 mm, no row boundary.
        using var png = Render(2, 1, false);
        Assert.True(png.GetPixel(272 * 8, 105 * 8).R < 128);   // left of the circle at (297, 105) mm
        // 1188 px is 148.5 mm, mid-sheet, where no circle may appear.
        Assert.True(png.GetPixel(1188, 395 * 8).R > 200);      // top of where one at (148.5, 420) mm would be
    }
}
