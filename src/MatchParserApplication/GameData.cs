/*
 * Holds everything collected for one match as a single value: the map name and size, the game
 * length as text and in seconds, the players, and player positions keyed by an int timestep. It
 * also keeps per-team dictionaries of levels, destroyed structures, deaths grouped by player, and
 * objectives. The constructor creates every collection empty, so callers can add entries straight
 * away.
 */
using System.Collections.Generic;
using Heroes.ReplayParser;

namespace MatchParserApplication
{
	struct GameData
	{
		public string Map { get; set; }
		public Point MapSize { get; set; }
		public List<PlayerData> Players { get; set; }
		public string GameLength { get; set; }
		public double GameLengthSeconds { get; set; }
		public Dictionary<int, List<TimestepPlayerData>> TimestepPlayerPositions { get; set; }
		public Dictionary<string, List<int>> TeamLevels { get; set; }
		public Dictionary<string, List<StructureDestructionData>> TeamStructureDestruction { get; set; }
		public Dictionary<string, Dictionary<string, List<TimestepPositionTouple>>> TeamPlayerDeaths { get; set; }
		public Dictionary<string, List<ObjectiveData>> TeamObjectives { get; set; }

		/// <summary>
		/// Only this constructor creates the collections, because a default GameData struct leaves
		/// them null. Copies of the struct share these same collection objects, so adding to a list
		/// through one copy is visible through the others.
		/// </summary>
		public GameData(string map, Point mapSize, string gameLength, double gameLengthSeconds)
		{
			Map = map;
			MapSize = mapSize;
			GameLength = gameLength;
			GameLengthSeconds = gameLengthSeconds;
			Players = new List<PlayerData>();
			TimestepPlayerPositions = new Dictionary<int, List<TimestepPlayerData>>();
			TeamLevels = new Dictionary<string, List<int>>();
			TeamStructureDestruction = new Dictionary<string, List<StructureDestructionData>>();
			TeamPlayerDeaths = new Dictionary<string, Dictionary<string, List<TimestepPositionTouple>>>();
			TeamObjectives = new Dictionary<string, List<ObjectiveData>>();
		}
	}
}
