/*
 * Turns a replay file into an indented JSON match summary written to the caller's stream. Export
 * copies map and player data and builds a per-second table of each player's hero state from hero
 * units' positions. It then adds per-team level times, destroyed structures, hero deaths and
 * objectives, with every time cut to whole seconds by Seconds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Heroes.ReplayParser;
using Newtonsoft.Json;

namespace MatchParserApplication
{
	public static class JsonExporter
	{
		public static bool Export(string filePath, Stream stream)
		{
			Tuple<DataParser.ReplayParseResult, Replay> result = DataParser.ParseReplay(filePath, false, false);

			// On failure it returns before touching the stream, which stays empty.
			if (result.Item1 != DataParser.ReplayParseResult.Success)
			{
				return false;
			}

			Replay replay = result.Item2;
			GameData gameData = new GameData(replay.Map, replay.MapSize, replay.ReplayLength.ToString(), replay.ReplayLength.TotalSeconds);
			List<Unit> heroes = replay.Units.Where(u => u.Group == Unit.UnitGroup.Hero).ToList();
			ILookup<Player, Unit> heroesOf = heroes.ToLookup(u => u.PlayerControlledBy);

			// Players are added in replay order, since the timestep loop pairs replay.Players[i]
			// with gameData.Players[i] by index.
			foreach (Player player in replay.Players)
			{
				gameData.Players.Add(new PlayerData(player.Character, player.Team, player.IsWinner));
			}

			// One timestep per distinct whole second at which any hero has a position, in
			// ascending order.
			foreach (int second in heroes.SelectMany(u => u.Positions).Select(p => Seconds(p.TimeSpan)).Distinct().OrderBy(s => s))
			{
				List<TimestepPlayerData> timestep = new List<TimestepPlayerData>();

				for (int i = 0; i < replay.Players.Length; i++)
				{
					IEnumerable<Unit> units = heroesOf[replay.Players[i]];
					// Dead when no hero unit of the player is alive at that second. With one unit
					// dying at 70 and another born at 95, second 90 is dead and 120 alive. The
					// position is the latest one at or before the second, or null.
					bool isDead = !units.Any(u => Seconds(u.TimeSpanBorn) <= second && (u.TimeSpanDied == null || Seconds(u.TimeSpanDied.Value) > second));
					Position position = units.SelectMany(u => u.Positions).Where(p => Seconds(p.TimeSpan) <= second).OrderBy(p => p.TimeSpan).LastOrDefault();

					timestep.Add(new TimestepPlayerData(gameData.Players[i], isDead, position?.Point));
				}

				gameData.TimestepPlayerPositions[second] = timestep;
			}

			for (int team = 0; team < 2; team++)
			{
				string key = "Team " + team;

				gameData.TeamLevels[key] = replay.TeamLevels[team].OrderBy(l => l.Key).Select(l => Seconds(l.Value)).ToList();
				gameData.TeamStructureDestruction[key] = replay.Units.Where(u => u.Group == Unit.UnitGroup.Structures && u.Team == team && u.TimeSpanDied != null).OrderBy(u => u.TimeSpanDied)
					.Select(u => new StructureDestructionData(u.Name, Seconds(u.TimeSpanDied.Value), u.PointDied)).ToList();
				// ToDictionary throws if two players on a team share a Character.
				gameData.TeamPlayerDeaths[key] = replay.Players.Where(p => p.Team == team).ToDictionary(p => p.Character, p => heroesOf[p].Where(u => u.TimeSpanDied != null).OrderBy(u => u.TimeSpanDied)
					.Select(u => new TimestepPositionTouple(Seconds(u.TimeSpanDied.Value), u.PointDied)).ToList());
				gameData.TeamObjectives[key] = replay.TeamObjectives[team].OrderBy(o => o.TimeSpan).Select(o => new ObjectiveData(o.TeamObjectiveType.ToString(), Seconds(o.TimeSpan))).ToList();
			}

			// The writer is flushed but not disposed, so the caller's stream stays open.
			StreamWriter writer = new StreamWriter(stream);
			writer.Write(JsonConvert.SerializeObject(gameData, Formatting.Indented));
			writer.Flush();

			return true;
		}

		/// <summary>
		/// The cast truncates: 89.9 seconds gives 89.
		/// </summary>
		private static int Seconds(TimeSpan timeSpan)
		{
			return (int)timeSpan.TotalSeconds;
		}
	}
}
