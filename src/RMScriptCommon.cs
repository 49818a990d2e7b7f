/*
 * Sizes a square map from the size setting and the player count, then hands control to the
 * ConnectedRivers generator with the per-player resource table. It also holds the pieces that
 * generator draws on: shared distances and object names, the starting units of each civilization,
 * the shared classes and constraints, the layout of players on a circle, and helpers that place
 * nature objects. The class-based constraints take the Class objects held in the fields at the
 * time they are made, so createRandomMapClasses has to run before createMapConstraints. Every
 * random herd or pack size draws from the seeded generator, so for one seed the order of calls
 * fixes the result.
 */
using System;
using System.Collections.Generic;

public partial class RMScript : RandomMap
{
	//-------------------------------------------------------------------------
	//--- Map and game mode types
	public enum mapLoaderMapTypes
	{
		ConnectedRivers
	}

	public enum mapLoaderGameModeTypes
	{
		Skirmish
	}

	//--- Common distances, in meters
	private const float cAvoidHillDist = 20.0f;
	private const float cPredatorVsPredatorDist = 40.0f;
	private const float cMinePlayerDist = 45.0f;
	private const float cFishVsFishDist = 12.0f;
	private const float cStartingResourcesGoldVsStone = 15.0f;

	//--- Common object and terrain types
	private int suggestedHuntableNum = 4;
	private int suggestedPredatorNum = 3;
	private string baseMix = "grass";
	private string waterType = "river water";
	private string forestType = "oak forest";
	private string huntableType = "Deer";

	//--- Per player amounts for each resources setting (0 default, 1 moderate, 2 abundant):
	//--- 0 straggler trees, 1 far berry groups, 2 huntable herds, 3 predator packs,
	//--- 4 dangerous animals, 5 gold mines, 6 herdables, 7 stone mines
	private static readonly int[,] connectedRiversResourcesTable =
	{
		{ 4, 1, 2, 1, 1, 1, 2, 1 },
		{ 6, 2, 3, 1, 1, 2, 3, 1 },
		{ 8, 3, 4, 2, 2, 3, 4, 2 }
	};

	//--- Starting units for each civilization: town center, villager, scout, extra unit ("" for none)
	private static readonly Dictionary<string, string[]> civStartingUnits = new Dictionary<string, string[]>
	{
		{ "Highlanders", new[] { "Highlanders_TownCenter", "Highlanders_Villager", "Highlanders_Scout", "Highlanders_WarHound" } },
		{ "Marshfolk", new[] { "Marshfolk_TownCenter", "Marshfolk_Villager", "Marshfolk_Scout", "" } }
	};

	//--- Shared classes and constraints
	private Class mClassPlayer;
	private Class mClassCliffs;
	private Class mClassForests;

	private Constraint mAvoidAll, mAvoidCliff, mShortAvoidCliff, mCliffVscliff, mForestAvoidCliff;
	private Constraint mFarPlayerConstraint, mPlayerConstraint, mMediumPlayerConstraint, mMinesAvoidPlayers;
	private Constraint mForestPlayerGroupingConstraint, mDeerPlayerGroupingConstraint;
	private Constraint mAvoidWater, mForestAvoidWater, mForestVsForest, mBigForestVsBigForest, mForestVsResources, mAvoidForest;
	private Constraint mGoldVsGold, mStoneVsStone, mDeerVsDeer, mDeerVsGold, mDeerVsStone, mDeerVsTree;
	private Constraint mPredatorVsPredator, mPredatorVsForest, mDangerousVsDangerous, mDangerousVsForest;
	private Constraint mBerryVsBerry, mBerryVsForest, mFishVsFish, mFishAvoidEdgeOfMap;

