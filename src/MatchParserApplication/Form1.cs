/*
 * Lets the user pick a replay file, either from a list of replays found under the game's Accounts
 * folder in Documents or through a file dialog, and then export it to a chosen .json file. The
 * constructor fills replayFilesList and the list box in the same order, so a list index maps
 * straight to a full path. Both the list handler and the Browse handler store the choice in
 * filePath. export_Click checks filePath, then passes it to JsonExporter.Export together with the
 * stream from the save dialog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using System.IO;

namespace MatchParserApplication
{
	public partial class Form1 : Form
	{
		/// <summary>
		/// Stays empty until a file is chosen; export_Click treats a length of zero as nothing
		/// selected.
		/// </summary>
		private string filePath = String.Empty;
		private string heroesAccountsFolder = String.Empty;
		private List<String> replayFilesList = new List<string>();

		public Form1()
		{
			InitializeComponent();

			try
			{
				heroesAccountsFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "Heroes of the Storm\\Accounts");                
				// Searches every subfolder and sorts newest first by last write time; the list box
				// shows only the file names in this same order, so index i in both refers to the
				// same file.
				replayFilesList = Directory.GetFiles(heroesAccountsFolder, "*.StormReplay", SearchOption.AllDirectories).OrderByDescending(r => File.GetLastWriteTime(r)).ToList();

				foreach (string file in replayFilesList)
				{
					replayFiles.Items.Add(Path.GetFileName(file));
				}
			}
			catch (DirectoryNotFoundException)
			{
				MessageBox.Show("No matches found at default location!\n" +
					"(This PC -> Documents -> Heroes of the Storm -> Accounts)\n" +
					"Please use the Browse button to select .StormReplay file.",
					"No matches detected!", MessageBoxButtons.OK);

				// On any load failure a placeholder item is shown and selection is switched off,
				// so the selection handler never indexes into an empty replayFilesList.
				replayFiles.Items.Add("<no data>");
				replayFiles.SelectionMode = SelectionMode.None;
			}
			catch (Exception)
			{
				MessageBox.Show("An error occured trying to load replay files, don't worry, you can still use Browse button! :)",
					"ERROR!", MessageBoxButtons.OK);

				replayFiles.Items.Add("<no data>");
				replayFiles.SelectionMode = SelectionMode.None;
			}
		}

		private void replayFiles_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The index is -1 when the selection is cleared, for example by ClearSelected in
			// browse_Click, which raises this event too.
			if (replayFiles.SelectedIndex == -1)
			{
				return;
			}

			filePath = replayFilesList[replayFiles.SelectedIndex];
			selectedReplayFile.Text = filePath;
			// Puts the caret at the end of the text with nothing selected.
			selectedReplayFile.Select(selectedReplayFile.Text.Length, 0);
		}

		private void browse_Click(object sender, EventArgs e)
		{
			// Drops the list selection so the list no longer marks a file other than the browsed
			// one; the handler returns early on -1, so filePath is left unchanged.
			replayFiles.ClearSelected();

			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.InitialDirectory = "c:\\";
				dialog.Filter = "Heroes of the Storm replay files (*.StormReplay)|*.StormReplay";
				dialog.FilterIndex = 1;
				dialog.RestoreDirectory = true;

				if (dialog.ShowDialog() == DialogResult.OK)
				{
					filePath = dialog.FileName;
					selectedReplayFile.Text = filePath;
					selectedReplayFile.Select(selectedReplayFile.Text.Length, 0);
				}
			}
		}

		private void export_Click(object sender, EventArgs e)
		{
			if (filePath.Length == 0)
			{
				MessageBox.Show("Select replay file first!", "Error!", MessageBoxButtons.OK);

				return;
			}

			SaveFileDialog dialog = new SaveFileDialog();
			dialog.Filter = "json file (*.json)|*.json";
			dialog.FilterIndex = 1;
			dialog.Title = "Save Parsed Match";
			dialog.RestoreDirectory = true;

			if (dialog.ShowDialog() == DialogResult.OK)
			{
				Stream stream;
				
				// The stream opened by the dialog is handed to the exporter and closed here
				// afterwards.
				if ((stream = dialog.OpenFile()) != null)
				{
					// A false result means the match could not be parsed, and the message warns
					// that the written file will be empty.
					bool isSuccess = JsonExporter.Export(filePath, stream);

					if (isSuccess)
					{
						MessageBox.Show("File expored, check your selected folder!", "Success!", MessageBoxButtons.OK);
					}
					else
					{
						MessageBox.Show("Attept to parse unsupported match, exported file will be empty!", "Abort!", MessageBoxButtons.OK);
					}

					stream.Close();
				}
			}
		}
	}
}
