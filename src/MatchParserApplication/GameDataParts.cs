/*
 * Small value types that make up the entries of GameData: a player's character, team and result; a
 * player's state at one timestep; a timestep in seconds paired with a position; a destroyed
 * structure; and an objective with its time. Each type overrides ToString to print its fields on
 * one line.
 */
using System;
using Heroes.ReplayParser;

namespace MatchParserApplication
{
	/// <summary>
	/// Pairs a time kept as text with a map point.
	/// </summary>
	struct JSONPosition
	{
		public JSONPosition(string time, Point point)
		{
			Time = time;
			Point = point;
		}

		public string Time { get; set; }
		public Point Point { get; set; }

		public override string ToString()
		{
			return string.Format("{0}, {1}", Time, Point);
		}
	}

	struct PlayerData
	{
		public string Character { get; set; }
		public int Team { get; set; }
		public bool IsWinner { get; set; }

		public PlayerData(string character, int team, bool isWinner)
		{
			Character = character;
			Team = team;
			IsWinner = isWinner;
		}

		public override string ToString()
		{
			return string.Format("{0}, Team: {1}, IsWinner: {2}", Character, Team, IsWinner);
		}
	}

	/// <summary>
	/// Holds its own copy of the PlayerData value, since both are structs, so each timestep entry
	/// repeats the player's character, team and result.
	/// </summary>
	struct TimestepPlayerData
	{
		public PlayerData PlayerData { get; set; }
		public bool IsDead { get; set; }
		public Point Position { get; set; }

		public TimestepPlayerData(PlayerData playerData, bool isDead, Point position)
		{
			PlayerData = playerData;
			IsDead = isDead;
			Position = position;
		}

		public override string ToString()
		{
			// Nests PlayerData's text; for character "A", team 0, not a winner and alive, this
			// gives "A, Team: 0, IsWinner: False, Position: <point>, Dead: False".
			return string.Format("{0}, Position: {1}, Dead: {2}", PlayerData, Position, IsDead);
		}
	}

	/// <summary>
	/// A time in whole seconds together with a position, used by StructureDestructionData and the
	/// per-player death lists.
	/// </summary>
	struct TimestepPositionTouple
	{
		public int TimeStepSeconds { get; set; }
		public Point Position { get; set; }

		public TimestepPositionTouple(int timeStep, Point position)
		{
			TimeStepSeconds = timeStep;
			Position = position;
		}

		public override string ToString()
		{
			return string.Format("TimeStep: {0}, Position: {1}", TimeStepSeconds, Position);
		}
	}

	struct StructureDestructionData
	{
		public string StructureType { get; set; }
		public TimestepPositionTouple TimestepPosition { get; set; }

		/// <summary>
		/// Builds the nested time-and-position pair from plain values, so callers never construct
		/// TimestepPositionTouple themselves.
		/// </summary>
		public StructureDestructionData(string type, int timeStep, Point position)
		{
			StructureType = type;
			TimestepPosition = new TimestepPositionTouple(timeStep, position);
		}

		public override string ToString()
		{
			return string.Format("Structure Type: {0}, {1}", StructureType, TimestepPosition);
		}
	}

	/// <summary>
	/// Records only the type and time in seconds of an objective, with no position.
	/// </summary>
	struct ObjectiveData
	{
		public string ObjectiveType { get; set; }
		public int TimeStepSeconds { get; set; }
		public ObjectiveData(string type, int timeStep)
		{
			ObjectiveType = type;
			TimeStepSeconds = timeStep;		
		}

		public override string ToString()
		{
			return string.Format("Objective Type: {0}, TimeStep: {1}", ObjectiveType, TimeStepSeconds);
		}
	}
}