	//
	// The entry that the game calls once its players, seed and settings are in place.
	//
	public void mapLoader(mapLoaderMapTypes settingMapType, int settingStartingResources, int settingMapResources, int settingFormation, int settingMapSize, mapLoaderGameModeTypes gameMode)
	{
		//--- The side grows with the map size setting (0 small, 1 medium, 2 large) and the players
		int sideTiles = 120 + 40 * settingMapSize + 20 * cNumberNonSpectatorPlayers;
		SetMapSize(sideTiles, sideTiles);

		// Only ConnectedRivers has a case, so any other value leaves a sized but empty map.
		switch (settingMapType)
		{
			case mapLoaderMapTypes.ConnectedRivers:
				createConnectedRiversMapShort(settingMapType, connectedRiversResourcesTable, settingStartingResources, settingMapResources, settingFormation, settingMapSize, gameMode);
				break;
		}
	}

	//--- The table's amount for one player, times the number of players
	private int GetResourcePerPlayerFromTable(int[,] mapResourcesTable, int settingMapResources, int resourceIndex)
	{
		// The row is the resources setting and must be 0 to 2, or the array index throws. For
		// example, gold mines (index 5) on the moderate row with four players give 2 × 4 = 8.
		return mapResourcesTable[settingMapResources, resourceIndex] * cNumberNonSpectatorPlayers;
	}

	//-------------------------------------------------------------------------
	//--- Classes and constraints shared by the maps
	private void createRandomMapClasses()
	{
		// Areas and constraints keep references to these objects, so each map uses one instance
		// per class.
		mClassPlayer = new Class("player class");
		mClassCliffs = new Class("shared cliffs class");
		mClassForests = new Class("shared forests class");
	}

