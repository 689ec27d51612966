/*
 * Describes a named print as a grid of sheets, optionally landscape.
 */
namespace BrileVel
{
    /// <summary>
    /// Landscape swaps each sheet's sides: 2 by 1 landscape renders 6720 by 2376 pixels.
    /// </summary>
    public record PrintLayout(string Name, int Columns, int Rows, bool Landscape);
}
