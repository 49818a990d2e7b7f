/*
 * xUnit tests that build maps the way the example program does: players first, then a fixed seed,
 * then mapLoader on a medium map. They check what the map recorded: the starting units and ponds
 * of each player, the resource placement counts derived from the table row, the starting mines
 * chosen by each resources setting, the sides players start on, and the final progress. Placed
 * expects exactly one placement with a given def name, while TimesPlaced sums the Times of every
 * def whose name starts with a prefix.
 */
using System.Linq;
using Xunit;

// One class, so the tests run one at a time: the stand-in records into the map made last.
public class ConnectedRiversTests
{
	private static RMScript Generate(int settingMapResources, params string[] players)
	{
		RMScript script = new RMScript();
		foreach (string player in players)
		{
			string[] parts = player.Split(':');
			script.AddPlayer(int.Parse(parts[0]), parts[1]);
		}
		// A fixed seed makes the random herd and pack sizes repeat from run to run.
		script.SetSeed(11);
		script.mapLoader(RMScript.mapLoaderMapTypes.ConnectedRivers, 0, settingMapResources, 0, 1, RMScript.mapLoaderGameModeTypes.Skirmish);
		return script;
	}

	private static Placement Placed(RMScript script, string def)
	{
		// Single throws when no placement or more than one placement has this name, so every name
		// a test checks must occur exactly once.
		return script.Placements.Single(p => p.Def == def);
	}

	private static int TimesPlaced(RMScript script, string defPrefix)
	{
		// Any def name that begins with the prefix is counted, so "Predator 1" also takes in
		// longer names starting with it.
		return script.Placements.Where(p => p.Def.StartsWith(defPrefix)).Sum(p => p.Times);
	}

	[Fact]
	public void TwoVersusTwoGetsStartsPondsAndBothHalvesStocked()
	{
		RMScript script = Generate(1, "0:Highlanders", "0:Marshfolk", "1:Marshfolk", "1:Highlanders");

		for (int i = 1; i <= 4; i++)
		{
			string civ = script.GetPlayerCiv(i);
			Placement townCenter = Placed(script, "starting town center " + i);
			Assert.Equal((i, civ + "_TownCenter", 1), (townCenter.Owner, townCenter.Items[0].Name, townCenter.Times));
			Assert.Equal((script.PlayerLocXFraction(i), script.PlayerLocZFraction(i)), (townCenter.X, townCenter.Z));
			Placement villagers = Placed(script, "starting x villagers " + i);
			Assert.Equal((i, civ + "_Villager", 3), (villagers.Owner, villagers.Items[0].Name, villagers.Items[0].Count));
			Placement scout = Placed(script, "starting scout " + i);
			Assert.Equal((i, civ + "_Scout"), (scout.Owner, scout.Items[0].Name));

			Placement fish = Placed(script, "player fish " + i);
			Area pond = script.FindArea(fish.AreaName);
			Assert.Equal("player ponds " + i, pond.Name);
			// Each pond must be centred on its player's town center, with fish placed twice on the
			// moderate row.
			Assert.Equal((townCenter.X, townCenter.Z, 2), (pond.X, pond.Z, fish.Times));
		}

		// Moderate row, per player: huntables 3, predators 1, dangerous 1, gold 2, stone 1, berry
		// groups 2; each half gets that plus one per player, and straggler trees are 6 per player.
		foreach (string half in new[] { "1", "2" })
		{
			Assert.Equal(7, TimesPlaced(script, "Huntables " + half));
			Assert.Equal(5, TimesPlaced(script, "Predator " + half));
			Assert.Equal(5, TimesPlaced(script, "Dangerous " + half));
		}
		foreach (string team in new[] { "team 1", "team 2" })
		{
			Assert.Equal(6, Placed(script, "far spawn gold mines " + team).Times);
			Assert.Equal(5, Placed(script, "far spawn stone mines " + team).Times);
			Assert.Equal(6, Placed(script, "far spawn berry bushes " + team).Times);
		}
		// This matches GetResourcePerPlayerFromTable: the moderate row gives 6 straggler trees per
		// player, times 4 players.
		Assert.Equal(24, Placed(script, "straggler tree").Times);
		// The last SetStatusText call leaves the recorded progress at 1.
		Assert.Equal(1.0f, script.Progress);
	}

	[Theory]
	[InlineData(0, "Skirmish_MineGoldSmall_4", "Skirmish_MineStoneSmall_2", 1, 1, 4, 1, 1)]
	[InlineData(1, "MineGold", "MineStone", 1, 1, 8, 1, 2)]
	[InlineData(2, "MineGold", "MineStone", 2, 2, 6, 2, 3)]
	public void ResourcesSettingChoosesStartingMinesAndCounts(int setting, string gold, string stone, int goldTimes, int stoneTimes, int bushes, int berryTimes, int fishTimes)
	{
		RMScript script = Generate(setting, "0:Highlanders", "1:Marshfolk");

		for (int i = 1; i <= 2; i++)
		{
			Placement goldMine = Placed(script, "player gold " + i);
			Placement stoneMine = Placed(script, "player stone " + i);
			Placement berries = Placed(script, "player berries " + i);
			Assert.Equal((gold, goldTimes, "player res circle " + i), (goldMine.Items[0].Name, goldMine.Times, goldMine.AreaName));
			Assert.Equal((stone, stoneTimes), (stoneMine.Items[0].Name, stoneMine.Times));
			Assert.Equal((bushes, berryTimes), (berries.Items[0].Count, berries.Times));
			Assert.Equal(fishTimes, Placed(script, "player fish " + i).Times);
		}
	}

	[Fact]
	public void UnevenTeamsEachStartOnTheirOwnSide()
	{
		// Players are listed out of team order, so placement has to count per team rather than by
		// player number.
		RMScript script = Generate(0, "1:Marshfolk", "0:Highlanders", "1:Highlanders");

		// Team 0 faces the split area toward x 0, z 1; team 1 the one toward x 1, z 0.
		Assert.True(script.PlayerLocXFraction(2) < 0.5f && script.PlayerLocZFraction(2) > 0.5f);
		foreach (int player in new[] { 1, 3 })
		{
			Assert.True(script.PlayerLocXFraction(player) > 0.5f && script.PlayerLocZFraction(player) < 0.5f);
		}
		// Players 1 and 3 are team 1's first and second, at −67.5 and −22.5 degrees, which gives x
		// 0.634 and x 0.823.
		Assert.NotEqual(script.PlayerLocXFraction(1), script.PlayerLocXFraction(3));
	}

	[Fact]
	public void OnlyACivilizationWithAnExtraUnitGetsOne()
	{
		RMScript script = Generate(0, "0:Highlanders", "1:Marshfolk");

		Placement extra = Placed(script, "extra starting unit 1");
		Assert.Equal((1, "Highlanders_WarHound"), (extra.Owner, extra.Items[0].Name));
		Assert.DoesNotContain(script.Placements, p => p.Def == "extra starting unit 2");
	}
}
