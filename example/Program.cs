// The game's part: players, seed and settings, then the script's entry, then what was built.
using System;
using System.Globalization;
using System.Linq;

public static class Program
{
	public static int Main(string[] args)
	{
		// At least four arguments are needed: the resources setting, the map size setting, the
		// seed and one or more team:civ players; with fewer, the usage line is printed and the
		// exit code is 1.
		if (args.Length < 4)
		{
			Console.WriteLine("usage: dotnet run --project example -- <resources 0-2> <map size 0-2> <seed> <team:civ>... (civ: Highlanders or Marshfolk)");
			return 1;
		}

		RMScript script = new RMScript();
		// Players are added before mapLoader, which sizes the map by their count; a player
		// argument without a colon, or with a team that is not a number, throws.
		foreach (string player in args.Skip(3))
		{
			string[] parts = player.Split(':');
			script.AddPlayer(int.Parse(parts[0]), parts[1]);
		}
		script.SetSeed(int.Parse(args[2]));
		// args[0] becomes the map resources row and args[1] the size setting, while starting
		// resources and formation stay 0.
		script.mapLoader(RMScript.mapLoaderMapTypes.ConnectedRivers, 0, int.Parse(args[0]), 0, int.Parse(args[1]), RMScript.mapLoaderGameModeTypes.Skirmish);

		Console.WriteLine($"map {RandomMap.XTiles} x {RandomMap.ZTiles} tiles");
		for (int i = 1; i <= script.cNumberNonSpectatorPlayers; i++)
		{
			Console.WriteLine($"player {i}: team {script.GetPlayerTeam(i)}, {script.GetPlayerCiv(i)}, at {Where(script.PlayerLocXFraction(i), script.PlayerLocZFraction(i))}");
		}
		foreach (Area area in script.Areas.Where(a => a.Built))
		{
			Console.WriteLine($"area {area.Name}: at {Where(area.X, area.Z)}, classes [{string.Join(", ", area.Classes.Select(c => c.Name))}]");
		}
		foreach (Placement placement in script.Placements)
		{
			string items = string.Join(", ", placement.Items.Select(item => item.Count + " " + item.Name));
			string where = placement.AreaName == null ? Where(placement.X, placement.Z) : "area " + placement.AreaName;
			Console.WriteLine($"place {placement.Def}: owner {placement.Owner}, {items}, at {where}, x{placement.Times}");
		}
		return 0;
	}

	private static string Where(float x, float z)
	{
		// NaN marks a location that was never set, such as an area that got no SetLocation; the
		// invariant culture keeps a dot as the decimal separator.
		return float.IsNaN(x) ? "anywhere" : string.Format(CultureInfo.InvariantCulture, "{0:0.000}, {1:0.000}", x, z);
	}
}