	private void createMapConstraints(float avoidAllDist, float avoidCliffDist, float shortAvoidCliffDist, float farPlayerDist, float playerDist, float mediumPlayerDist, float avoidWaterDist, float forestVsForestDist, float forestVsResourcesDist, float goldVsGoldDist, float stoneVsStoneDist, float forestAvoidWaterDist, float minesAvoidPlayersDist, float forestAvoidCliffDist, float bigForestVsBigForestDist, float playerGroupingDist, float deerVsResourcesDist, float predatorVsPredatorDist, float avoidForestDist, float fishAvoidEdgeDist, float berryVsBerryDist, int settingMapSize)
	{
		mAvoidAll = new TypeDistanceConstraint("avoid all", "all", avoidAllDist);
		mAvoidCliff = new ClassDistanceConstraint("avoid cliffs", mClassCliffs, avoidCliffDist);
		mShortAvoidCliff = new ClassDistanceConstraint("short avoid cliffs", mClassCliffs, shortAvoidCliffDist);
		// This uses the same distance as mAvoidCliff, so the two constraints differ only in name.
		mCliffVscliff = new ClassDistanceConstraint("cliff v cliff", mClassCliffs, avoidCliffDist);
		mForestAvoidCliff = new ClassDistanceConstraint("forest avoid cliffs", mClassCliffs, forestAvoidCliffDist);

		mFarPlayerConstraint = new ClassDistanceConstraint("far from players", mClassPlayer, farPlayerDist);
		mPlayerConstraint = new ClassDistanceConstraint("avoid players", mClassPlayer, playerDist);
		mMediumPlayerConstraint = new ClassDistanceConstraint("medium from players", mClassPlayer, mediumPlayerDist);
		mMinesAvoidPlayers = new ClassDistanceConstraint("mines avoid players", mClassPlayer, minesAvoidPlayersDist);
		mForestPlayerGroupingConstraint = new ClassDistanceConstraint("forest player grouping", mClassPlayer, playerGroupingDist);
		// Forests and deer share playerGroupingDist, and mDeerVsDeer below reuses it for spacing
		// deer from deer.
		mDeerPlayerGroupingConstraint = new ClassDistanceConstraint("deer player grouping", mClassPlayer, playerGroupingDist);

		mAvoidWater = new TerrainDistanceConstraint("avoid water", "land", false, avoidWaterDist);
		mForestAvoidWater = new TerrainDistanceConstraint("forest avoid water", "land", false, forestAvoidWaterDist);
		mForestVsForest = new ClassDistanceConstraint("forest v forest", mClassForests, forestVsForestDist);
		mBigForestVsBigForest = new ClassDistanceConstraint("big forest v big forest", mClassForests, bigForestVsBigForestDist);
		// Like mAvoidAll this keeps away from every type, but with its own distance.
		mForestVsResources = new TypeDistanceConstraint("forest v resources", "all", forestVsResourcesDist);
		mAvoidForest = new ClassDistanceConstraint("avoid forest", mClassForests, avoidForestDist);

		mGoldVsGold = new TypeDistanceConstraint("gold v gold", "gold", goldVsGoldDist);
		mStoneVsStone = new TypeDistanceConstraint("stone v stone", "stone", stoneVsStoneDist);
		// This takes huntableType's value at this moment, so a change to huntableType after this
		// call does not reach the constraint.
		mDeerVsDeer = new TypeDistanceConstraint("deer v deer", huntableType, playerGroupingDist);
		mDeerVsGold = new TypeDistanceConstraint("deer v gold", "gold", deerVsResourcesDist);
		mDeerVsStone = new TypeDistanceConstraint("deer v stone", "stone", deerVsResourcesDist);
		mDeerVsTree = new TypeDistanceConstraint("deer v tree", "tree", deerVsResourcesDist);

		// "Wolf" and "Bear" match the items that createPredators and createDangerousOrHerdables
		// add, so these constraints space those packs and animals from each other.
		mPredatorVsPredator = new TypeDistanceConstraint("predator v predator", "Wolf", predatorVsPredatorDist);
		mPredatorVsForest = new ClassDistanceConstraint("predator v forest", mClassForests, avoidForestDist);
		mDangerousVsDangerous = new TypeDistanceConstraint("dangerous v dangerous", "Bear", predatorVsPredatorDist);
		mDangerousVsForest = new ClassDistanceConstraint("dangerous v forest", mClassForests, avoidForestDist);
		mBerryVsBerry = new TypeDistanceConstraint("berry v berry", "BerryBush", berryVsBerryDist);
		mBerryVsForest = new ClassDistanceConstraint("berry v forest", mClassForests, avoidForestDist);

		// Fish spacing comes from the fixed cFishVsFishDist of 12 m rather than from a parameter.
		mFishVsFish = new TypeDistanceConstraint("fish v fish", "Resource_Fish", cFishVsFishDist);
		// The box is inset by the same distance on each side, converted per axis. With RandomMap's
		// 2 m per tile and a 240-tile side (480 m), 20 m gives 0.0417 to 0.9583.
		mFishAvoidEdgeOfMap = new BoxConstraint("fish avoid edge of map", XMetersToFraction(fishAvoidEdgeDist), ZMetersToFraction(fishAvoidEdgeDist), 1.0f - XMetersToFraction(fishAvoidEdgeDist), 1.0f - ZMetersToFraction(fishAvoidEdgeDist));
	}

	//-------------------------------------------------------------------------
	//--- Players on a circle round the centre: team 0 on the side toward x 0, z 1, team 1 toward x 1, z 0
	private void placeMapPlayersConnectedRivers(int settingFormation, int settingMapSize, mapLoaderGameModeTypes gameMode)
	{
		// The array is indexed by team, so teams must be 0 or 1, or it throws. It counts how many
		// players of each team are already placed, in order of player number.
		int[] placedOnTeam = new int[2];
		for (int i = 1; i <= cNumberNonSpectatorPlayers; i++)
		{
			int team = GetPlayerTeam(i);
			// Each team spreads evenly over a quarter circle centred on its side's direction.
			float sideDeg = (team == 0) ? 135.0f : -45.0f;
			// Player k of n on a team sits at 90 × (k + 0.5) / n − 45 degrees from the side's
			// direction. For two players that gives −22.5 and +22.5, and a lone player sits
			// exactly at 135 or −45 degrees.
			float spreadDeg = 90.0f * (placedOnTeam[team] + 0.5f) / GetNumberPlayersOnTeam(team) - 45.0f;
			float angle = DegreesToRadians(sideDeg + spreadDeg);
			placedOnTeam[team]++;
			// The radius is 0.35 of the map. A lone team 0 player at 135 degrees lands at x 0.253,
			// z 0.747, and a lone team 1 player at −45 degrees lands at x 0.747, z 0.253.
			SetPlayerLocation(i, 0.5f + 0.35f * (float)Math.Cos(angle), 0.5f + 0.35f * (float)Math.Sin(angle));
		}
	}

