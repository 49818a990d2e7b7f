// Plain stand-in for the game engine's random-map API, which only the game itself has.
// It records what the script asks for (players, areas built, objects placed) and evaluates
// no constraint and paints no terrain.
using System;
using System.Collections.Generic;

public enum ElevationType
{
	ELEVATION_TYPE_FLAT
}

public class Class
{
	public readonly string Name;

	public Class(string name)
	{
		Name = name;
	}
}

//--- Constraints keep their name and arguments
public class Constraint
{
	public readonly string Name;
	public readonly object[] Arguments;
	public float BufferDistance;

	protected Constraint(string name, params object[] arguments)
	{
		Name = name;
		Arguments = arguments;
	}

	public void SetBufferDistance(float distance)
	{
		BufferDistance = distance;
	}
}

public class TypeDistanceConstraint : Constraint
{
	public TypeDistanceConstraint(string name, string type, float distance) : base(name, type, distance) { }
}

public class TerrainDistanceConstraint : Constraint
{
	public TerrainDistanceConstraint(string name, string terrain, bool inside, float distance) : base(name, terrain, inside, distance) { }
}

public class ClassDistanceConstraint : Constraint
{
	public ClassDistanceConstraint(string name, Class avoided, float distance) : base(name, avoided, distance) { }
}

public class BoxConstraint : Constraint
{
	public BoxConstraint(string name, float minX, float minZ, float maxX, float maxZ) : base(name, minX, minZ, maxX, maxZ) { }
}

public class AreaDistanceConstraint : Constraint
{
	public AreaDistanceConstraint(string name, Area avoided, float distance) : base(name, avoided, distance) { }
}

public class AreaMaxDistanceConstraint : Constraint
{
	public AreaMaxDistanceConstraint(string name, Area near, float distance) : base(name, near, distance) { }
}

public class AreaConstraint : Constraint
{
	public AreaConstraint(string name, Area inside) : base(name, inside) { }
}

//--- Areas keep each setting; the location stays NaN until one is set
public class Area
{
	public readonly string Name;
	public float X = float.NaN;
	public float Z = float.NaN;
	public bool Built;
	public readonly List<Class> Classes = new List<Class>();
	public readonly List<Constraint> Constraints = new List<Constraint>();
	public readonly Dictionary<string, object> Settings = new Dictionary<string, object>();
	private readonly RandomMap map;

	public Area(string name)
	{
		Name = name;
		map = RandomMap.Current;
		map.Areas.Add(this);
	}

	public void SetSize(float minFraction, float maxFraction) { Settings["size"] = new[] { minFraction, maxFraction }; }
	public void SetLocation(float xFraction, float zFraction) { X = xFraction; Z = zFraction; }
	public void SetCoherence(float coherence) { Settings["coherence"] = coherence; }
	public void SetBaseHeight(float height) { Settings["base height"] = height; }
	public void SetMix(string mix) { Settings["mix"] = mix; }
	public void SetWaterType(string water) { Settings["water type"] = water; }
	public void SetElevationType(ElevationType type) { Settings["elevation type"] = type; }
	public void SetElevationEdgeFalloffDist(float distance) { Settings["elevation edge falloff"] = distance; }
	public void SetElevationRelative(bool relative) { Settings["elevation relative"] = relative; }
	public void SetHeightBlend(int blend) { Settings["height blend"] = blend; }
	public void SetForestType(string forest) { Settings["forest type"] = forest; }
	public void SetForestDensity(float density) { Settings["forest density"] = density; }
	public void SetForestClumpiness(float clumpiness) { Settings["forest clumpiness"] = clumpiness; }
	public void SetForestUnderbrush(float underbrush) { Settings["forest underbrush"] = underbrush; }
	public void AddConstraint(Constraint constraint) { Constraints.Add(constraint); }
	public void AddToClass(Class areaClass) { Classes.Add(areaClass); }

	public bool Build()
	{
		Built = true;
		return true;
	}
}

//--- Object definitions; each placement is recorded on the map
public class ObjectItem
{
	public string Name;
	public int Count;
	public float ClusterDistance;
}

