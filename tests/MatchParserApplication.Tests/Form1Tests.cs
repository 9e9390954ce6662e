/*
 * Checks Form1's replay list against real files. The test creates two empty .StormReplay files in
 * the Documents replay folder of account "1234" and backdates one of them. It then reads the
 * form's private controls by reflection through Control.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace MatchParserApplication.Tests
{
	public class Form1Tests
	{
		private static T Control<T>(Form1 form, string name)
		{
			// Reads a private instance field by name; a wrong name makes GetField return null and
			// the call throw.
			return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		[Fact]
		public void ListsLocalMatchesNewestFirstAndSelectsOne()
		{
			string home = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
			string replays = Path.Combine(home, "Heroes of the Storm\\Accounts", "1234", "Replays", "Multiplayer");
			Directory.CreateDirectory(replays);
			string older = Path.Combine(replays, "older.StormReplay");
			string newer = Path.Combine(replays, "newer.StormReplay");
			File.WriteAllText(older, "");
			File.WriteAllText(newer, "");
			// older gets a write time one day back, so newer is the more recent of the two.
			File.SetLastWriteTime(older, DateTime.Now.AddDays(-1));

			using (Form1 form = new Form1())
			{
				ListBox replayFiles = Control<ListBox>(form, "replayFiles");
				Assert.Equal(new[] { "newer.StormReplay", "older.StormReplay" }, replayFiles.Items.Cast<string>());

				replayFiles.SelectedIndex = 1;
				Assert.Equal(older, Control<TextBox>(form, "selectedReplayFile").Text);
			}
		}
	}
}
