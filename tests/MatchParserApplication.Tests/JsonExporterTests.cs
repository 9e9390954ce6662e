/*
 * Runs JsonExporter.Export end to end. On Sample.StormReplay from the test's base directory, it
 * parses the JSON written to a MemoryStream and compares each section as one joined or compact
 * string. On a temporary file of text that is no match record, it expects false and an empty
 * stream.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace MatchParserApplication.Tests
{
	public class JsonExporterTests
	{
		[Fact]
		public void ExportsSampleMatch()
		{
			MemoryStream stream = new MemoryStream();

			Assert.True(JsonExporter.Export(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Sample.StormReplay"), stream));

			// Decoding as UTF-8 matches the encoding StreamWriter uses by default.
			JObject json = JObject.Parse(Encoding.UTF8.GetString(stream.ToArray()));
			Assert.Equal("Cursed Hollow 248x216 00:10:00 600", string.Format("{0} {1}x{2} {3} {4}", json["Map"], json["MapSize"]["X"], json["MapSize"]["Y"], json["GameLength"], json["GameLengthSeconds"]));
			Assert.Equal("Valla 0 True, Muradin 0 True, Jaina 1 False, Zeratul 1 False", string.Join(", ", json["Players"].Select(p => string.Format("{0} {1} {2}", p["Character"], p["Team"], p["IsWinner"]))));

			// Each second's heroes as Character X,Y; "dead" once Jaina dies at 70 until she is back at 95, her last position carried forward.
			Assert.Equal("30: Valla 40,50 Muradin 42,52 Jaina 200,160 Zeratul 202,162 | 60: Valla 60,70 Muradin 62,72 Jaina 180,150 Zeratul 182,152 | "
				+ "90: Valla 80,90 Muradin 82,92 Jaina dead 180,150 Zeratul 160,140 | 120: Valla 80,90 Muradin 100,100 Jaina 200,160 Zeratul 150,130",
				string.Join(" | ", ((JObject)json["TimestepPlayerPositions"]).Properties().Select(s => s.Name + ": " + string.Join(" ", s.Value.Select(p =>
					string.Format("{0}{1} {2},{3}", p["PlayerData"]["Character"], (bool)p["IsDead"] ? " dead" : "", p["Position"]["X"], p["Position"]["Y"]))))));

			// Compact renders without indentation, so a whole section compares as one string;
			// TeamLevels lists the second each level was reached, in level order.
			Assert.Equal("{\"Team 0\":[0,40,80],\"Team 1\":[0,50]}", Compact(json["TeamLevels"]));
			Assert.Equal("{\"Team 0\":[{\"StructureType\":\"Town Cannon Tower\",\"TimestepPosition\":{\"TimeStepSeconds\":110,\"Position\":{\"X\":80,\"Y\":90}}}],"
				+ "\"Team 1\":[{\"StructureType\":\"Town Cannon Tower\",\"TimestepPosition\":{\"TimeStepSeconds\":100,\"Position\":{\"X\":160,\"Y\":130}}}]}", Compact(json["TeamStructureDestruction"]));
			// Every player appears under their team even with no deaths, as an empty list.
			Assert.Equal("{\"Team 0\":{\"Valla\":[],\"Muradin\":[]},\"Team 1\":{\"Jaina\":[{\"TimeStepSeconds\":70,\"Position\":{\"X\":170,\"Y\":140}}],\"Zeratul\":[]}}", Compact(json["TeamPlayerDeaths"]));
			Assert.Equal("{\"Team 0\":[{\"ObjectiveType\":\"TributeCollected\",\"TimeStepSeconds\":85}],\"Team 1\":[]}", Compact(json["TeamObjectives"]));
		}

		[Fact]
		public void FileThatIsNotAMatchExportsNothing()
		{
			string file = Path.GetTempFileName();
			// The first word is not a known record kind, so ParseReplay returns Exception.
			File.WriteAllText(file, "not a match");
			MemoryStream stream = new MemoryStream();

			Assert.False(JsonExporter.Export(file, stream));
			// Length 0 shows Export wrote nothing, not even an empty JSON document.
			Assert.Equal(0, stream.Length);
		}

		private static string Compact(JToken token)
		{
			return token.ToString(Formatting.None);
		}
	}
}