public class Placement
{
	public string Def;
	public int Owner;
	public List<ObjectItem> Items;
	public string AreaName;
	public float X;
	public float Z;
	public int Times;
}

public class ObjectDef
{
	public readonly string Name;
	public readonly List<ObjectItem> Items = new List<ObjectItem>();
	public readonly List<Constraint> Constraints = new List<Constraint>();
	public float MinDistance;
	public float MaxDistance;
	private readonly RandomMap map;

	public ObjectDef(string name)
	{
		Name = name;
		map = RandomMap.Current;
	}

	public void AddItem(string name, int count, float clusterDistance)
	{
		Items.Add(new ObjectItem { Name = name, Count = count, ClusterDistance = clusterDistance });
	}

	public void SetMinDistance(float meters) { MinDistance = meters; }
	public void SetMaxDistance(float meters) { MaxDistance = meters; }
	public void AddConstraint(Constraint constraint) { Constraints.Add(constraint); }

	public void PlaceAtLoc(int player, float xFraction, float zFraction, int times)
	{
		map.Placements.Add(new Placement { Def = Name, Owner = player, Items = Items, X = xFraction, Z = zFraction, Times = times });
	}

	public void PlaceInArea(int player, Area area, int times)
	{
		map.Placements.Add(new Placement { Def = Name, Owner = player, Items = Items, AreaName = area.Name, X = area.X, Z = area.Z, Times = times });
	}
}

//--- The map being generated: its size, players, random numbers and record
public class RandomMap
{
	public const float MetersPerTile = 2.0f;
	public static int XTiles = 100;
	public static int ZTiles = 100;
	public static RandomMap Current;

	public readonly List<Area> Areas = new List<Area>();
	public readonly List<Placement> Placements = new List<Placement>();
	public float Progress;

	private class Player
	{
		public int Team;
		public string Civ;
		public float X;
		public float Z;
	}

	private readonly List<Player> players = new List<Player>();
	private Random random = new Random(0);

	public RandomMap()
	{
		Current = this;
	}

	public static void SetMapSize(int xTiles, int zTiles)
	{
		XTiles = xTiles;
		ZTiles = zTiles;
	}

	public static float XMetersToFraction(float meters) { return meters / (XTiles * MetersPerTile); }
	public static float ZMetersToFraction(float meters) { return meters / (ZTiles * MetersPerTile); }
	public static float XFractionToMeters(float fraction) { return fraction * XTiles * MetersPerTile; }
	public static float XTilesToFraction(int tiles) { return (float)tiles / XTiles; }
	public static float AreaTilesToFraction(int tiles) { return (float)tiles / (XTiles * ZTiles); }
	public static float DegreesToRadians(float degrees) { return degrees * (float)Math.PI / 180.0f; }

	//--- Players are numbered from 1; 0 is nature
	public int AddPlayer(int team, string civ)
	{
		players.Add(new Player { Team = team, Civ = civ });
		return players.Count;
	}

	public int cNumberNonSpectatorPlayers
	{
		get { return players.Count; }
	}

	public int GetPlayerTeam(int player) { return players[player - 1].Team; }
	public string GetPlayerCiv(int player) { return players[player - 1].Civ; }
	public float PlayerLocXFraction(int player) { return players[player - 1].X; }
	public float PlayerLocZFraction(int player) { return players[player - 1].Z; }

	public int GetNumberPlayersOnTeam(int team)
	{
		return players.FindAll(p => p.Team == team).Count;
	}

	public void SetPlayerLocation(int player, float xFraction, float zFraction)
	{
		players[player - 1].X = xFraction;
		players[player - 1].Z = zFraction;
	}

	public void SetSeed(int seed)
	{
		random = new Random(seed);
	}

	public float RandFloat(float min, float max)
	{
		return min + (float)random.NextDouble() * (max - min);
	}

	public void SetStatusText(string text, float progress)
	{
		Progress = progress;
	}

	public void Info(string line)
	{
		Console.Error.WriteLine(line);
	}

	public Area FindArea(string name)
	{
		return Areas.Find(a => a.Name == name);
	}

	public void BuildAllAreas()
	{
		foreach (Area area in Areas)
		{
			if (!area.Built)
			{
				area.Build();
			}
		}
	}
}
