namespace MatchParserApplication
{
	partial class Form1
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
			this.label1 = new System.Windows.Forms.Label();
			this.replayFiles = new System.Windows.Forms.ListBox();
			this.label2 = new System.Windows.Forms.Label();
			this.selectedReplayFile = new System.Windows.Forms.TextBox();
			this.browse = new System.Windows.Forms.Button();
			this.export = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(328, 30);
			this.label1.TabIndex = 0;
			this.label1.Text = "Local Heroes of the Storm Matches:\r\n(This PC -> Documents -> Heroes of the Storm " +
    "-> Accounts)\r\n";
			// 
			// replayFiles
			// 
			this.replayFiles.FormattingEnabled = true;
			this.replayFiles.ItemHeight = 15;
			this.replayFiles.Location = new System.Drawing.Point(12, 42);
			this.replayFiles.Name = "replayFiles";
			this.replayFiles.Size = new System.Drawing.Size(776, 334);
			this.replayFiles.TabIndex = 1;
			this.replayFiles.SelectedIndexChanged += new System.EventHandler(this.replayFiles_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 390);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(66, 15);
			this.label2.TabIndex = 2;
			this.label2.Text = "Replay File:";
			// 
			// selectedReplayFile
			// 
			this.selectedReplayFile.Location = new System.Drawing.Point(84, 386);
			this.selectedReplayFile.Name = "selectedReplayFile";
			this.selectedReplayFile.Size = new System.Drawing.Size(600, 23);
			this.selectedReplayFile.TabIndex = 3;
			// 
			// browse
			// 
			this.browse.Location = new System.Drawing.Point(690, 386);
			this.browse.Name = "browse";
			this.browse.Size = new System.Drawing.Size(98, 23);
			this.browse.TabIndex = 4;
			this.browse.Text = "Browse";
			this.browse.UseVisualStyleBackColor = true;
			this.browse.Click += new System.EventHandler(this.browse_Click);
			// 
			// export
			// 
			this.export.Location = new System.Drawing.Point(603, 415);
			this.export.Name = "export";
			this.export.Size = new System.Drawing.Size(185, 23);
			this.export.TabIndex = 5;
			this.export.Text = "Export to .json";
			this.export.UseVisualStyleBackColor = true;
			this.export.Click += new System.EventHandler(this.export_Click);
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(800, 450);
			this.Controls.Add(this.export);
			this.Controls.Add(this.browse);
			this.Controls.Add(this.selectedReplayFile);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.replayFiles);
			this.Controls.Add(this.label1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "Form1";
			this.Text = "Heroes of the Storm Match Parser";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ListBox replayFiles;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox selectedReplayFile;
		private System.Windows.Forms.Button browse;
		private System.Windows.Forms.Button export;
	}
}
