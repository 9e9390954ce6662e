// Stand-in for the Heroes.ReplayParser library, which no registry serves here: only the members that
// MatchParserApplication calls. ParseReplay reads a plain-text rendering of a match, one record a line
// (the format is in README.md), not the game's binary replays, which come back as Exception.
using System;
using System.Collections.Generic;
using System.IO;

namespace Heroes.ReplayParser
{
	public class Point
	{
		public int X { get; set; }
		public int Y { get; set; }
	}

	public class Position
	{
		public TimeSpan TimeSpan { get; set; }
		public Point Point { get; set; }
	}

	public class Player
	{
		public string Character { get; set; }
		public int Team { get; set; }
		public bool IsWinner { get; set; }
	}

	public class Unit
	{
		/// <summary>
		/// The library's UnitGroup has more groups, such as minions; this one has only Hero and
		/// Structures, so a Unit line naming any other group fails the parse.
		/// </summary>
		public enum UnitGroup { Hero, Structures }

		public string Name { get; set; }
		public UnitGroup Group { get; set; }
		public int? Team { get; set; }
		public Player PlayerControlledBy { get; set; }
		public TimeSpan TimeSpanBorn { get; set; }
		public TimeSpan? TimeSpanDied { get; set; }
		public Point PointDied { get; set; }
		public List<Position> Positions { get; set; } = new List<Position>();
	}

	public enum TeamObjectiveType { TributeCollected }

	public class TeamObjective
	{
		public TeamObjectiveType TeamObjectiveType { get; set; }
		public TimeSpan TimeSpan { get; set; }
	}

	public class Replay
	{
		public string Map { get; set; }
		public Point MapSize { get; set; }
		public TimeSpan ReplayLength { get; set; }
		public Player[] Players { get; set; }
		public List<Unit> Units { get; set; } = new List<Unit>();
		public Dictionary<int, TimeSpan>[] TeamLevels { get; set; } = new[] { new Dictionary<int, TimeSpan>(), new Dictionary<int, TimeSpan>() };
		public List<TeamObjective>[] TeamObjectives { get; set; } = new[] { new List<TeamObjective>(), new List<TeamObjective>() };
	}

	public static class DataParser
	{
		/// <summary>
		/// The library's ReplayParseResult has further outcomes, such as incomplete or
		/// computer-player replays; here every failure, including an unknown record or a bad
		/// number, comes back as Exception.
		/// </summary>
		public enum ReplayParseResult { Success, Exception }

		// ignoreErrors and deleteFile are taken as the callers pass them (false) and not acted on.
		public static Tuple<ReplayParseResult, Replay> ParseReplay(string fileName, bool ignoreErrors, bool deleteFile)
		{
			try
			{
				Replay replay = new Replay();
				List<Player> players = new List<Player>();
				Unit unit = null;

				foreach (string line in File.ReadAllLines(fileName))
				{
					if (line.Trim().Length == 0)
					{
						continue;
					}

					string[] fields = line.Split(' ');

					switch (fields[0])
					{
						case "Map":
							replay.MapSize = ToPoint(fields[1], fields[2]);
							replay.ReplayLength = Seconds(fields[3]);
							replay.Map = string.Join(" ", fields, 4, fields.Length - 4);
							break;
						case "Player":
							players.Add(new Player { Team = int.Parse(fields[1]), IsWinner = bool.Parse(fields[2]), Character = string.Join(" ", fields, 3, fields.Length - 3) });
							break;
						case "Unit":
							int player = int.Parse(fields[3]);
							unit = new Unit { Group = (Unit.UnitGroup)Enum.Parse(typeof(Unit.UnitGroup), fields[1]), Team = int.Parse(fields[2]), PlayerControlledBy = player == -1 ? null : players[player], TimeSpanBorn = Seconds(fields[4]), Name = string.Join(" ", fields, 5, fields.Length - 5) };
							replay.Units.Add(unit);
							break;
						case "Position":
							unit.Positions.Add(new Position { TimeSpan = Seconds(fields[1]), Point = ToPoint(fields[2], fields[3]) });
							break;
						case "Died":
							unit.TimeSpanDied = Seconds(fields[1]);
							unit.PointDied = ToPoint(fields[2], fields[3]);
							break;
						case "Level":
							replay.TeamLevels[int.Parse(fields[1])].Add(int.Parse(fields[2]), Seconds(fields[3]));
							break;
						case "Objective":
							replay.TeamObjectives[int.Parse(fields[1])].Add(new TeamObjective { TimeSpan = Seconds(fields[2]), TeamObjectiveType = (TeamObjectiveType)Enum.Parse(typeof(TeamObjectiveType), fields[3]) });
							break;
						default:
							throw new FormatException(line);
					}
				}

				replay.Players = players.ToArray();
				return Tuple.Create(ReplayParseResult.Success, replay);
			}
			catch (Exception)
			{
				return Tuple.Create(ReplayParseResult.Exception, (Replay)null);
			}
		}

		private static TimeSpan Seconds(string seconds)
		{
			return TimeSpan.FromSeconds(int.Parse(seconds));
		}

		private static Point ToPoint(string x, string y)
		{
			return new Point { X = int.Parse(x), Y = int.Parse(y) };
		}
	}
}
