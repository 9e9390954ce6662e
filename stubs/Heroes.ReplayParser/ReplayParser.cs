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

					string[] f = line.Split(' ');

					switch (f[0])
					{
						case "Map":
							replay.MapSize = ToPoint(f[1], f[2]);
							replay.ReplayLength = Seconds(f[3]);
							replay.Map = string.Join(" ", f, 4, f.Length - 4);
							break;
						case "Player":
							players.Add(new Player { Team = int.Parse(f[1]), IsWinner = bool.Parse(f[2]), Character = string.Join(" ", f, 3, f.Length - 3) });
							break;
						case "Unit":
							int player = int.Parse(f[3]);
							unit = new Unit { Group = (Unit.UnitGroup)Enum.Parse(typeof(Unit.UnitGroup), f[1]), Team = int.Parse(f[2]), PlayerControlledBy = player == -1 ? null : players[player], TimeSpanBorn = Seconds(f[4]), Name = string.Join(" ", f, 5, f.Length - 5) };
							replay.Units.Add(unit);
							break;
						case "Position":
							unit.Positions.Add(new Position { TimeSpan = Seconds(f[1]), Point = ToPoint(f[2], f[3]) });
							break;
						case "Died":
							unit.TimeSpanDied = Seconds(f[1]);
							unit.PointDied = ToPoint(f[2], f[3]);
							break;
						case "Level":
							replay.TeamLevels[int.Parse(f[1])].Add(int.Parse(f[2]), Seconds(f[3]));
							break;
						case "Objective":
							replay.TeamObjectives[int.Parse(f[1])].Add(new TeamObjective { TimeSpan = Seconds(f[2]), TeamObjectiveType = (TeamObjectiveType)Enum.Parse(typeof(TeamObjectiveType), f[3]) });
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