	//-------------------------------------------------------------------------
	//--- Animals and straggler trees for nature (player 0); a negative x or z means the map centre
	private void createSkirmishHuntables(List<Constraint> constraints, string name, int number, int minHerd, int maxHerd, float maxDistance, float x, float z)
	{
		ObjectDef herd = new ObjectDef(name);
		// RandFloat returns a value in [minHerd, maxHerd + 1), which truncation turns into a whole
		// number from minHerd to maxHerd. Math.Min keeps a value that rounds up to maxHerd + 1 at
		// maxHerd. The size is drawn once per def, so every one of the number herds has the same
		// count.
		herd.AddItem(huntableType, Math.Min(maxHerd, (int)RandFloat(minHerd, maxHerd + 1)), 4.0f);
		placeNatureObject(herd, constraints, number, 0.0f, maxDistance, x, z);
	}

	private void createPredators(List<Constraint> constraints, string name, int number, int minPack, int maxPack, float minDistance, float maxDistance, float x, float z)
	{
		ObjectDef pack = new ObjectDef(name);
		pack.AddItem("Wolf", Math.Min(maxPack, (int)RandFloat(minPack, maxPack + 1)), 4.0f);
		placeNatureObject(pack, constraints, number, minDistance, maxDistance, x, z);
	}

	private void createDangerousOrHerdables(List<Constraint> constraints, string name, int number, float minDistance, float maxDistance, float x, float z)
	{
		ObjectDef animal = new ObjectDef(name);
		// Whatever the name, each placement is one Bear with no cluster spread.
		animal.AddItem("Bear", 1, 0.0f);
		placeNatureObject(animal, constraints, number, minDistance, maxDistance, x, z);
	}

	private void createStragglerTrees(List<Constraint> constraints, string name, int number, float minDistance, float maxDistance, float x, float z)
	{
		ObjectDef tree = new ObjectDef(name);
		tree.AddItem("StragglerTree", 1, 0.0f);
		placeNatureObject(tree, constraints, number, minDistance, maxDistance, x, z);
	}

	//--- Distances are fractions of the map width
	private void placeNatureObject(ObjectDef def, List<Constraint> constraints, int number, float minDistance, float maxDistance, float x, float z)
	{
		// Fractions are converted with the x side, so 0.25 on a 240-tile side becomes 0.25 × 240 ×
		// 2 = 120 m.
		def.SetMinDistance(XFractionToMeters(minDistance));
		def.SetMaxDistance(XFractionToMeters(maxDistance));
		// Every constraint in the list is added to the def in list order.
		constraints.ForEach(def.AddConstraint);
		// Owner 0 is nature. A negative coordinate is replaced by 0.5 on its own axis only, so x
		// 0.3 with z −1 places around (0.3, 0.5).
		def.PlaceAtLoc(0, (x < 0.0f) ? 0.5f : x, (z < 0.0f) ? 0.5f : z, number);
	}

	//-------------------------------------------------------------------------
	//--- Starting units of the player's civilization
	private string UtilsCH_GetTownCenter(int player)
	{
		// The player's civ must be a key of civStartingUnits, so a name other than Highlanders or
		// Marshfolk throws KeyNotFoundException in each of these lookups.
		return civStartingUnits[GetPlayerCiv(player)][0];
	}

	private string UtilsCH_GetVillager(int player)
	{
		return civStartingUnits[GetPlayerCiv(player)][1];
	}

	private string UtilsCH_GetScout(int player)
	{
		return civStartingUnits[GetPlayerCiv(player)][2];
	}

	private string UtilsCH_GetExtraStartingUnit(int player)
	{
		return civStartingUnits[GetPlayerCiv(player)][3];
	}
}
