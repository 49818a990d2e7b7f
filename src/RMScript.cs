/*
 * Builds a two-team river map in one long method by stacking areas and object placements on shared
 * map state, so the order of steps matters. It first makes constraints and two half-map split
 * areas, then carves rivers: curved pond trails link the map centre and each player, and deep and
 * shallow water fill whatever large per-player land areas leave between them. Player islands,
 * starting units and starting resources follow, then player forests, then team forests, huntables,
 * predators, far mines and far berries split by team half, and finally straggler trees and pond
 * fish. Many later constraints refer to areas or classes built earlier, found either by object or
 * by name.
 */
using System;
using System.Collections.Generic;

public partial class RMScript : RandomMap
{
	//
	// This function builds the ConnectedRivers map, using a few common functions
	// and a lot of map-specific settings.
	//
	private void createConnectedRiversMapShort(RMScript.mapLoaderMapTypes settingMapType, int[,] mapResourcesTable, int settingStartingResources, int settingMapResources, int settingFormation, int settingMapSize, RMScript.mapLoaderGameModeTypes gameMode)
	{
		//-------------------------------------------------------------------------
		//-------------------------------------------------------------------------
		//--- Creates classes and constraints
		createRandomMapClasses();

		// These classes are local to this call, beside the ones createRandomMapClasses sets up on
		// the class; only those built into areas below ever gain members.
		Class mClassSplit = new Class("split cliff class");
		Class mClassArea = new Class("player areas class");
		Class classSplit = new Class("split map class");
		Class classTrees = new Class("trees class");
		Class mClassHuntAreas = new Class("hunt areas class");
		Class mClassPond = new Class("ponds class");
		Class mClassCliff = new Class("cliffs class");
		Class classForest = new Class("player forest class");
		// Called before the lists below read the class's m-prefixed constraint fields; it also
		// receives the map size after its fixed distances.
		createMapConstraints(5.0f, cAvoidHillDist, 10.0f, 100.0f, 70.0f, 50.0f, 10.0f, 30.0f, 30.0f, 50.0f, 24.0f, 10.0f, 60.0f, cAvoidHillDist, 75.0f, 25.0f, 10.0f, cPredatorVsPredatorDist, 5.0f, 2.0f, 75.0f, settingMapSize);

		// Stone placed with this constraint keeps 6 m from "MineGold" objects, so it only matters
		// once gold is on the map.
		Constraint goldVstone = new TypeDistanceConstraint("gold v stone", "MineGold", 6.0f);
		Constraint fishVshore = new TerrainDistanceConstraint("fish Avoid Shore", "Land", true, 6.0f);
		Constraint deerVplayer = new ClassDistanceConstraint("deer avoid player", mClassPlayer, 30.0f);
		Constraint deerVplDeer = new TypeDistanceConstraint("near player deer v deer", huntableType, 30.0f);

		// XMetersToFraction and ZMetersToFraction turn the same 10 m margin into a fraction of
		// width and of depth, so the box inset is 10 m on both axes. For example, a 400 m wide map
		// gives 0.025, and the box spans 0.025 to 0.975 in X.
		float ldEdgeDist = RandomMap.XMetersToFraction(10.0f);
		float wdEdgeDist = RandomMap.ZMetersToFraction(10.0f);
		Constraint forestVSedgeBox = new BoxConstraint("forest v edge", 0.0f + ldEdgeDist, 0.0f + wdEdgeDist, 1.0f - ldEdgeDist, 1.0f - wdEdgeDist);

		// The buffer applies to this box only; vsEdgeBox below uses the same 10 m inset without
		// one.
		forestVSedgeBox.SetBufferDistance(4.0f);

		float ldEdgeDist2 = RandomMap.XMetersToFraction(10.0f);
		float wdEdgeDist2 = RandomMap.ZMetersToFraction(10.0f);
		Constraint vsEdgeBox = new BoxConstraint("vs edge", 0.0f + ldEdgeDist2, 0.0f + wdEdgeDist2, 1.0f - ldEdgeDist2, 1.0f - wdEdgeDist2);

		//--- forest constraint lists
		List<Constraint> forestOnResourcesConstraintList_01 = new List<Constraint>();
		// These lists bundle class-level and local constraints by resource kind, each ready to
		// hand to a placement helper as one argument.
		forestOnResourcesConstraintList_01.Add(mFarPlayerConstraint);
		forestOnResourcesConstraintList_01.Add(mCliffVscliff);

		List<Constraint> classForest_ContList = new List<Constraint>();
		classForest_ContList.Add(mCliffVscliff);
		classForest_ContList.Add(mFarPlayerConstraint);

		List<Constraint> classForestNearPlayer_ContList = new List<Constraint>();
		classForestNearPlayer_ContList.Add(mCliffVscliff);
		classForestNearPlayer_ContList.Add(mFarPlayerConstraint);

		List<Constraint> bigForestOnIslandsConstraintList_02 = new List<Constraint>();
		bigForestOnIslandsConstraintList_02.Add(mAvoidAll);
		bigForestOnIslandsConstraintList_02.Add(mForestAvoidWater);
		bigForestOnIslandsConstraintList_02.Add(mAvoidCliff);
		bigForestOnIslandsConstraintList_02.Add(mBigForestVsBigForest);
		bigForestOnIslandsConstraintList_02.Add(mForestVsResources);
		bigForestOnIslandsConstraintList_02.Add(mForestPlayerGroupingConstraint);
		bigForestOnIslandsConstraintList_02.Add(mPlayerConstraint);
		bigForestOnIslandsConstraintList_02.Add(forestVSedgeBox);

		List<Constraint> forestConstraintList_02 = new List<Constraint>();
		forestConstraintList_02.Add(mAvoidAll);
		forestConstraintList_02.Add(mForestAvoidCliff);
		forestConstraintList_02.Add(mForestAvoidWater);
		forestConstraintList_02.Add(mForestVsForest);
		forestConstraintList_02.Add(mForestVsResources);
		forestConstraintList_02.Add(mPlayerConstraint);
		forestConstraintList_02.Add(mAvoidCliff);

		List<Constraint> goldConstraintList_02 = new List<Constraint>();
		goldConstraintList_02.Add(mAvoidAll);
		goldConstraintList_02.Add(mMinesAvoidPlayers);
		goldConstraintList_02.Add(mGoldVsGold);
		goldConstraintList_02.Add(mAvoidWater);
		goldConstraintList_02.Add(mShortAvoidCliff);
		goldConstraintList_02.Add(mAvoidForest);

		List<Constraint> stoneConstraintList_03 = new List<Constraint>();
		stoneConstraintList_03.Add(mAvoidAll);
		stoneConstraintList_03.Add(mMinesAvoidPlayers);
		stoneConstraintList_03.Add(mStoneVsStone);
		stoneConstraintList_03.Add(mAvoidWater);
		stoneConstraintList_03.Add(mShortAvoidCliff);
		stoneConstraintList_03.Add(goldVstone);
		stoneConstraintList_03.Add(mAvoidForest);

		List<Constraint> herdableConstraintList_04 = new List<Constraint>();
		herdableConstraintList_04.Add(mDeerVsDeer);
		herdableConstraintList_04.Add(mDeerVsGold);
		herdableConstraintList_04.Add(mDeerVsStone);
		herdableConstraintList_04.Add(mDeerVsTree);
		herdableConstraintList_04.Add(mAvoidWater);
		herdableConstraintList_04.Add(mShortAvoidCliff);
		herdableConstraintList_04.Add(mDeerPlayerGroupingConstraint);

		List<Constraint> predatorConstraintList_04 = new List<Constraint>();
		predatorConstraintList_04.Add(mAvoidAll);
		predatorConstraintList_04.Add(mAvoidWater);
		predatorConstraintList_04.Add(mPredatorVsPredator);
		predatorConstraintList_04.Add(mPredatorVsForest);
		predatorConstraintList_04.Add(mFarPlayerConstraint);
		predatorConstraintList_04.Add(mShortAvoidCliff);

		List<Constraint> dangerousConstraintList_04 = new List<Constraint>();
		dangerousConstraintList_04.Add(mAvoidAll);
		dangerousConstraintList_04.Add(mAvoidWater);
		dangerousConstraintList_04.Add(mDangerousVsDangerous);
		dangerousConstraintList_04.Add(mDangerousVsForest);
		dangerousConstraintList_04.Add(mFarPlayerConstraint);
		dangerousConstraintList_04.Add(mShortAvoidCliff);

		List<Constraint> dangerousHerdables_ContList = new List<Constraint>
		{
			mAvoidAll,
			mAvoidWater,
			mMediumPlayerConstraint
		};

		// Berries differ from predators and dangerous animals only in their own spacing
		// constraints; all three share avoid-all, avoid-water, far-from-player and short cliff
		// avoidance.
		List<Constraint> berryConstraintList_04 = new List<Constraint>();
		berryConstraintList_04.Add(mAvoidAll);
		berryConstraintList_04.Add(mAvoidWater);
		berryConstraintList_04.Add(mBerryVsBerry);
		berryConstraintList_04.Add(mBerryVsForest);
		berryConstraintList_04.Add(mFarPlayerConstraint);
		berryConstraintList_04.Add(mShortAvoidCliff);

		List<Constraint> cliffConstraintList = new List<Constraint>();
		cliffConstraintList.Add(mAvoidAll);
		cliffConstraintList.Add(mPlayerConstraint);
		cliffConstraintList.Add(mAvoidCliff);

		List<Constraint> avoidAllButHuntablesList = new List<Constraint>();
		// Despite its name, this list holds mAvoidAll along with deer spacing, the player
		// distance, water, trees and the edge box.
		avoidAllButHuntablesList.Add(mAvoidAll);
		avoidAllButHuntablesList.Add(deerVplDeer);
		avoidAllButHuntablesList.Add(deerVplayer);
		avoidAllButHuntablesList.Add(mAvoidWater);
		avoidAllButHuntablesList.Add(mDeerVsTree);
		avoidAllButHuntablesList.Add(vsEdgeBox);

		List<Constraint> fishConstraints_ContList = new List<Constraint>
		{
			mFishVsFish,
			mFishAvoidEdgeOfMap,
			fishVshore
		};


		//-------------------------------------------------------------------------
		//-------------------------------------------------------------------------
		//--- Actual map creation commences

		//--- Teams and players are located
		placeMapPlayersConnectedRivers(settingFormation, settingMapSize, gameMode);

		//----------------------------------------------
		// Update the map generation progress bar
		SetStatusText("", 0.1f);

		//-- Split map constraint and area
		Constraint splitAvoidSplit = new ClassDistanceConstraint("split map avoid each other", classSplit, 5.0f);
		// Two split areas start at opposite corners, (0,1) and (1,0), each sized to half the map
		// with full coherence, and keep 5 m from each other through their shared class. Later
		// steps use them as the team 1 and team 2 halves.
		Area split = new Area("split map team 1");
		split.SetSize(0.5f, 0.5f);
		split.SetLocation(0.0f, 1.0f);
		split.SetCoherence(1.0f);
		split.AddConstraint(splitAvoidSplit);
		split.AddToClass(classSplit);
		//
		Area split2 = new Area("split map team 2");
		split2.SetSize(0.5f, 0.5f);
		split2.SetLocation(1.0f, 0.0f);
		split2.SetCoherence(1.0f);
		split2.AddConstraint(splitAvoidSplit);
		split2.AddToClass(classSplit);

		// Both split areas are built in one pass so that the 5 m avoidance between them is applied
		// while they grow. They must exist before any AreaConstraint or AreaDistanceConstraint
		// below refers to split or split2.
		BuildAllAreas();

		//-------------------------------------------------
		// Update the map generation progress bar
		SetStatusText("", 0.15f);


		//-------------------------------------------------------------------------
		//-------------------------------------------------------------------------
		//--- start making islands now, which will also make a start at forming the rivers

		//--- Rivers class
		Class rivers = new Class("rivers class");

		// i is declared once and reused by every player loop in this method, each of which runs
		// from 1 to cNumberNonSpectatorPlayers inclusive.
		int i;
		// The two sums only add up player angles per team and write them to the log; players on a
		// team other than 0 or 1 are left out of both.
		float team1AngleSum=0;
		float team2AngleSum=0;

		for(i=1; i <= cNumberNonSpectatorPlayers; i++)
		{

		// Atan2 of the offset from the map centre gives the player's direction in radians, from -π
		// to π. For example, a player at (0.5, 0.9) gives offset (0, 0.4) and an angle of π/2.
		float offsetX=PlayerLocXFraction(i)-.5f;
		float offsetZ=PlayerLocZFraction(i)-.5f;
		float playerAngle = (float) Math.Atan2(offsetZ,offsetX);

		
		if (GetPlayerTeam(i) == 0)
		{
			team1AngleSum = team1AngleSum+playerAngle;
			Info("team 1 arctan radians equals " + team1AngleSum);
		}
		if (GetPlayerTeam(i) == 1)
		{
			team2AngleSum = team2AngleSum+playerAngle;
			Info("team 2 arctan radians equals " + team2AngleSum);
		}
		
			// Each player gets two trails of 11 small ponds. Step t turns the direction by 9° per
			// step from a 90° start and pushes the pond t × 0.019 out. At t = 0 the radius is 0,
			// so one pond sits on the centre and one on the player. At t = 10 the direction is the
			// player angle plus 180° and the radius is 0.19. The centre trail then ends 0.19
			// toward the player, and the player trail ends 0.19 toward the centre.
			for (int t = 0; t <=10; t++)
			{
				// The same angle feeds both Cos and Sin so that spiralX and spiralZ form one
				// vector of length t × 0.019.
				float spiralX= (float)Math.Cos(playerAngle+DegreesToRadians(9.0f)*t+DegreesToRadians(90)) * (t * 0.019f);
				float spiralZ= (float)Math.Sin(playerAngle+DegreesToRadians(9.0f)*t+DegreesToRadians(90)) * (t * 0.019f);
				Area centreSpiralPond = new Area("test area 3 "+i+t);
				centreSpiralPond.SetSize(0.0075f, 0.0075f);
				// Subtracting the vector here but adding it at the player makes the two trails
				// curve toward each other from opposite ends.
				centreSpiralPond.SetLocation(0.5f - spiralX, 0.5f - spiralZ);
				centreSpiralPond.SetCoherence(1.0f);
				centreSpiralPond.AddToClass(rivers);
				// Each pond is built at once rather than through BuildAllAreas, so each one claims
				// its tiles before the water split areas are sized.
				centreSpiralPond.Build();
			
				Area playerSpiralPond = new Area("test area 4 "+i+t);
				playerSpiralPond.SetSize(0.0075f, 0.0075f);
				playerSpiralPond.SetLocation(PlayerLocXFraction(i) + spiralX, PlayerLocZFraction(i) + spiralZ);
				playerSpiralPond.SetCoherence(1.0f);
				playerSpiralPond.AddToClass(rivers);
				playerSpiralPond.Build();
			}
		}

		//---

		SetStatusText("", 0.3f);

		for(i=1; i <= cNumberNonSpectatorPlayers; i++)
		{
			// A larger pond at each player's own location, also in the rivers class. It is found
			// by name later, as "player ponds " plus the index, by the player forest and fish
			// steps, so its name format must not change.
			Area playerPond = new Area("player ponds "+i);
			playerPond.SetSize(0.045f, 0.045f);
			playerPond.SetLocation(PlayerLocXFraction(i), PlayerLocZFraction(i));
			playerPond.SetBaseHeight(4.0f);
			playerPond.SetCoherence(1.0f);
			playerPond.AddToClass(rivers);
			playerPond.Build();
		}


	//---

		SetStatusText("", 0.35f);

			//--- create area for water around players
		Class waterSplit = new Class("water split class");
		// Both distances are 1 m, so neighbouring split areas and the river ponds leave only
		// narrow gaps between them.
		Constraint waterSplitAvoid = new ClassDistanceConstraint("water split avoid", waterSplit, 1.0f);
		Constraint waterRiverAvoid = new ClassDistanceConstraint("water avoid rivers", rivers, 1.0f);

		for(i=1; i <= cNumberNonSpectatorPlayers; i++)
		{
		// The split area sits at the player's direction turned 30° further, 0.38 from the centre.
		// For a player at angle 0, its centre is (0.5 + 0.38·cos30°, 0.5 + 0.38·sin30°) ≈ (0.829,
		// 0.69).
		float offsetX = PlayerLocXFraction(i)-.5f;
		float offsetZ = PlayerLocZFraction(i)-.5f;
		float splitAngle = (float) Math.Atan2(offsetZ,offsetX);
		Info("player arctan radians equals " + splitAngle);
		splitAngle = splitAngle+DegreesToRadians(30);
		float splitOffsetX = (float)Math.Cos(splitAngle)*0.38f;
		float splitOffsetZ= (float)Math.Sin(splitAngle)*0.38f;
		
		Info("XCircle5 equals "+splitOffsetX);
		Info("YCircle5 equals "+splitOffsetZ);
		
		Area areaPlayerWaterSplit = new Area("water split "+i);
		// A requested size of the whole map lets each split area grow until it meets another split
		// area or a river pond at 1 m.
		areaPlayerWaterSplit.SetSize(1.0f, 1.0f);
		areaPlayerWaterSplit.SetLocation(0.50f+splitOffsetX, 0.50f+splitOffsetZ);
		areaPlayerWaterSplit.SetCoherence(1.0f);
		areaPlayerWaterSplit.AddConstraint(waterSplitAvoid);
		areaPlayerWaterSplit.AddConstraint(waterRiverAvoid);
		areaPlayerWaterSplit.AddToClass(waterSplit);

		}

		// Building all split areas together lets them share the map under their mutual avoidance;
		// what remains uncovered becomes water in the next two steps.
		BuildAllAreas();

		SetStatusText("", 0.4f);

		// Deep water must stay 3 m from every water split area, so it fills only the uncovered
		// space: the pond trails and the bands between neighbouring split areas.
		Constraint deepWaterVsplit = new ClassDistanceConstraint("water stay in water", waterSplit, 3.0f);

		Area areaDeepWater = new Area("water global ");
		areaDeepWater.SetSize(1.0f, 1.0f);
		areaDeepWater.SetLocation(0.50f, 0.50f);
		areaDeepWater.SetCoherence(1.0f);
		// A base height of 3.25 together with SetWaterType makes this area the water layer; its
		// mix is baseMix, the same as the player islands use.
		areaDeepWater.SetBaseHeight(3.25f);
		areaDeepWater.SetMix(baseMix);
		areaDeepWater.SetWaterType(waterType);
		areaDeepWater.AddConstraint(deepWaterVsplit);
		areaDeepWater.Build();

		// A 1 m distance instead of 3 m lets the shallow area spread 2 m further toward the split
		// areas than the deep water does, giving a band along each bank.
		Constraint shallowWaterVsplit = new ClassDistanceConstraint("shallow stay in water", waterSplit, 1.0f);

		Area areaShallowWater = new Area("shallow global ");
		areaShallowWater.SetSize(1.0f, 1.0f);
		areaShallowWater.SetLocation(0.50f, 0.50f);
		areaShallowWater.SetCoherence(1.0f);
		areaShallowWater.SetBaseHeight(2.45f);
		// A flat, relative elevation with a 10 m edge falloff and height blend 2 shapes the banks,
		// instead of setting an absolute water level.
		areaShallowWater.SetElevationType(ElevationType.ELEVATION_TYPE_FLAT);
		areaShallowWater.SetElevationEdgeFalloffDist(10.0f);
		areaShallowWater.SetElevationRelative(true);
		areaShallowWater.SetHeightBlend(2);
		areaShallowWater.AddConstraint(shallowWaterVsplit);
		areaShallowWater.Build();

		//-------------------------------------------------
		// Update the map generation progress bar
		SetStatusText("", 0.45f);

		// This class marks the starting islands; trees, huntables, predators, dangerous animals
		// and far mines all keep distances from it later.
		Class classPlayerIslands = new Class("player islands class");


		for(i=1; i<= cNumberNonSpectatorPlayers; i++)
		{
			Area playerIsland = new Area("player island "+i);
			// A tiny raised patch at base height 5 is laid over the player's location after the
			// water, so the town centre stands on land. Fish near the shore later measure from
			// this area by its name.
			playerIsland.SetSize(0.0025f, 0.0025f);
			playerIsland.SetLocation(PlayerLocXFraction(i), PlayerLocZFraction(i));
			playerIsland.SetMix(baseMix);
			playerIsland.SetBaseHeight(5.0f);
			playerIsland.SetHeightBlend(3);
			playerIsland.SetCoherence(1.0f);
			playerIsland.AddToClass(classPlayerIslands);
			playerIsland.Build();
		}

		for(i=1; i<= cNumberNonSpectatorPlayers; i++)
		{
			// Minimum and maximum distance 0 put the town centre exactly on the player location.
			ObjectDef objectStartingUnits = new ObjectDef("starting town center "+i);
			objectStartingUnits.AddItem(UtilsCH_GetTownCenter(i), 1, 1.0f);
			objectStartingUnits.SetMinDistance(0.0f);
			objectStartingUnits.SetMaxDistance(0.0f);
			objectStartingUnits.PlaceAtLoc(i, PlayerLocXFraction(i), PlayerLocZFraction(i), 1);
		}

		string sUnit = "";
		for(i=1; i<= cNumberNonSpectatorPlayers; i++)
		{
			ObjectDef objectStartingUnitsX = new ObjectDef("starting x villagers "+i);
			// Three villagers are placed 5 tiles in minus X from the player location, with exactly
			// 1 m as both minimum and maximum distance.
			objectStartingUnitsX.AddItem(UtilsCH_GetVillager(i), 3, 2.0f);
			objectStartingUnitsX.SetMinDistance(1.0f);
			objectStartingUnitsX.SetMaxDistance(1.0f);
			objectStartingUnitsX.PlaceAtLoc(i, PlayerLocXFraction(i)-XTilesToFraction(5), PlayerLocZFraction(i), 1);


			ObjectDef objectStartingUnitsY = new ObjectDef("starting scout "+i);
			objectStartingUnitsY.AddItem(UtilsCH_GetScout(i), 1, 0.0f);
			objectStartingUnitsY.SetMinDistance(0.0f);
			objectStartingUnitsY.SetMaxDistance(1.0f);
			// The Z offset is measured with XTilesToFraction, so on a map with different width and
			// depth it is 5 tiles of width rather than of depth.
			objectStartingUnitsY.PlaceAtLoc(i, PlayerLocXFraction(i), PlayerLocZFraction(i)-XTilesToFraction(5), 1);//5tiles

			// UtilsCH_GetExtraStartingUnit may return null or an empty string; either skips the
			// extra unit. Otherwise it goes diagonally, 0.75 of the 5-tile offset down on both
			// axes.
			sUnit = UtilsCH_GetExtraStartingUnit(i);
			if (!string.IsNullOrEmpty(sUnit))
			{
				ObjectDef objectStartingUnitsZ = new ObjectDef("extra starting unit "+i);
				objectStartingUnitsZ.AddItem(sUnit, 1, 0.0f);
				objectStartingUnitsZ.SetMinDistance(0.0f);
				objectStartingUnitsZ.SetMaxDistance(1.0f);
				objectStartingUnitsZ.PlaceAtLoc(i, PlayerLocXFraction(i)-XTilesToFraction(5)*0.75f, PlayerLocZFraction(i)-XTilesToFraction(5)*0.75f, 1);
			}
		}


			// Update the map generation progress bar
		SetStatusText("", 0.6f);


		//--- Player starting resources
		string ssGold = "";
		// The names and counts hold only for settingMapResources 0, 1 or 2; any other value keeps
		// empty names and zero counts. startingBerryBushes is the number of bushes per group,
		// while the *Num values are how many groups go into each player's circle.
		string ssStone = "";
		int startingBerryBushes = 0;
		int startingGoldNum = 0;
		int startingStoneNum = 0;
		int startingBerryNum = 0;
		int startingFishNum = 0;
		if (settingMapResources == 0)	//--- default resources
		{
			ssGold = "Skirmish_MineGoldSmall_4";
			ssStone = "Skirmish_MineStoneSmall_2";
			startingBerryBushes = 4;
			startingGoldNum = 1;
			startingStoneNum = 1;
			startingBerryNum = 1;
			startingFishNum = 1;
		}
		if (settingMapResources == 1)	//--- moderate resources
		{
			ssGold = "MineGold";
			ssStone = "MineStone";
			startingBerryBushes = 8;
			startingGoldNum = 1;
			startingStoneNum = 1;
			startingBerryNum = 1;
			startingFishNum = 2;
		}
		if (settingMapResources == 2)	//--- abundant resources
		{
			ssGold = "MineGold";
			ssStone = "MineStone";
			startingBerryBushes = 6;
			startingGoldNum = 2;
			startingStoneNum = 2;
			startingBerryNum = 2;
			startingFishNum = 3;
		}

		//--- Starting resources area (to prevent overlapping from other starting resources)

		Area startingResAvoidMiddleCircle = new Area("starting res avoid middle circle");
		// This area is never given terrain or a class; it exists so that startingResAvoidCenter
		// and testVcenter can measure distance from a 0.25-sized circle at the centre.
		startingResAvoidMiddleCircle.SetSize(0.25f, 0.25f);
		startingResAvoidMiddleCircle.SetLocation(0.5f, 0.5f);
		startingResAvoidMiddleCircle.SetCoherence(1.0f);
		startingResAvoidMiddleCircle.Build();

		for(i=1; i <= cNumberNonSpectatorPlayers; i++)//--- print areas to create circles where starting resources will be placed
		{
			// Each circle is only a target region for the starting resources and is found again by
			// the name "player res circle " plus the index.
			Area startingResCircle = new Area("player res circle "+i);
			startingResCircle.SetSize(0.0725f, 0.0725f);
			startingResCircle.SetLocation(PlayerLocXFraction(i), PlayerLocZFraction(i));
			startingResCircle.SetCoherence(1.0f);
			startingResCircle.Build();
		}

		Constraint startingResAvoidCenter = new AreaDistanceConstraint("starting res avoid center", startingResAvoidMiddleCircle, 1.0f);
		Constraint startingResAvoidWater = new TerrainDistanceConstraint("resources avoid water", "land", false, 6.0f);
		// Each starting object keeps 7 m from all placed objects, which already include the town
		// centre, the villagers and the scout.
		Constraint resAvoidRes = new TypeDistanceConstraint("starting res avoid res", "all", 7.0f);
		Constraint startingResAvoidStartingGold = new TypeDistanceConstraint("starting res avoid starting gold", "gold", cStartingResourcesGoldVsStone);
		Constraint startingResAvoidStartingStone = new TypeDistanceConstraint("starting res avoid starting stone", "stone", cStartingResourcesGoldVsStone);

		//--- Starting mines and berries
		for(i=1; i <= cNumberNonSpectatorPlayers; i++)
		{
			// Gold goes first and checks only starting gold. The stone and berries placed after it
			// check both gold and stone, so the later kinds keep their distance from the earlier
			// ones, never the other way round.
			ObjectDef gold = new ObjectDef("player gold "+i);
			gold.AddItem(ssGold, 1, 1.0f);
			gold.SetMinDistance(0.0f);
			gold.SetMaxDistance(0.0f);
			gold.AddConstraint(startingResAvoidCenter);
			gold.AddConstraint(startingResAvoidWater);
			gold.AddConstraint(resAvoidRes);
			gold.AddConstraint(startingResAvoidStartingGold);
			gold.AddConstraint(vsEdgeBox);
			// With setting 2, two gold mines land in the circle. With an unlisted setting the
			// count is 0.
			gold.PlaceInArea(0, FindArea("player res circle "+i), startingGoldNum);
			
			ObjectDef stone = new ObjectDef("player stone "+i);
			stone.AddItem(ssStone, 1, 1.0f);
			stone.SetMinDistance(0.0f);
			stone.SetMaxDistance(0.0f);
			stone.AddConstraint(startingResAvoidCenter);
			stone.AddConstraint(startingResAvoidWater);
			stone.AddConstraint(resAvoidRes);
			stone.AddConstraint(startingResAvoidStartingGold);
			stone.AddConstraint(startingResAvoidStartingStone);
			stone.AddConstraint(vsEdgeBox);
			stone.PlaceInArea(0, FindArea("player res circle "+i), startingStoneNum);

			ObjectDef berry = new ObjectDef("player berries "+i);
			// Each berry group holds startingBerryBushes bushes clustered within 3 m, for example
			// 8 bushes for moderate resources.
			berry.AddItem("BerryBush", startingBerryBushes, 3.0f);
			berry.SetMinDistance(0.0f);
			berry.SetMaxDistance(0.0f);
			berry.AddConstraint(startingResAvoidCenter);
			berry.AddConstraint(startingResAvoidWater);
			berry.AddConstraint(resAvoidRes);
			berry.AddConstraint(startingResAvoidStartingGold);
			berry.AddConstraint(startingResAvoidStartingStone);
			berry.AddConstraint(vsEdgeBox);
			berry.PlaceInArea(0, FindArea("player res circle "+i), startingBerryNum);
		}

		//--- Player forests

		float playerForestXloc = 0.0f;
		float playerForestZloc = 0.0f;
		// Counts failed test builds for the pond now being served; it is reset both on success and
		// once it reaches 2500, so each pond gets at most 2500 attempts.
		int fpFail = 0;
		
		// Test areas keep cAvoidHillDist from forests already built, 8 m from water, 13 m from any
		// object and 2 m from the centre circle. The forest built after a good test then uses
		// looser rules of 6 m from water and 12 m from objects.
		Constraint testVforest = new ClassDistanceConstraint("temp areas avoid temp areas", classForest, cAvoidHillDist);
		Constraint noWater = new TerrainDistanceConstraint("temp areas avoid water", "land", false, 8.0f);
		Constraint noRes = new TypeDistanceConstraint("temp areas avoid res", "all", 13.0f);
		Constraint testVcenter = new AreaDistanceConstraint("temp areas avoid center circle", startingResAvoidMiddleCircle, 2.0f);
		Constraint forestVwater = new TerrainDistanceConstraint("player forest avoid water", "land", false, 6.0f);
		Constraint forestVallRes = new TypeDistanceConstraint("player forest avoid res", "all", 12.0f);		

		// Two rounds give each pond up to two forests; round 2 tests against the forests of round
		// 1 through testVforest.
		for (int j=1; j<=2; j++)
		{
			// The header bumps k and l together, so only the extra step of k inside the body,
			// after a built forest or after 2500 failed tries, brings k closer to l; the loop
			// ends after one such step per player.
			for (int k=1, l = cNumberNonSpectatorPlayers; k <= l;k++, l++)
			{

			// m is the number of such steps still to come, so n counts the ponds up from 1 to
			// the player count, one pond per forest or skipped slot.
			int m = l-k; //Reverses the sort order
			// Worked through for 2 players: k = 1 and l = 2 give n = 1. Failures move both k and l
			// on, so n stays 1. A success makes k jump ahead, so n becomes 2. The next success
			// ends the loop.
			int n = cNumberNonSpectatorPlayers-m;

			// The test area must stay within 18 m of pond n, which ties the forest to that
			// player's base.
			Constraint nearPond = new AreaMaxDistanceConstraint("temp areas near player "+j+"_"+k, FindArea("player ponds "+n), 18.0f);
			// The location is a uniform random point anywhere on the map, so most tries are
			// expected to fail the pond distance rule and land in the failure count.
			playerForestXloc = RandFloat(0.0f, 1.0f);
			playerForestZloc = RandFloat(0.0f, 1.0f);
			Area playerTest = new Area("temp areas location "+j+"_"+k);
			// The 10-tile test area is a real built area. A successful Build both confirms the
			// spot and claims it, and the forest then grows from the same point.
			playerTest.SetSize(AreaTilesToFraction(10), AreaTilesToFraction(10));
			playerTest.SetCoherence(1.0f);
			playerTest.SetLocation(playerForestXloc, playerForestZloc);
			playerTest.AddConstraint(testVforest);
			playerTest.AddConstraint(noWater);
			playerTest.AddConstraint(noRes);
			playerTest.AddConstraint(nearPond);
			playerTest.AddConstraint(testVcenter);
			playerTest.AddConstraint(vsEdgeBox);

			if (playerTest.Build() == false)
			{
				fpFail = fpFail + 1;
				// After 2500 misses, k steps once more so this pond's slot is given up and the
				// next pond is tried.
				if (fpFail == 2500)
				{
					Info("failCount reached max");
					k=k+1;
					fpFail = 0;
				}
			}
			else
			{
				Info("Building area "+k+" "+l);
				// The forest is named with the same j and k as its test area; its 220-tile size
				// and 0.8 coherence give a larger, ragged patch around the tested point.
				Area playerForest = new Area("player forest "+j+"_"+k);
				playerForest.SetSize(AreaTilesToFraction(220), AreaTilesToFraction(220));
				playerForest.SetLocation(playerForestXloc, playerForestZloc);
				playerForest.SetForestType(forestType);
				playerForest.SetForestDensity(1.0f);
				playerForest.SetForestClumpiness(0.0f);
				playerForest.SetForestUnderbrush(0.0f);
				playerForest.SetCoherence(0.8f);
				playerForest.AddConstraint(forestVwater); 
				playerForest.AddConstraint(forestVallRes);
				playerForest.AddConstraint(startingResAvoidCenter);
				// Adding both classes lets team forests avoid player forests through classTrees,
				// and later test areas avoid them through classForest.
				playerForest.AddToClass(classTrees);
				playerForest.AddToClass(classForest);
				playerForest.Build();

				// Stepping k here as well as in the loop header moves on to the next pond.
				k=k+1;
				fpFail = 0;	
			}
			}
		}


		//-------------------------------------------------
		// Update the map generation progress bar
		SetStatusText("", 0.7f);

		// --- Avoid other trees
		Constraint classTreesToTrees = new ClassDistanceConstraint("trees avoid trees class", classTrees, 38.0f);//avoids other trees
		Constraint classTreesToPlayers = new ClassDistanceConstraint("tree avoid players", classPlayerIslands, 34.0f);
		//---
		Constraint treeVpond = new TerrainDistanceConstraint("trees avoid ponds", "land", false, 10.0f);
		Constraint treeVhun = new TypeDistanceConstraint("trees avoid hunt", huntableType, 8.0f);
		Constraint treeVall = new TypeDistanceConstraint("trees avoid all", "all", 12.0f);
		//---
		Constraint t1Area = new AreaDistanceConstraint("trees 1 area", split2, 10.0f);
		Constraint t2Area = new AreaDistanceConstraint("trees 2 area", split, 10.0f);

		// The loop runs cNumberNonSpectatorPlayers + 5 times and tries one forest per half each
		// time. For example, 4 players give 9 tries per half, 18 in all.
		for(i=0; i < cNumberNonSpectatorPlayers+5; i++)
		{

			Area teamTrees1 = new Area("team 1 trees"+i);
			teamTrees1.SetSize(AreaTilesToFraction(210), AreaTilesToFraction(210));
			teamTrees1.SetCoherence(0.8f);
			teamTrees1.SetForestType(forestType);
			teamTrees1.SetForestDensity(1.0f);
			teamTrees1.SetForestClumpiness(0.0f);
			teamTrees1.SetForestUnderbrush(0.0f);
			// Trees keep 38 m from all trees, player forests included, and 34 m from the player
			// islands; areas that cannot satisfy these may build small or empty.
			teamTrees1.AddConstraint(classTreesToTrees);
			teamTrees1.AddConstraint(classTreesToPlayers);
			teamTrees1.AddConstraint(treeVpond);
			teamTrees1.AddConstraint(treeVhun);
			teamTrees1.AddConstraint(treeVall);
			teamTrees1.AddConstraint(t1Area);
			teamTrees1.AddToClass(classTrees);
			teamTrees1.Build();

			Area teamTrees2 = new Area("team 2 trees"+i);
			teamTrees2.SetSize(AreaTilesToFraction(210), AreaTilesToFraction(210));
			teamTrees2.SetCoherence(0.8f);
			teamTrees2.SetForestType(forestType);
			teamTrees2.SetForestDensity(1.0f);
			teamTrees2.SetForestClumpiness(0.0f);
			teamTrees2.SetForestUnderbrush(0.0f);
			teamTrees2.AddConstraint(classTreesToTrees);
			teamTrees2.AddConstraint(classTreesToPlayers);
			teamTrees2.AddConstraint(treeVpond);
			teamTrees2.AddConstraint(treeVhun);
			teamTrees2.AddConstraint(treeVall);
			teamTrees2.AddConstraint(t2Area);
			//---
			teamTrees2.AddToClass(classTrees);
			teamTrees2.Build();
		}





		//-------------------------------------------------
		// Update the map generation progress bar
		SetStatusText("", 0.75f);


		//--- Huntables
		int huntNum = GetResourcePerPlayerFromTable(mapResourcesTable, settingMapResources, 2) / cNumberNonSpectatorPlayers;	// Huntables per player
		// huntNum above is the table total from column 2 split per player by integer division. For
		// example, 13 with 4 players gives 3, and the division needs at least one non-spectator
		// player.
		Constraint huntableVtree = new TypeDistanceConstraint("hunt avoid trees", "tree", 10.0f);
		Constraint huntableVply = new ClassDistanceConstraint("hunt avoid players", classPlayerIslands, 50.0f);
		Constraint huntableVhunt = new TypeDistanceConstraint("hunt avoid hunt", huntableType, 55.0f);
		Constraint huntableVwater = new TerrainDistanceConstraint("hunt avoid water", "land", false, 8.0f);
		// Team 1 huntables keep 25 m from split2 and team 2 huntables keep 25 m from split, so
		// each herd stays on its own half and off the border zone.
		Constraint huntTeam1 = new AreaDistanceConstraint("hunt 1 area", split2, 25.0f);
		Constraint huntTeam2 = new AreaDistanceConstraint("hunt 2 area", split, 25.0f);

		List<Constraint> huntablesConstraintList_01 = new List<Constraint>
		{
			vsEdgeBox,
			huntableVtree,
			huntableVply,
			huntableVhunt,
			huntableVwater,
			huntTeam1
		};

		// Each half gets huntNum herds plus one more per player.
		for (int huntIndex=0; huntIndex<huntNum+cNumberNonSpectatorPlayers; huntIndex++)
		{
			// Each call gets a unique name built from the string and the loop index, and the same
			// constraint list, so later herds also keep 55 m from earlier ones through
			// huntableVhunt.
			createSkirmishHuntables(huntablesConstraintList_01, "Huntables 1"+huntIndex, 1, suggestedHuntableNum, suggestedHuntableNum+2, 0.5f, -1.0f, -1.0f);
		}

		List<Constraint> huntablesConstraintList_02 = new List<Constraint>
		{
			vsEdgeBox,
			huntableVtree,
			huntableVply,
			huntableVhunt,
			huntableVwater,
			huntTeam2
		};

		// This loop mirrors the one above with the team 2 list, giving the same number of herds on
		// the other half.
		for (int huntIndex2 = 0; huntIndex2<huntNum+cNumberNonSpectatorPlayers; huntIndex2++)
		{
			createSkirmishHuntables(huntablesConstraintList_02, "Huntables 2"+huntIndex2, 1, suggestedHuntableNum, suggestedHuntableNum+2, 0.5f, -1.0f, -1.0f);
		}

		//-------------------------------------------------
		// Update the map generation progress bar
		SetStatusText("", 0.8f);

		//--- Predators
		int predatorNum = GetResourcePerPlayerFromTable(mapResourcesTable, settingMapResources, 3) / cNumberNonSpectatorPlayers;
		// The predator and dangerous totals come from table columns 3 and 4, also divided by the
		// player count.
		int dangerousNum = GetResourcePerPlayerFromTable(mapResourcesTable, settingMapResources, 4) / cNumberNonSpectatorPlayers;

		Constraint predatorVplay = new ClassDistanceConstraint("predators avoid players", classPlayerIslands, cMinePlayerDist);
		Constraint dangerVplay = new ClassDistanceConstraint("dangerous avoid players", classPlayerIslands, cMinePlayerDist);

		// These AreaConstraints tie each spawn set to one of the split areas directly, while the
		// hunt lists above use distances from the opposite half.
		Constraint predTeam1 = new AreaConstraint("predators spawn team 1 side", split);
		Constraint predTeam2 = new AreaConstraint("predators spawn team 2 side", split2);
		Constraint dangerTeam1 = new AreaConstraint("dangerous spawn team 1 side", split);
		Constraint dangerTeam2 = new AreaConstraint("dangerous spawn team 2 side", split2);

		List<Constraint> predatorsConstraintList_01 = new List<Constraint>
		{
			predTeam1,
			predatorVplay,
			mAvoidAll,
			mPredatorVsPredator,
			mPredatorVsForest
		};

		// Each half gets predatorNum + cNumberNonSpectatorPlayers calls, and each placed predator
		// spaces later ones through mPredatorVsPredator.
		for (int predIndex = 0; predIndex < predatorNum + cNumberNonSpectatorPlayers; predIndex++) 
		{
			createPredators(predatorsConstraintList_01, "Predator 1 "+predIndex, 1, 1, suggestedPredatorNum, 0.0f, 0.5f, 0.5f, 0.5f);
		}

		List<Constraint> predatorsConstraintList_02 = new List<Constraint>
		{
			predTeam2,
			predatorVplay,
			mAvoidAll,
			mPredatorVsPredator,
			mPredatorVsForest
		};

		for (int predIndex = 0; predIndex < predatorNum + cNumberNonSpectatorPlayers; predIndex++) 
		{
			createPredators(predatorsConstraintList_02, "Predator 2 "+predIndex, 1, 1, suggestedPredatorNum, 0.0f, 0.5f, 0.5f, 0.5f);
		}

		List<Constraint> dangerousConstraintList_01 = new List<Constraint>
		{
			dangerTeam1,
			dangerVplay,
			mAvoidAll,
			mDangerousVsDangerous,
			mDangerousVsForest
		};

		// Dangerous animals follow the same per-half pattern, with their own table count and
		// spacing constraint.
		for (int danIndex = 0; danIndex<dangerousNum+cNumberNonSpectatorPlayers; danIndex++)
		{
			createDangerousOrHerdables(dangerousConstraintList_01, "Dangerous 1 "+danIndex, 1, 0.0f, 0.5f, 0.5f, 0.5f);
		}

		List<Constraint> dangerousConstraintList_02 = new List<Constraint>
		{
			dangerTeam2,
			dangerVplay,
			mAvoidAll,
			mDangerousVsDangerous,
			mDangerousVsForest
		};

		for (int danIndex = 0; danIndex<dangerousNum+cNumberNonSpectatorPlayers; danIndex++)
			{
			createDangerousOrHerdables(dangerousConstraintList_02, "Dangerous 2 "+danIndex, 1, 0.0f, 0.5f, 0.5f, 0.5f);
		}

		//-------------------------------------------------
		// Update the map generation progress bar
		SetStatusText("", 0.85f);

		//-----------------
		//Far mines
		//-----------------
		int mineNumG = GetResourcePerPlayerFromTable(mapResourcesTable, settingMapResources, 5) / cNumberNonSpectatorPlayers;
		// Gold takes column 5 and stone column 7 of the table, both divided per player.
		int mineNumSec = GetResourcePerPlayerFromTable(mapResourcesTable, settingMapResources, 7) / cNumberNonSpectatorPlayers;
		
		//-----------------
		//mine Constraints
		//-----------------
		
		Constraint mineVhun = new TypeDistanceConstraint("mines avoid hunt", huntableType, 8.0f);
		Constraint mineVtree = new TypeDistanceConstraint("mines avoid trees", "tree", 10.0f);
		Constraint mineFarGT1 = new AreaConstraint("far mines team 1", split);
		Constraint mineFarGT2 = new AreaConstraint("far mines team 2", split2);

		// Gold keeps 55 m from gold and stone keeps 65 m from stone, while gold and stone keep
		// only 10 m apart, so the two kinds can sit near each other.
		Constraint g_VS_g = new TypeDistanceConstraint("gold avoid gold", "gold", 55.0f);
		Constraint g_VS_s = new TypeDistanceConstraint("gold avoid stone", "stone", 10.0f);
		Constraint s_VS_s = new TypeDistanceConstraint("stone avoid stone", "stone", 65.0f);
		Constraint s_VS_g = new TypeDistanceConstraint("stone avoid gold", "gold", 10.0f);
		
		// The distance from water reuses cFishVsFishDist instead of a mine-specific value.
		Constraint mineFromRiverConstraint = new TerrainDistanceConstraint("mines avoid river", "land", false, cFishVsFishDist);
		Constraint mineVplayer = new ClassDistanceConstraint("mines avoid players", classPlayerIslands, 40.0f);

		//-------------------------------------------------------------------------------------------------
		//-------------------------------------------------------------------------------------------------
		//--- Gold Mines
		//Minefield G Spawn far from immediate players on each side
		ObjectDef farG = new ObjectDef("far spawn gold mines team 1");
			// Each far mine is placed from the map centre with a maximum distance of half the map
			// width; the team constraint then limits it to one half. There are mineNumG +
			// cNumberNonSpectatorPlayers mines per half.
			farG.AddItem("MineGold", 1, 1.0f);
			farG.SetMinDistance(RandomMap.XFractionToMeters(0.0f));
			farG.SetMaxDistance(RandomMap.XFractionToMeters(0.5f));
			farG.AddConstraint(vsEdgeBox);
			farG.AddConstraint(mineVhun);
			farG.AddConstraint(mineVtree);
			farG.AddConstraint(mineFarGT1);
			farG.AddConstraint(mineFromRiverConstraint);
			farG.AddConstraint(mineVplayer);
			farG.AddConstraint(g_VS_g);
			farG.AddConstraint(g_VS_s);
			farG.PlaceAtLoc(0, 0.5f, 0.5f, mineNumG+cNumberNonSpectatorPlayers);

		// Both gold sets are placed before any stone, so the stone's s_VS_g check sees gold on
		// both halves.
		ObjectDef farG2 = new ObjectDef("far spawn gold mines team 2");
			farG2.AddItem("MineGold", 1, 1.0f);
			farG2.SetMinDistance(RandomMap.XFractionToMeters(0.0f));
			farG2.SetMaxDistance(RandomMap.XFractionToMeters(0.5f));
			farG2.AddConstraint(vsEdgeBox);
			farG2.AddConstraint(mineVhun);
			farG2.AddConstraint(mineVtree);
			farG2.AddConstraint(mineFarGT2);
			farG2.AddConstraint(mineFromRiverConstraint);
			farG2.AddConstraint(mineVplayer);
			farG2.AddConstraint(g_VS_g);
			farG2.AddConstraint(g_VS_s);
			farG2.PlaceAtLoc(0, 0.5f, 0.5f, mineNumG+cNumberNonSpectatorPlayers);


		//Minefield 2nd spawn far from immediate players on each side
		ObjectDef farS = new ObjectDef("far spawn stone mines team 1");
			// Stone uses the same centre-based placement and team split as gold, with its own
			// count and spacing.
			farS.AddItem("MineStone", 1, 1.0f);
			farS.SetMinDistance(RandomMap.XFractionToMeters(0.0f));
			farS.SetMaxDistance(RandomMap.XFractionToMeters(0.5f));
			farS.AddConstraint(vsEdgeBox);
			farS.AddConstraint(mineVhun);
			farS.AddConstraint(mineVtree);
			farS.AddConstraint(mineFarGT1);
			farS.AddConstraint(mineFromRiverConstraint);
			farS.AddConstraint(mineVplayer);
			farS.AddConstraint(s_VS_s);
			farS.AddConstraint(s_VS_g);
			farS.PlaceAtLoc(0, 0.5f, 0.5f, mineNumSec+cNumberNonSpectatorPlayers);

		ObjectDef farS2 = new ObjectDef("far spawn stone mines team 2");
			farS2.AddItem("MineStone", 1, 1.0f);
			farS2.SetMinDistance(RandomMap.XFractionToMeters(0.0f));
			farS2.SetMaxDistance(RandomMap.XFractionToMeters(0.5f));
			farS2.AddConstraint(vsEdgeBox);
			farS2.AddConstraint(mineVhun);
			farS2.AddConstraint(mineVtree);
			farS2.AddConstraint(mineFarGT2);
			farS2.AddConstraint(mineFromRiverConstraint);
			farS2.AddConstraint(mineVplayer);
			farS2.AddConstraint(s_VS_s);
			farS2.AddConstraint(s_VS_g);
			farS2.PlaceAtLoc(0, 0.5f, 0.5f, mineNumSec+cNumberNonSpectatorPlayers);
		
		
		//-------------------------------------------------
		// Update the map generation progress bar
		SetStatusText("", 0.9f);


			//-----------------
			//BERRY Constraints
			//-----------------
		
			int berryNum = GetResourcePerPlayerFromTable(mapResourcesTable, settingMapResources, 1) / cNumberNonSpectatorPlayers;
			// Far berries keep 12 m from huntables and 8 m from trees, gold and stone, all of
			// which are already placed at this point.
			Constraint berryVhun = new TypeDistanceConstraint("berries avoid hunt", huntableType, 12.0f);
			Constraint berryVtree = new TypeDistanceConstraint("berries avoid trees", "tree", 8.0f);
			Constraint berryVgold = new TypeDistanceConstraint("berries avoid gold", "gold", 8.0f);
			Constraint berryVstone = new TypeDistanceConstraint("berries avoid stone", "stone", 8.0f);
			Constraint berriesFromRiver = new TerrainDistanceConstraint("berries avoid river", "land", false, 20.0f);
			// The 70 m spacing counts every "BerryBush" object, the starting berries included, so
			// far patches stay clear of player bases.
			Constraint berryVberry = new TypeDistanceConstraint("far berries avoid berries", "BerryBush", 70.0f);
			Constraint berriesFarT1 = new AreaConstraint("far berries team 1", split);
			Constraint berriesFarT2 = new AreaConstraint("far berries team 2", split2);

			// Each of the berryNum + cNumberNonSpectatorPlayers placements drops a group of 5
			// bushes within 3 m.
			ObjectDef farBerry = new ObjectDef("far spawn berry bushes team 1");
			farBerry.AddItem("BerryBush", 5, 3.0f);
			farBerry.SetMinDistance(RandomMap.XFractionToMeters(0.0f));
			farBerry.SetMaxDistance(RandomMap.XFractionToMeters(0.5f));
			farBerry.AddConstraint(vsEdgeBox);
			farBerry.AddConstraint(berryVberry);
			farBerry.AddConstraint(berryVhun);
			farBerry.AddConstraint(berryVtree);
			farBerry.AddConstraint(berryVgold);
			farBerry.AddConstraint(berryVstone);
			farBerry.AddConstraint(berriesFromRiver);
			farBerry.AddConstraint(berriesFarT1);
			farBerry.PlaceAtLoc(0, 0.5f, 0.5f, berryNum+cNumberNonSpectatorPlayers);

			ObjectDef berry2 = new ObjectDef("far spawn berry bushes team 2");
			berry2.AddItem("BerryBush", 5, 3.0f);
			berry2.SetMinDistance(RandomMap.XFractionToMeters(0.0f));
			berry2.SetMaxDistance(RandomMap.XFractionToMeters(0.5f));
			berry2.AddConstraint(vsEdgeBox);
			berry2.AddConstraint(berryVberry);
			berry2.AddConstraint(berryVhun);
			berry2.AddConstraint(berryVtree);
			berry2.AddConstraint(berryVgold);
			berry2.AddConstraint(berryVstone);
			berry2.AddConstraint(berriesFromRiver);
			berry2.AddConstraint(berriesFarT2);
			berry2.PlaceAtLoc(0, 0.5f, 0.5f, berryNum+cNumberNonSpectatorPlayers);
		//--- Stragglers


		
		SetStatusText("", 0.95f);

		// Unlike the other table reads, the straggler count from column 0 is passed undivided. Its
		// constraint list keeps the trees off water, off other objects and a medium distance from
		// players.
		createStragglerTrees(dangerousHerdables_ContList, "straggler tree", GetResourcePerPlayerFromTable(mapResourcesTable, settingMapResources, 0), 0.0f, 0.5f, 0.5f, 0.5f);
		

		// All pond fish keep cStartingResourcesGoldVsStone from one another, the same distance
		// used between starting gold and stone.
		Constraint fishVfish =  new TypeDistanceConstraint("fish avoid fish", "Resource_Fish", cStartingResourcesGoldVsStone);
		for(i=1; i <= cNumberNonSpectatorPlayers; i++)
		{
			// Keeping at least 6 m from the player island but at most 8 m from it leaves a 2 m
			// ring of shallow water where fish can go.
			Constraint fishNearShore = new AreaMaxDistanceConstraint("player fish near shore"+i, FindArea("player island "+i), 8.0f);
			Constraint fishAvoidShore = new AreaDistanceConstraint("player fish avoid shore"+i, FindArea("player island "+i), 6.0f);

			ObjectDef fish = new ObjectDef("player fish "+i);
			// Each placement is a pair of fish within 3 m of each other.
			fish.AddItem("Resource_Fish", 2, 3.0f);
			fish.SetMinDistance(0.0f);
			fish.SetMaxDistance(0.0f);
			fish.AddConstraint(fishVfish);
			fish.AddConstraint(fishNearShore);
			fish.AddConstraint(fishAvoidShore);
			// Fish are placed startingFishNum times in the player's own pond, so the abundant
			// setting gives three groups of two.
			fish.PlaceInArea(0, FindArea("player ponds "+i), startingFishNum);
		}
		
		//-------------------------------------------------
		// Update the map generation progress bar
		SetStatusText("", 1.0f);

		// The closing log line comes only after every step above, once the progress bar has been
		// set to 1.0.
		Info("Finished generating B02 ConnectedRivers Map");
	}
}
