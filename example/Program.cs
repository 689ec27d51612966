// Usage: dotnet run --project example -- NAME COLUMNS ROWS [landscape]
using BrileVel;

// Any argument equal to landscape turns it on; int.Parse throws on non-numeric counts.
var layout = new PrintLayout(args[0], int.Parse(args[1]), int.Parse(args[2]), args.Contains("landscape"));
File.WriteAllBytes("pattern.png", TestPattern.Render(layout));
Console.WriteLine("wrote pattern.png");
