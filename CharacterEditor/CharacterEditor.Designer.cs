namespace CharacterEditorNS
{
	partial class CharacterEditor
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
			if (disposing && Created && !DesignMode)	// Created: the editor has loaded and listens to the clipboard
			{
				ClipboardNotification.ClipboardUpdate -= ClipboardUpdate;	// Else the static event holds the editor for good
				ClipboardNotification.Stop();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.btnInvert = new System.Windows.Forms.Button();
            this.btnScrollLeft = new System.Windows.Forms.Button();
            this.btnScrollUp = new System.Windows.Forms.Button();
            this.btnScrollRight = new System.Windows.Forms.Button();
            this.btnScrollDown = new System.Windows.Forms.Button();
            this.btnUpLeft = new System.Windows.Forms.Button();
            this.btnUpRight = new System.Windows.Forms.Button();
            this.btnDownRight = new System.Windows.Forms.Button();
            this.btnDownLeft = new System.Windows.Forms.Button();
            this.btnFlip = new System.Windows.Forms.Button();
            this.btnRemovePixels = new System.Windows.Forms.Button();
            this.btnMirror = new System.Windows.Forms.Button();
            this.btnRotateRight = new System.Windows.Forms.Button();
            this.btnRotateLeft = new System.Windows.Forms.Button();
            this.btnCopy = new System.Windows.Forms.Button();
            this.btnPaste = new System.Windows.Forms.Button();
            this.Line0Ink = new System.Windows.Forms.ComboBox();
            this.Line1Ink = new System.Windows.Forms.ComboBox();
            this.Line3Ink = new System.Windows.Forms.ComboBox();
            this.Line2Ink = new System.Windows.Forms.ComboBox();
            this.Line5Ink = new System.Windows.Forms.ComboBox();
            this.Line4Ink = new System.Windows.Forms.ComboBox();
            this.Line7Ink = new System.Windows.Forms.ComboBox();
            this.Line6Ink = new System.Windows.Forms.ComboBox();
            this.Line7Paper = new System.Windows.Forms.ComboBox();
            this.Line6Paper = new System.Windows.Forms.ComboBox();
            this.Line5Paper = new System.Windows.Forms.ComboBox();
            this.Line4Paper = new System.Windows.Forms.ComboBox();
            this.Line3Paper = new System.Windows.Forms.ComboBox();
            this.Line2Paper = new System.Windows.Forms.ComboBox();
            this.Line1Paper = new System.Windows.Forms.ComboBox();
            this.Line0Paper = new System.Windows.Forms.ComboBox();
            this.lblInk = new System.Windows.Forms.Label();
            this.lblPaper = new System.Windows.Forms.Label();
            this.lblCharacterCode = new System.Windows.Forms.Label();
            this.btnRemoveColour = new System.Windows.Forms.Button();
            this.cbxCellColours = new System.Windows.Forms.CheckBox();
            this.btnSwapColours = new System.Windows.Forms.Button();
            this.lblToolTip = new System.Windows.Forms.Label();
            this.btnCommitChanges = new System.Windows.Forms.Button();
            this.btnSetBorderLeft = new System.Windows.Forms.Button();
            this.btnSetBorderBottom = new System.Windows.Forms.Button();
            this.btnSetBorderTop = new System.Windows.Forms.Button();
            this.btnSetBorderRight = new System.Windows.Forms.Button();
            this.btnReload = new System.Windows.Forms.Button();
            this.btnResetBorderRight = new System.Windows.Forms.Button();
            this.btnResetBorderTop = new System.Windows.Forms.Button();
            this.btnResetBorderBottom = new System.Windows.Forms.Button();
            this.btnResetBorderLeft = new System.Windows.Forms.Button();
            this.lblUncommittedChanges = new System.Windows.Forms.Label();
            this.cbxAutoCommit = new System.Windows.Forms.CheckBox();
            this.btnUndo = new System.Windows.Forms.Button();
            this.btnRedo = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // Line0Ink
            // 
            this.Line0Ink.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.Line0Ink.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Line0Ink.FormattingEnabled = true;
            this.Line0Ink.ItemHeight = 10;
            this.Line0Ink.Items.AddRange(new object[] {
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            ""});
            this.Line0Ink.Location = new System.Drawing.Point(141, 21);
            this.Line0Ink.MaxDropDownItems = 16;
            this.Line0Ink.Name = "Line0Ink";
            this.Line0Ink.Size = new System.Drawing.Size(36, 16);
            this.Line0Ink.TabIndex = 0;
            this.Line0Ink.TabStop = false;
            this.Line0Ink.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.ColourSelector_DrawItem);
            this.Line0Ink.SelectedIndexChanged += new System.EventHandler(this.Line0Ink_SelectedIndexChanged);
            // 
            // Line1Ink
            // 
            this.Line1Ink.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.Line1Ink.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Line1Ink.FormattingEnabled = true;
            this.Line1Ink.ItemHeight = 10;
            this.Line1Ink.Items.AddRange(new object[] {
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            ""});
            this.Line1Ink.Location = new System.Drawing.Point(141, 37);
            this.Line1Ink.MaxDropDownItems = 16;
            this.Line1Ink.Name = "Line1Ink";
            this.Line1Ink.Size = new System.Drawing.Size(36, 16);
            this.Line1Ink.TabIndex = 1;
            this.Line1Ink.TabStop = false;
            this.Line1Ink.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.ColourSelector_DrawItem);
            this.Line1Ink.SelectedIndexChanged += new System.EventHandler(this.Line1Ink_SelectedIndexChanged);
            // 
            // Line3Ink
            // 
            this.Line3Ink.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.Line3Ink.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Line3Ink.FormattingEnabled = true;
            this.Line3Ink.ItemHeight = 10;
            this.Line3Ink.Items.AddRange(new object[] {
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            ""});
            this.Line3Ink.Location = new System.Drawing.Point(141, 69);
            this.Line3Ink.MaxDropDownItems = 16;
            this.Line3Ink.Name = "Line3Ink";
            this.Line3Ink.Size = new System.Drawing.Size(36, 16);
            this.Line3Ink.TabIndex = 3;
            this.Line3Ink.TabStop = false;
            this.Line3Ink.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.ColourSelector_DrawItem);
            this.Line3Ink.SelectedIndexChanged += new System.EventHandler(this.Line3Ink_SelectedIndexChanged);
            // 
            // Line2Ink
            // 
            this.Line2Ink.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.Line2Ink.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Line2Ink.FormattingEnabled = true;
            this.Line2Ink.ItemHeight = 10;
            this.Line2Ink.Items.AddRange(new object[] {
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            ""});
            this.Line2Ink.Location = new System.Drawing.Point(141, 53);
            this.Line2Ink.MaxDropDownItems = 16;
            this.Line2Ink.Name = "Line2Ink";
            this.Line2Ink.Size = new System.Drawing.Size(36, 16);
            this.Line2Ink.TabIndex = 2;
            this.Line2Ink.TabStop = false;
            this.Line2Ink.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.ColourSelector_DrawItem);
            this.Line2Ink.SelectedIndexChanged += new System.EventHandler(this.Line2Ink_SelectedIndexChanged);
            // 
            // Line5Ink
            // 
            this.Line5Ink.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.Line5Ink.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Line5Ink.FormattingEnabled = true;
            this.Line5Ink.ItemHeight = 10;
            this.Line5Ink.Items.AddRange(new object[] {
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            ""});
            this.Line5Ink.Location = new System.Drawing.Point(141, 101);
            this.Line5Ink.MaxDropDownItems = 16;
            this.Line5Ink.Name = "Line5Ink";
            this.Line5Ink.Size = new System.Drawing.Size(36, 16);
            this.Line5Ink.TabIndex = 5;
            this.Line5Ink.TabStop = false;
            this.Line5Ink.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.ColourSelector_DrawItem);
            this.Line5Ink.SelectedIndexChanged += new System.EventHandler(this.Line5Ink_SelectedIndexChanged);
            // 
            // Line4Ink
            // 
            this.Line4Ink.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.Line4Ink.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Line4Ink.FormattingEnabled = true;
            this.Line4Ink.ItemHeight = 10;
            this.Line4Ink.Items.AddRange(new object[] {
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            ""});
            this.Line4Ink.Location = new System.Drawing.Point(141, 85);
            this.Line4Ink.MaxDropDownItems = 16;
            this.Line4Ink.Name = "Line4Ink";
            this.Line4Ink.Size = new System.Drawing.Size(36, 16);
            this.Line4Ink.TabIndex = 4;
            this.Line4Ink.TabStop = false;
            this.Line4Ink.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.ColourSelector_DrawItem);
            this.Line4Ink.SelectedIndexChanged += new System.EventHandler(this.Line4Ink_SelectedIndexChanged);
            // 
            // Line7Ink
            // 
            this.Line7Ink.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.Line7Ink.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Line7Ink.FormattingEnabled = true;
            this.Line7Ink.ItemHeight = 10;
            this.Line7Ink.Items.AddRange(new object[] {
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            ""});
            this.Line7Ink.Location = new System.Drawing.Point(141, 133);
            this.Line7Ink.MaxDropDownItems = 16;
            this.Line7Ink.Name = "Line7Ink";
            this.Line7Ink.Size = new System.Drawing.Size(36, 16);
            this.Line7Ink.TabIndex = 7;
            this.Line7Ink.TabStop = false;
            this.Line7Ink.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.ColourSelector_DrawItem);
            this.Line7Ink.SelectedIndexChanged += new System.EventHandler(this.Line7Ink_SelectedIndexChanged);
            // 
            // Line6Ink
            // 
            this.Line6Ink.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.Line6Ink.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Line6Ink.FormattingEnabled = true;
            this.Line6Ink.ItemHeight = 10;
            this.Line6Ink.Items.AddRange(new object[] {
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            ""});
            this.Line6Ink.Location = new System.Drawing.Point(141, 117);
            this.Line6Ink.MaxDropDownItems = 16;
            this.Line6Ink.Name = "Line6Ink";
            this.Line6Ink.Size = new System.Drawing.Size(36, 16);
            this.Line6Ink.TabIndex = 6;
            this.Line6Ink.TabStop = false;
            this.Line6Ink.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.ColourSelector_DrawItem);
            this.Line6Ink.SelectedIndexChanged += new System.EventHandler(this.Line6Ink_SelectedIndexChanged);
            // 
            // Line7Paper
            // 
            this.Line7Paper.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.Line7Paper.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Line7Paper.FormattingEnabled = true;
            this.Line7Paper.ItemHeight = 10;
            this.Line7Paper.Items.AddRange(new object[] {
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            ""});
            this.Line7Paper.Location = new System.Drawing.Point(183, 133);
            this.Line7Paper.MaxDropDownItems = 16;
            this.Line7Paper.Name = "Line7Paper";
            this.Line7Paper.Size = new System.Drawing.Size(36, 16);
            this.Line7Paper.TabIndex = 15;
            this.Line7Paper.TabStop = false;
            this.Line7Paper.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.ColourSelector_DrawItem);
            this.Line7Paper.SelectedIndexChanged += new System.EventHandler(this.Line7Paper_SelectedIndexChanged);
            // 
            // Line6Paper
            // 
            this.Line6Paper.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.Line6Paper.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Line6Paper.FormattingEnabled = true;
            this.Line6Paper.ItemHeight = 10;
            this.Line6Paper.Items.AddRange(new object[] {
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            ""});
            this.Line6Paper.Location = new System.Drawing.Point(183, 117);
            this.Line6Paper.MaxDropDownItems = 16;
            this.Line6Paper.Name = "Line6Paper";
            this.Line6Paper.Size = new System.Drawing.Size(36, 16);
            this.Line6Paper.TabIndex = 14;
            this.Line6Paper.TabStop = false;
            this.Line6Paper.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.ColourSelector_DrawItem);
            this.Line6Paper.SelectedIndexChanged += new System.EventHandler(this.Line6Paper_SelectedIndexChanged);
            // 
            // Line5Paper
            // 
            this.Line5Paper.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.Line5Paper.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Line5Paper.FormattingEnabled = true;
            this.Line5Paper.ItemHeight = 10;
            this.Line5Paper.Items.AddRange(new object[] {
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            ""});
            this.Line5Paper.Location = new System.Drawing.Point(183, 101);
            this.Line5Paper.MaxDropDownItems = 16;
            this.Line5Paper.Name = "Line5Paper";
            this.Line5Paper.Size = new System.Drawing.Size(36, 16);
            this.Line5Paper.TabIndex = 13;
            this.Line5Paper.TabStop = false;
            this.Line5Paper.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.ColourSelector_DrawItem);
            this.Line5Paper.SelectedIndexChanged += new System.EventHandler(this.Line5Paper_SelectedIndexChanged);
            // 
            // Line4Paper
            // 
            this.Line4Paper.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.Line4Paper.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Line4Paper.FormattingEnabled = true;
            this.Line4Paper.ItemHeight = 10;
            this.Line4Paper.Items.AddRange(new object[] {
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            ""});
            this.Line4Paper.Location = new System.Drawing.Point(183, 85);
            this.Line4Paper.MaxDropDownItems = 16;
            this.Line4Paper.Name = "Line4Paper";
            this.Line4Paper.Size = new System.Drawing.Size(36, 16);
            this.Line4Paper.TabIndex = 12;
            this.Line4Paper.TabStop = false;
            this.Line4Paper.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.ColourSelector_DrawItem);
            this.Line4Paper.SelectedIndexChanged += new System.EventHandler(this.Line4Paper_SelectedIndexChanged);
            // 
            // Line3Paper
            // 
            this.Line3Paper.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.Line3Paper.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Line3Paper.FormattingEnabled = true;
            this.Line3Paper.ItemHeight = 10;
            this.Line3Paper.Items.AddRange(new object[] {
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            ""});
            this.Line3Paper.Location = new System.Drawing.Point(183, 69);
            this.Line3Paper.MaxDropDownItems = 16;
            this.Line3Paper.Name = "Line3Paper";
            this.Line3Paper.Size = new System.Drawing.Size(36, 16);
            this.Line3Paper.TabIndex = 11;
            this.Line3Paper.TabStop = false;
            this.Line3Paper.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.ColourSelector_DrawItem);
            this.Line3Paper.SelectedIndexChanged += new System.EventHandler(this.Line3Paper_SelectedIndexChanged);
            // 
            // Line2Paper
            // 
            this.Line2Paper.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.Line2Paper.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Line2Paper.FormattingEnabled = true;
            this.Line2Paper.ItemHeight = 10;
            this.Line2Paper.Items.AddRange(new object[] {
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            ""});
            this.Line2Paper.Location = new System.Drawing.Point(183, 53);
            this.Line2Paper.MaxDropDownItems = 16;
            this.Line2Paper.Name = "Line2Paper";
            this.Line2Paper.Size = new System.Drawing.Size(36, 16);
            this.Line2Paper.TabIndex = 10;
            this.Line2Paper.TabStop = false;
            this.Line2Paper.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.ColourSelector_DrawItem);
            this.Line2Paper.SelectedIndexChanged += new System.EventHandler(this.Line2Paper_SelectedIndexChanged);
            // 
            // Line1Paper
            // 
            this.Line1Paper.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.Line1Paper.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Line1Paper.FormattingEnabled = true;
            this.Line1Paper.ItemHeight = 10;
            this.Line1Paper.Items.AddRange(new object[] {
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            ""});
            this.Line1Paper.Location = new System.Drawing.Point(183, 37);
            this.Line1Paper.MaxDropDownItems = 16;
            this.Line1Paper.Name = "Line1Paper";
            this.Line1Paper.Size = new System.Drawing.Size(36, 16);
            this.Line1Paper.TabIndex = 9;
            this.Line1Paper.TabStop = false;
            this.Line1Paper.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.ColourSelector_DrawItem);
            this.Line1Paper.SelectedIndexChanged += new System.EventHandler(this.Line1Paper_SelectedIndexChanged);
            // 
            // Line0Paper
            // 
            this.Line0Paper.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.Line0Paper.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Line0Paper.FormattingEnabled = true;
            this.Line0Paper.ItemHeight = 10;
            this.Line0Paper.Items.AddRange(new object[] {
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            ""});
            this.Line0Paper.Location = new System.Drawing.Point(183, 21);
            this.Line0Paper.MaxDropDownItems = 16;
            this.Line0Paper.Name = "Line0Paper";
            this.Line0Paper.Size = new System.Drawing.Size(36, 16);
            this.Line0Paper.TabIndex = 8;
            this.Line0Paper.TabStop = false;
            this.Line0Paper.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.ColourSelector_DrawItem);
            this.Line0Paper.SelectedIndexChanged += new System.EventHandler(this.Line0Paper_SelectedIndexChanged);
            // 
            // lblInk
            // 
            this.lblInk.Location = new System.Drawing.Point(143, 2);
            this.lblInk.Name = "lblInk";
            this.lblInk.Size = new System.Drawing.Size(24, 17);
            this.lblInk.TabIndex = 223;
            this.lblInk.Text = "Ink";
            this.lblInk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblPaper
            // 
            this.lblPaper.Location = new System.Drawing.Point(181, 2);
            this.lblPaper.Name = "lblPaper";
            this.lblPaper.Size = new System.Drawing.Size(36, 17);
            this.lblPaper.TabIndex = 224;
            this.lblPaper.Text = "Paper";
            this.lblPaper.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCharacterCode
            // 
            this.lblCharacterCode.Location = new System.Drawing.Point(3, 2);
            this.lblCharacterCode.Name = "lblCharacterCode";
            this.lblCharacterCode.Size = new System.Drawing.Size(131, 16);
            this.lblCharacterCode.TabIndex = 225;
            this.lblCharacterCode.Text = "Title";
            this.lblCharacterCode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cbxCellColours
            // 
            this.cbxCellColours.Location = new System.Drawing.Point(141, 154);
            this.cbxCellColours.Name = "cbxCellColours";
            this.cbxCellColours.Size = new System.Drawing.Size(82, 20);
            this.cbxCellColours.TabIndex = 46;
            this.cbxCellColours.TabStop = false;
            this.cbxCellColours.Text = "Cell Colours";
            this.cbxCellColours.UseVisualStyleBackColor = true;
            this.cbxCellColours.CheckedChanged += new System.EventHandler(this.cbxCellColours_CheckedChanged);
            // 
            // lblToolTip
            // 
            this.lblToolTip.BackColor = System.Drawing.SystemColors.Control;
            this.lblToolTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblToolTip.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.lblToolTip.Location = new System.Drawing.Point(141, 220);
            this.lblToolTip.Name = "lblToolTip";
            this.lblToolTip.Size = new System.Drawing.Size(78, 41);
            this.lblToolTip.TabIndex = 229;
            this.lblToolTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblUncommittedChanges
            // 
            this.lblUncommittedChanges.BackColor = System.Drawing.SystemColors.Control;
            this.lblUncommittedChanges.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblUncommittedChanges.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lblUncommittedChanges.Location = new System.Drawing.Point(141, 198);
            this.lblUncommittedChanges.Name = "lblUncommittedChanges";
            this.lblUncommittedChanges.Size = new System.Drawing.Size(78, 19);
            this.lblUncommittedChanges.TabIndex = 242;
            this.lblUncommittedChanges.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cbxAutoCommit
            // 
            this.cbxAutoCommit.Location = new System.Drawing.Point(141, 175);
            this.cbxAutoCommit.Name = "cbxAutoCommit";
            this.cbxAutoCommit.Size = new System.Drawing.Size(90, 20);
            this.cbxAutoCommit.TabIndex = 47;
            this.cbxAutoCommit.TabStop = false;
            this.cbxAutoCommit.Text = "Auto Commit";
            this.cbxAutoCommit.UseVisualStyleBackColor = true;
            this.cbxAutoCommit.CheckedChanged += new System.EventHandler(this.cbxAutoCommit_CheckedChanged);
            // 
            // btnUndo
            // 
            this.btnUndo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnUndo.BackgroundImage = global::CharacterEditorNS.Icons.UndoDisabled;
            this.btnUndo.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlText;
            this.btnUndo.FlatAppearance.BorderSize = 0;
            this.btnUndo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUndo.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnUndo.Location = new System.Drawing.Point(5, 198);
            this.btnUndo.Margin = new System.Windows.Forms.Padding(0);
            this.btnUndo.Name = "btnUndo";
            this.btnUndo.Size = new System.Drawing.Size(19, 19);
            this.btnUndo.TabIndex = 243;
            this.btnUndo.TabStop = false;
            this.btnUndo.UseVisualStyleBackColor = true;
            this.btnUndo.Click += new System.EventHandler(this.btnUndo_Click);
            this.btnUndo.MouseEnter += new System.EventHandler(this.btnUndo_MouseEnter);
            this.btnUndo.MouseLeave += new System.EventHandler(this.btnUndo_MouseLeave);
            // 
            // btnRedo
            // 
            this.btnRedo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnRedo.BackgroundImage = global::CharacterEditorNS.Icons.RedoDisabled;
            this.btnRedo.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlText;
            this.btnRedo.FlatAppearance.BorderSize = 0;
            this.btnRedo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRedo.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnRedo.Location = new System.Drawing.Point(27, 198);
            this.btnRedo.Margin = new System.Windows.Forms.Padding(0);
            this.btnRedo.Name = "btnRedo";
            this.btnRedo.Size = new System.Drawing.Size(19, 19);
            this.btnRedo.TabIndex = 244;
            this.btnRedo.TabStop = false;
            this.btnRedo.UseVisualStyleBackColor = true;
            this.btnRedo.Click += new System.EventHandler(this.btnRedo_Click);
            this.btnRedo.MouseEnter += new System.EventHandler(this.btnRedo_MouseEnter);
            this.btnRedo.MouseLeave += new System.EventHandler(this.btnRedo_MouseLeave);
            // 
            // btnResetBorderRight
            // 
            this.btnResetBorderRight.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnResetBorderRight.BackgroundImage = global::CharacterEditorNS.Icons.ResetBorderRight;
            this.btnResetBorderRight.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlText;
            this.btnResetBorderRight.FlatAppearance.BorderSize = 0;
            this.btnResetBorderRight.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnResetBorderRight.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnResetBorderRight.Location = new System.Drawing.Point(115, 242);
            this.btnResetBorderRight.Margin = new System.Windows.Forms.Padding(0);
            this.btnResetBorderRight.Name = "btnResetBorderRight";
            this.btnResetBorderRight.Size = new System.Drawing.Size(19, 19);
            this.btnResetBorderRight.TabIndex = 45;
            this.btnResetBorderRight.TabStop = false;
            this.btnResetBorderRight.UseVisualStyleBackColor = true;
            this.btnResetBorderRight.Click += new System.EventHandler(this.btnResetBorderRight_Click);
            this.btnResetBorderRight.Enter += new System.EventHandler(this.btnControl_Enter);
            this.btnResetBorderRight.MouseEnter += new System.EventHandler(this.btnResetBorderRight_MouseEnter);
            this.btnResetBorderRight.MouseLeave += new System.EventHandler(this.btnResetBorderRight_MouseLeave);
            // 
            // btnResetBorderTop
            // 
            this.btnResetBorderTop.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnResetBorderTop.BackgroundImage = global::CharacterEditorNS.Icons.ResetBorderTop;
            this.btnResetBorderTop.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlText;
            this.btnResetBorderTop.FlatAppearance.BorderSize = 0;
            this.btnResetBorderTop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnResetBorderTop.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnResetBorderTop.Location = new System.Drawing.Point(93, 242);
            this.btnResetBorderTop.Margin = new System.Windows.Forms.Padding(0);
            this.btnResetBorderTop.Name = "btnResetBorderTop";
            this.btnResetBorderTop.Size = new System.Drawing.Size(19, 19);
            this.btnResetBorderTop.TabIndex = 44;
            this.btnResetBorderTop.TabStop = false;
            this.btnResetBorderTop.UseVisualStyleBackColor = true;
            this.btnResetBorderTop.Click += new System.EventHandler(this.btnResetBorderTop_Click);
            this.btnResetBorderTop.Enter += new System.EventHandler(this.btnControl_Enter);
            this.btnResetBorderTop.MouseEnter += new System.EventHandler(this.btnResetBorderTop_MouseEnter);
            this.btnResetBorderTop.MouseLeave += new System.EventHandler(this.btnResetBorderTop_MouseLeave);
            // 
            // btnResetBorderBottom
            // 
            this.btnResetBorderBottom.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnResetBorderBottom.BackgroundImage = global::CharacterEditorNS.Icons.ResetBorderBottom;
            this.btnResetBorderBottom.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlText;
            this.btnResetBorderBottom.FlatAppearance.BorderSize = 0;
            this.btnResetBorderBottom.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnResetBorderBottom.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnResetBorderBottom.Location = new System.Drawing.Point(71, 242);
            this.btnResetBorderBottom.Margin = new System.Windows.Forms.Padding(0);
            this.btnResetBorderBottom.Name = "btnResetBorderBottom";
            this.btnResetBorderBottom.Size = new System.Drawing.Size(19, 19);
            this.btnResetBorderBottom.TabIndex = 43;
            this.btnResetBorderBottom.TabStop = false;
            this.btnResetBorderBottom.UseVisualStyleBackColor = true;
            this.btnResetBorderBottom.Click += new System.EventHandler(this.btnResetBorderBottom_Click);
            this.btnResetBorderBottom.Enter += new System.EventHandler(this.btnControl_Enter);
            this.btnResetBorderBottom.MouseEnter += new System.EventHandler(this.btnResetBorderBottom_MouseEnter);
            this.btnResetBorderBottom.MouseLeave += new System.EventHandler(this.btnResetBorderBottom_MouseLeave);
            // 
            // btnResetBorderLeft
            // 
            this.btnResetBorderLeft.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnResetBorderLeft.BackgroundImage = global::CharacterEditorNS.Icons.ResetBorderLeft;
            this.btnResetBorderLeft.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlText;
            this.btnResetBorderLeft.FlatAppearance.BorderSize = 0;
            this.btnResetBorderLeft.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnResetBorderLeft.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnResetBorderLeft.Location = new System.Drawing.Point(49, 242);
            this.btnResetBorderLeft.Margin = new System.Windows.Forms.Padding(0);
            this.btnResetBorderLeft.Name = "btnResetBorderLeft";
            this.btnResetBorderLeft.Size = new System.Drawing.Size(19, 19);
            this.btnResetBorderLeft.TabIndex = 42;
            this.btnResetBorderLeft.TabStop = false;
            this.btnResetBorderLeft.UseVisualStyleBackColor = true;
            this.btnResetBorderLeft.Click += new System.EventHandler(this.btnResetBorderLeft_Click);
            this.btnResetBorderLeft.Enter += new System.EventHandler(this.btnControl_Enter);
            this.btnResetBorderLeft.MouseEnter += new System.EventHandler(this.btnResetBorderLeft_MouseEnter);
            this.btnResetBorderLeft.MouseLeave += new System.EventHandler(this.btnResetBorderLeft_MouseLeave);
            // 
            // btnReload
            // 
            this.btnReload.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnReload.BackgroundImage = global::CharacterEditorNS.Icons.Reload;
            this.btnReload.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlText;
            this.btnReload.FlatAppearance.BorderSize = 0;
            this.btnReload.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReload.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnReload.Location = new System.Drawing.Point(27, 154);
            this.btnReload.Margin = new System.Windows.Forms.Padding(0);
            this.btnReload.Name = "btnReload";
            this.btnReload.Size = new System.Drawing.Size(19, 19);
            this.btnReload.TabIndex = 17;
            this.btnReload.TabStop = false;
            this.btnReload.UseVisualStyleBackColor = true;
            this.btnReload.Click += new System.EventHandler(this.btnReload_Click);
            this.btnReload.Enter += new System.EventHandler(this.btnControl_Enter);
            this.btnReload.MouseEnter += new System.EventHandler(this.btnReload_MouseEnter);
            this.btnReload.MouseLeave += new System.EventHandler(this.btnReload_MouseLeave);
            // 
            // btnSetBorderRight
            // 
            this.btnSetBorderRight.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnSetBorderRight.BackgroundImage = global::CharacterEditorNS.Icons.SetBorderRight;
            this.btnSetBorderRight.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlText;
            this.btnSetBorderRight.FlatAppearance.BorderSize = 0;
            this.btnSetBorderRight.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSetBorderRight.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnSetBorderRight.Location = new System.Drawing.Point(115, 220);
            this.btnSetBorderRight.Margin = new System.Windows.Forms.Padding(0);
            this.btnSetBorderRight.Name = "btnSetBorderRight";
            this.btnSetBorderRight.Size = new System.Drawing.Size(19, 19);
            this.btnSetBorderRight.TabIndex = 39;
            this.btnSetBorderRight.TabStop = false;
            this.btnSetBorderRight.UseVisualStyleBackColor = true;
            this.btnSetBorderRight.Click += new System.EventHandler(this.btnBorderRight_Click);
            this.btnSetBorderRight.Enter += new System.EventHandler(this.btnControl_Enter);
            this.btnSetBorderRight.MouseEnter += new System.EventHandler(this.btnBorderRight_MouseEnter);
            this.btnSetBorderRight.MouseLeave += new System.EventHandler(this.btnBorderRight_MouseLeave);
            // 
            // btnSetBorderTop
            // 
            this.btnSetBorderTop.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnSetBorderTop.BackgroundImage = global::CharacterEditorNS.Icons.SetBorderTop;
            this.btnSetBorderTop.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlText;
            this.btnSetBorderTop.FlatAppearance.BorderSize = 0;
            this.btnSetBorderTop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSetBorderTop.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnSetBorderTop.Location = new System.Drawing.Point(93, 220);
            this.btnSetBorderTop.Margin = new System.Windows.Forms.Padding(0);
            this.btnSetBorderTop.Name = "btnSetBorderTop";
            this.btnSetBorderTop.Size = new System.Drawing.Size(19, 19);
            this.btnSetBorderTop.TabIndex = 38;
            this.btnSetBorderTop.TabStop = false;
            this.btnSetBorderTop.UseVisualStyleBackColor = true;
            this.btnSetBorderTop.Click += new System.EventHandler(this.btnBorderTop_Click);
            this.btnSetBorderTop.Enter += new System.EventHandler(this.btnControl_Enter);
            this.btnSetBorderTop.MouseEnter += new System.EventHandler(this.btnBorderTop_MouseEnter);
            this.btnSetBorderTop.MouseLeave += new System.EventHandler(this.btnBorderTop_MouseLeave);
            // 
            // btnSetBorderBottom
            // 
            this.btnSetBorderBottom.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnSetBorderBottom.BackgroundImage = global::CharacterEditorNS.Icons.SetBorderBottom;
            this.btnSetBorderBottom.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlText;
            this.btnSetBorderBottom.FlatAppearance.BorderSize = 0;
            this.btnSetBorderBottom.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSetBorderBottom.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnSetBorderBottom.Location = new System.Drawing.Point(71, 220);
            this.btnSetBorderBottom.Margin = new System.Windows.Forms.Padding(0);
            this.btnSetBorderBottom.Name = "btnSetBorderBottom";
            this.btnSetBorderBottom.Size = new System.Drawing.Size(19, 19);
            this.btnSetBorderBottom.TabIndex = 37;
            this.btnSetBorderBottom.TabStop = false;
            this.btnSetBorderBottom.UseVisualStyleBackColor = true;
            this.btnSetBorderBottom.Click += new System.EventHandler(this.btnBorderBottom_Click);
            this.btnSetBorderBottom.Enter += new System.EventHandler(this.btnControl_Enter);
            this.btnSetBorderBottom.MouseEnter += new System.EventHandler(this.btnBorderBottom_MouseEnter);
            this.btnSetBorderBottom.MouseLeave += new System.EventHandler(this.btnBorderBottom_MouseLeave);
            // 
            // btnSetBorderLeft
            // 
            this.btnSetBorderLeft.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnSetBorderLeft.BackgroundImage = global::CharacterEditorNS.Icons.SetBorderLeft;
            this.btnSetBorderLeft.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlText;
            this.btnSetBorderLeft.FlatAppearance.BorderSize = 0;
            this.btnSetBorderLeft.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSetBorderLeft.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnSetBorderLeft.Location = new System.Drawing.Point(49, 220);
            this.btnSetBorderLeft.Margin = new System.Windows.Forms.Padding(0);
            this.btnSetBorderLeft.Name = "btnSetBorderLeft";
            this.btnSetBorderLeft.Size = new System.Drawing.Size(19, 19);
            this.btnSetBorderLeft.TabIndex = 36;
            this.btnSetBorderLeft.TabStop = false;
            this.btnSetBorderLeft.UseVisualStyleBackColor = true;
            this.btnSetBorderLeft.Click += new System.EventHandler(this.btnBorderLeft_Click);
            this.btnSetBorderLeft.Enter += new System.EventHandler(this.btnControl_Enter);
            this.btnSetBorderLeft.MouseEnter += new System.EventHandler(this.btnBorderLeft_MouseEnter);
            this.btnSetBorderLeft.MouseLeave += new System.EventHandler(this.btnBorderLeft_MouseLeave);
            // 
            // btnCommitChanges
            // 
            this.btnCommitChanges.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnCommitChanges.BackgroundImage = global::CharacterEditorNS.Icons.CommitChangesDisabled;
            this.btnCommitChanges.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlText;
            this.btnCommitChanges.FlatAppearance.BorderSize = 0;
            this.btnCommitChanges.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCommitChanges.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnCommitChanges.Location = new System.Drawing.Point(5, 154);
            this.btnCommitChanges.Margin = new System.Windows.Forms.Padding(0);
            this.btnCommitChanges.Name = "btnCommitChanges";
            this.btnCommitChanges.Size = new System.Drawing.Size(19, 19);
            this.btnCommitChanges.TabIndex = 16;
            this.btnCommitChanges.TabStop = false;
            this.btnCommitChanges.UseVisualStyleBackColor = true;
            this.btnCommitChanges.Click += new System.EventHandler(this.btnCommitChanges_Click);
            this.btnCommitChanges.Enter += new System.EventHandler(this.btnControl_Enter);
            this.btnCommitChanges.MouseEnter += new System.EventHandler(this.btnCommitChanges_MouseEnter);
            this.btnCommitChanges.MouseLeave += new System.EventHandler(this.btnCommitChanges_MouseLeave);
            // 
            // btnSwapColours
            // 
            this.btnSwapColours.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnSwapColours.BackgroundImage = global::CharacterEditorNS.Icons.SwapColours;
            this.btnSwapColours.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlText;
            this.btnSwapColours.FlatAppearance.BorderSize = 0;
            this.btnSwapColours.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSwapColours.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnSwapColours.Location = new System.Drawing.Point(115, 198);
            this.btnSwapColours.Margin = new System.Windows.Forms.Padding(0);
            this.btnSwapColours.Name = "btnSwapColours";
            this.btnSwapColours.Size = new System.Drawing.Size(19, 19);
            this.btnSwapColours.TabIndex = 33;
            this.btnSwapColours.TabStop = false;
            this.btnSwapColours.UseVisualStyleBackColor = true;
            this.btnSwapColours.Click += new System.EventHandler(this.btnSwapColours_Click);
            this.btnSwapColours.Enter += new System.EventHandler(this.btnControl_Enter);
            this.btnSwapColours.MouseEnter += new System.EventHandler(this.btnSwapColours_MouseEnter);
            this.btnSwapColours.MouseLeave += new System.EventHandler(this.btnSwapColours_MouseLeave);
            // 
            // btnRemoveColour
            // 
            this.btnRemoveColour.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnRemoveColour.BackgroundImage = global::CharacterEditorNS.Icons.RemoveColours;
            this.btnRemoveColour.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlText;
            this.btnRemoveColour.FlatAppearance.BorderSize = 0;
            this.btnRemoveColour.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRemoveColour.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnRemoveColour.Location = new System.Drawing.Point(27, 242);
            this.btnRemoveColour.Margin = new System.Windows.Forms.Padding(0);
            this.btnRemoveColour.Name = "btnRemoveColour";
            this.btnRemoveColour.Size = new System.Drawing.Size(19, 19);
            this.btnRemoveColour.TabIndex = 41;
            this.btnRemoveColour.TabStop = false;
            this.btnRemoveColour.UseVisualStyleBackColor = true;
            this.btnRemoveColour.Click += new System.EventHandler(this.btnRemoveColour_Click);
            this.btnRemoveColour.Enter += new System.EventHandler(this.btnControl_Enter);
            this.btnRemoveColour.MouseEnter += new System.EventHandler(this.btnBlackWhite_MouseEnter);
            this.btnRemoveColour.MouseLeave += new System.EventHandler(this.btnBlackWhite_MouseLeave);
            // 
            // btnPaste
            // 
            this.btnPaste.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnPaste.BackgroundImage = global::CharacterEditorNS.Icons.PasteDisabled;
            this.btnPaste.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlText;
            this.btnPaste.FlatAppearance.BorderSize = 0;
            this.btnPaste.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPaste.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnPaste.Location = new System.Drawing.Point(27, 176);
            this.btnPaste.Margin = new System.Windows.Forms.Padding(0);
            this.btnPaste.Name = "btnPaste";
            this.btnPaste.Size = new System.Drawing.Size(19, 19);
            this.btnPaste.TabIndex = 23;
            this.btnPaste.TabStop = false;
            this.btnPaste.UseVisualStyleBackColor = true;
            this.btnPaste.Click += new System.EventHandler(this.btnPaste_Click);
            this.btnPaste.Enter += new System.EventHandler(this.btnControl_Enter);
            this.btnPaste.MouseEnter += new System.EventHandler(this.btnPaste_MouseEnter);
            this.btnPaste.MouseLeave += new System.EventHandler(this.btnPaste_MouseLeave);
            // 
            // btnCopy
            // 
            this.btnCopy.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnCopy.BackgroundImage = global::CharacterEditorNS.Icons.Copy;
            this.btnCopy.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlText;
            this.btnCopy.FlatAppearance.BorderSize = 0;
            this.btnCopy.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCopy.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnCopy.Location = new System.Drawing.Point(5, 176);
            this.btnCopy.Margin = new System.Windows.Forms.Padding(0);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(19, 19);
            this.btnCopy.TabIndex = 22;
            this.btnCopy.TabStop = false;
            this.btnCopy.UseVisualStyleBackColor = true;
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            this.btnCopy.Enter += new System.EventHandler(this.btnControl_Enter);
            this.btnCopy.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnCopy_MouseDown);
            this.btnCopy.MouseEnter += new System.EventHandler(this.btnCopy_MouseEnter);
            this.btnCopy.MouseLeave += new System.EventHandler(this.btnCopy_MouseLeave);
            this.btnCopy.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnCopy_MouseUp);
            // 
            // btnRotateLeft
            // 
            this.btnRotateLeft.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnRotateLeft.BackgroundImage = global::CharacterEditorNS.Icons.RotateLeft;
            this.btnRotateLeft.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlText;
            this.btnRotateLeft.FlatAppearance.BorderSize = 0;
            this.btnRotateLeft.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRotateLeft.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnRotateLeft.Location = new System.Drawing.Point(5, 220);
            this.btnRotateLeft.Margin = new System.Windows.Forms.Padding(0);
            this.btnRotateLeft.Name = "btnRotateLeft";
            this.btnRotateLeft.Size = new System.Drawing.Size(19, 19);
            this.btnRotateLeft.TabIndex = 34;
            this.btnRotateLeft.TabStop = false;
            this.btnRotateLeft.UseVisualStyleBackColor = true;
            this.btnRotateLeft.Click += new System.EventHandler(this.btnRotateLeft_Click);
            this.btnRotateLeft.Enter += new System.EventHandler(this.btnControl_Enter);
            this.btnRotateLeft.MouseEnter += new System.EventHandler(this.btnRotateLeft_MouseEnter);
            this.btnRotateLeft.MouseLeave += new System.EventHandler(this.btnRotateLeft_MouseLeave);
            // 
            // btnRotateRight
            // 
            this.btnRotateRight.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnRotateRight.BackgroundImage = global::CharacterEditorNS.Icons.RotateRight;
            this.btnRotateRight.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlText;
            this.btnRotateRight.FlatAppearance.BorderSize = 0;
            this.btnRotateRight.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRotateRight.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnRotateRight.Location = new System.Drawing.Point(27, 220);
            this.btnRotateRight.Margin = new System.Windows.Forms.Padding(0);
            this.btnRotateRight.Name = "btnRotateRight";
            this.btnRotateRight.Size = new System.Drawing.Size(19, 19);
            this.btnRotateRight.TabIndex = 35;
            this.btnRotateRight.TabStop = false;
            this.btnRotateRight.UseVisualStyleBackColor = true;
            this.btnRotateRight.Click += new System.EventHandler(this.btnRotateRight_Click);
            this.btnRotateRight.Enter += new System.EventHandler(this.btnControl_Enter);
            this.btnRotateRight.MouseEnter += new System.EventHandler(this.btnRotateRight_MouseEnter);
            this.btnRotateRight.MouseLeave += new System.EventHandler(this.btnRotateRight_MouseLeave);
            // 
            // btnMirror
            // 
            this.btnMirror.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnMirror.BackgroundImage = global::CharacterEditorNS.Icons.Mirror;
            this.btnMirror.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlText;
            this.btnMirror.FlatAppearance.BorderSize = 0;
            this.btnMirror.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMirror.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnMirror.Location = new System.Drawing.Point(71, 198);
            this.btnMirror.Margin = new System.Windows.Forms.Padding(0);
            this.btnMirror.Name = "btnMirror";
            this.btnMirror.Size = new System.Drawing.Size(19, 19);
            this.btnMirror.TabIndex = 31;
            this.btnMirror.TabStop = false;
            this.btnMirror.UseVisualStyleBackColor = true;
            this.btnMirror.Click += new System.EventHandler(this.btnMirror_Click);
            this.btnMirror.Enter += new System.EventHandler(this.btnControl_Enter);
            this.btnMirror.MouseEnter += new System.EventHandler(this.btnMirror_MouseEnter);
            this.btnMirror.MouseLeave += new System.EventHandler(this.btnMirror_MouseLeave);
            // 
            // btnRemovePixels
            // 
            this.btnRemovePixels.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnRemovePixels.BackgroundImage = global::CharacterEditorNS.Icons.RemovePixels;
            this.btnRemovePixels.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlText;
            this.btnRemovePixels.FlatAppearance.BorderSize = 0;
            this.btnRemovePixels.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRemovePixels.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnRemovePixels.Location = new System.Drawing.Point(5, 242);
            this.btnRemovePixels.Margin = new System.Windows.Forms.Padding(0);
            this.btnRemovePixels.Name = "btnRemovePixels";
            this.btnRemovePixels.Size = new System.Drawing.Size(19, 19);
            this.btnRemovePixels.TabIndex = 40;
            this.btnRemovePixels.TabStop = false;
            this.btnRemovePixels.UseVisualStyleBackColor = true;
            this.btnRemovePixels.Click += new System.EventHandler(this.btnRemovePixels_Click);
            this.btnRemovePixels.Enter += new System.EventHandler(this.btnControl_Enter);
            this.btnRemovePixels.MouseEnter += new System.EventHandler(this.btnRemovePixels_MouseEnter);
            this.btnRemovePixels.MouseLeave += new System.EventHandler(this.btnRemovePixels_MouseLeave);
            // 
            // btnFlip
            // 
            this.btnFlip.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnFlip.BackgroundImage = global::CharacterEditorNS.Icons.Flip;
            this.btnFlip.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlText;
            this.btnFlip.FlatAppearance.BorderSize = 0;
            this.btnFlip.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFlip.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnFlip.Location = new System.Drawing.Point(49, 198);
            this.btnFlip.Margin = new System.Windows.Forms.Padding(0);
            this.btnFlip.Name = "btnFlip";
            this.btnFlip.Size = new System.Drawing.Size(19, 19);
            this.btnFlip.TabIndex = 30;
            this.btnFlip.TabStop = false;
            this.btnFlip.UseVisualStyleBackColor = true;
            this.btnFlip.Click += new System.EventHandler(this.btnFlip_Click);
            this.btnFlip.Enter += new System.EventHandler(this.btnControl_Enter);
            this.btnFlip.MouseEnter += new System.EventHandler(this.btnFlip_MouseEnter);
            this.btnFlip.MouseLeave += new System.EventHandler(this.btnFlip_MouseLeave);
            // 
            // btnDownLeft
            // 
            this.btnDownLeft.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnDownLeft.BackgroundImage = global::CharacterEditorNS.Icons.ScrollDownLeft;
            this.btnDownLeft.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlText;
            this.btnDownLeft.FlatAppearance.BorderSize = 0;
            this.btnDownLeft.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDownLeft.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnDownLeft.Location = new System.Drawing.Point(71, 176);
            this.btnDownLeft.Margin = new System.Windows.Forms.Padding(0);
            this.btnDownLeft.Name = "btnDownLeft";
            this.btnDownLeft.Size = new System.Drawing.Size(19, 19);
            this.btnDownLeft.TabIndex = 25;
            this.btnDownLeft.TabStop = false;
            this.btnDownLeft.UseVisualStyleBackColor = true;
            this.btnDownLeft.Click += new System.EventHandler(this.btnDownLeft_Click);
            this.btnDownLeft.Enter += new System.EventHandler(this.btnControl_Enter);
            this.btnDownLeft.MouseEnter += new System.EventHandler(this.btnDownLeft_MouseEnter);
            this.btnDownLeft.MouseLeave += new System.EventHandler(this.btnDownLeft_MouseLeave);
            // 
            // btnDownRight
            // 
            this.btnDownRight.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnDownRight.BackgroundImage = global::CharacterEditorNS.Icons.ScrollDownRight;
            this.btnDownRight.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlText;
            this.btnDownRight.FlatAppearance.BorderSize = 0;
            this.btnDownRight.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDownRight.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnDownRight.Location = new System.Drawing.Point(115, 176);
            this.btnDownRight.Margin = new System.Windows.Forms.Padding(0);
            this.btnDownRight.Name = "btnDownRight";
            this.btnDownRight.Size = new System.Drawing.Size(19, 19);
            this.btnDownRight.TabIndex = 27;
            this.btnDownRight.TabStop = false;
            this.btnDownRight.UseVisualStyleBackColor = true;
            this.btnDownRight.Click += new System.EventHandler(this.btnDownRight_Click);
            this.btnDownRight.Enter += new System.EventHandler(this.btnControl_Enter);
            this.btnDownRight.MouseEnter += new System.EventHandler(this.btnDownRight_MouseEnter);
            this.btnDownRight.MouseLeave += new System.EventHandler(this.btnDownRight_MouseLeave);
            // 
            // btnUpRight
            // 
            this.btnUpRight.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnUpRight.BackgroundImage = global::CharacterEditorNS.Icons.ScrollUpRight;
            this.btnUpRight.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlText;
            this.btnUpRight.FlatAppearance.BorderSize = 0;
            this.btnUpRight.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUpRight.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnUpRight.Location = new System.Drawing.Point(93, 176);
            this.btnUpRight.Margin = new System.Windows.Forms.Padding(0);
            this.btnUpRight.Name = "btnUpRight";
            this.btnUpRight.Size = new System.Drawing.Size(19, 19);
            this.btnUpRight.TabIndex = 26;
            this.btnUpRight.TabStop = false;
            this.btnUpRight.UseVisualStyleBackColor = true;
            this.btnUpRight.Click += new System.EventHandler(this.btnUpRight_Click);
            this.btnUpRight.Enter += new System.EventHandler(this.btnControl_Enter);
            this.btnUpRight.MouseEnter += new System.EventHandler(this.btnUpRight_MouseEnter);
            this.btnUpRight.MouseLeave += new System.EventHandler(this.btnUpRight_MouseLeave);
            // 
            // btnUpLeft
            // 
            this.btnUpLeft.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnUpLeft.BackgroundImage = global::CharacterEditorNS.Icons.ScrollUpLeft;
            this.btnUpLeft.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlText;
            this.btnUpLeft.FlatAppearance.BorderSize = 0;
            this.btnUpLeft.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUpLeft.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnUpLeft.Location = new System.Drawing.Point(49, 176);
            this.btnUpLeft.Margin = new System.Windows.Forms.Padding(0);
            this.btnUpLeft.Name = "btnUpLeft";
            this.btnUpLeft.Size = new System.Drawing.Size(19, 19);
            this.btnUpLeft.TabIndex = 24;
            this.btnUpLeft.TabStop = false;
            this.btnUpLeft.UseVisualStyleBackColor = true;
            this.btnUpLeft.Click += new System.EventHandler(this.btnUpLeft_Click);
            this.btnUpLeft.Enter += new System.EventHandler(this.btnControl_Enter);
            this.btnUpLeft.MouseEnter += new System.EventHandler(this.btnUpLeft_MouseEnter);
            this.btnUpLeft.MouseLeave += new System.EventHandler(this.btnUpLeft_MouseLeave);
            // 
            // btnScrollDown
            // 
            this.btnScrollDown.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnScrollDown.BackgroundImage = global::CharacterEditorNS.Icons.ScrollDown;
            this.btnScrollDown.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlText;
            this.btnScrollDown.FlatAppearance.BorderSize = 0;
            this.btnScrollDown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnScrollDown.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnScrollDown.Location = new System.Drawing.Point(71, 154);
            this.btnScrollDown.Margin = new System.Windows.Forms.Padding(0);
            this.btnScrollDown.Name = "btnScrollDown";
            this.btnScrollDown.Size = new System.Drawing.Size(19, 19);
            this.btnScrollDown.TabIndex = 19;
            this.btnScrollDown.TabStop = false;
            this.btnScrollDown.UseVisualStyleBackColor = true;
            this.btnScrollDown.Click += new System.EventHandler(this.btnScrollDown_Click);
            this.btnScrollDown.Enter += new System.EventHandler(this.btnControl_Enter);
            this.btnScrollDown.MouseEnter += new System.EventHandler(this.btnScrollDown_MouseEnter);
            this.btnScrollDown.MouseLeave += new System.EventHandler(this.btnScrollDown_MouseLeave);
            // 
            // btnScrollRight
            // 
            this.btnScrollRight.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnScrollRight.BackgroundImage = global::CharacterEditorNS.Icons.ScrollRight;
            this.btnScrollRight.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlText;
            this.btnScrollRight.FlatAppearance.BorderSize = 0;
            this.btnScrollRight.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnScrollRight.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnScrollRight.Location = new System.Drawing.Point(115, 154);
            this.btnScrollRight.Margin = new System.Windows.Forms.Padding(0);
            this.btnScrollRight.Name = "btnScrollRight";
            this.btnScrollRight.Size = new System.Drawing.Size(19, 19);
            this.btnScrollRight.TabIndex = 21;
            this.btnScrollRight.TabStop = false;
            this.btnScrollRight.UseVisualStyleBackColor = true;
            this.btnScrollRight.Click += new System.EventHandler(this.btnScrollRight_Click);
            this.btnScrollRight.Enter += new System.EventHandler(this.btnControl_Enter);
            this.btnScrollRight.MouseEnter += new System.EventHandler(this.btnScrollRight_MouseEnter);
            this.btnScrollRight.MouseLeave += new System.EventHandler(this.btnScrollRight_MouseLeave);
            // 
            // btnScrollUp
            // 
            this.btnScrollUp.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnScrollUp.BackgroundImage = global::CharacterEditorNS.Icons.ScrollUp;
            this.btnScrollUp.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlText;
            this.btnScrollUp.FlatAppearance.BorderSize = 0;
            this.btnScrollUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnScrollUp.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnScrollUp.Location = new System.Drawing.Point(93, 154);
            this.btnScrollUp.Margin = new System.Windows.Forms.Padding(0);
            this.btnScrollUp.Name = "btnScrollUp";
            this.btnScrollUp.Size = new System.Drawing.Size(19, 19);
            this.btnScrollUp.TabIndex = 20;
            this.btnScrollUp.TabStop = false;
            this.btnScrollUp.UseVisualStyleBackColor = true;
            this.btnScrollUp.Click += new System.EventHandler(this.btnScrollUp_Click);
            this.btnScrollUp.Enter += new System.EventHandler(this.btnControl_Enter);
            this.btnScrollUp.MouseEnter += new System.EventHandler(this.btnScrollUp_MouseEnter);
            this.btnScrollUp.MouseLeave += new System.EventHandler(this.btnScrollUp_MouseLeave);
            // 
            // btnScrollLeft
            // 
            this.btnScrollLeft.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnScrollLeft.BackgroundImage = global::CharacterEditorNS.Icons.ScrollLeft;
            this.btnScrollLeft.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlText;
            this.btnScrollLeft.FlatAppearance.BorderSize = 0;
            this.btnScrollLeft.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnScrollLeft.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnScrollLeft.Location = new System.Drawing.Point(49, 154);
            this.btnScrollLeft.Margin = new System.Windows.Forms.Padding(0);
            this.btnScrollLeft.Name = "btnScrollLeft";
            this.btnScrollLeft.Size = new System.Drawing.Size(19, 19);
            this.btnScrollLeft.TabIndex = 18;
            this.btnScrollLeft.TabStop = false;
            this.btnScrollLeft.UseVisualStyleBackColor = true;
            this.btnScrollLeft.Click += new System.EventHandler(this.btnScrollLeft_Click);
            this.btnScrollLeft.Enter += new System.EventHandler(this.btnControl_Enter);
            this.btnScrollLeft.MouseEnter += new System.EventHandler(this.btnScrollLeft_MouseEnter);
            this.btnScrollLeft.MouseLeave += new System.EventHandler(this.btnScrollLeft_MouseLeave);
            // 
            // btnInvert
            // 
            this.btnInvert.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnInvert.BackgroundImage = global::CharacterEditorNS.Icons.Invert;
            this.btnInvert.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlText;
            this.btnInvert.FlatAppearance.BorderSize = 0;
            this.btnInvert.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnInvert.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnInvert.Location = new System.Drawing.Point(93, 198);
            this.btnInvert.Margin = new System.Windows.Forms.Padding(0);
            this.btnInvert.Name = "btnInvert";
            this.btnInvert.Size = new System.Drawing.Size(19, 19);
            this.btnInvert.TabIndex = 32;
            this.btnInvert.TabStop = false;
            this.btnInvert.UseVisualStyleBackColor = true;
            this.btnInvert.Click += new System.EventHandler(this.btnInvert_Click);
            this.btnInvert.Enter += new System.EventHandler(this.btnControl_Enter);
            this.btnInvert.MouseEnter += new System.EventHandler(this.btnInvert_MouseEnter);
            this.btnInvert.MouseLeave += new System.EventHandler(this.btnInvert_MouseLeave);
            // 
            // pictureBox
            // 
            this.pictureBox.Location = new System.Drawing.Point(5, 21);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(130, 130);
            this.pictureBox.TabIndex = 0;
            this.pictureBox.TabStop = false;
            this.pictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox_MouseDown);
            this.pictureBox.MouseLeave += new System.EventHandler(this.pictureBox_MouseLeave);
            this.pictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox_MouseMove);
            this.pictureBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox_MouseUp);
            // 
            // CharacterEditor
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.btnRedo);
            this.Controls.Add(this.btnUndo);
            this.Controls.Add(this.cbxAutoCommit);
            this.Controls.Add(this.lblUncommittedChanges);
            this.Controls.Add(this.btnResetBorderRight);
            this.Controls.Add(this.btnResetBorderTop);
            this.Controls.Add(this.btnResetBorderBottom);
            this.Controls.Add(this.btnResetBorderLeft);
            this.Controls.Add(this.btnReload);
            this.Controls.Add(this.btnSetBorderRight);
            this.Controls.Add(this.btnSetBorderTop);
            this.Controls.Add(this.btnSetBorderBottom);
            this.Controls.Add(this.btnSetBorderLeft);
            this.Controls.Add(this.btnCommitChanges);
            this.Controls.Add(this.lblToolTip);
            this.Controls.Add(this.btnSwapColours);
            this.Controls.Add(this.cbxCellColours);
            this.Controls.Add(this.btnRemoveColour);
            this.Controls.Add(this.lblCharacterCode);
            this.Controls.Add(this.lblPaper);
            this.Controls.Add(this.lblInk);
            this.Controls.Add(this.Line7Paper);
            this.Controls.Add(this.Line6Paper);
            this.Controls.Add(this.Line5Paper);
            this.Controls.Add(this.Line4Paper);
            this.Controls.Add(this.Line3Paper);
            this.Controls.Add(this.Line2Paper);
            this.Controls.Add(this.Line1Paper);
            this.Controls.Add(this.Line0Paper);
            this.Controls.Add(this.Line7Ink);
            this.Controls.Add(this.Line6Ink);
            this.Controls.Add(this.Line5Ink);
            this.Controls.Add(this.Line4Ink);
            this.Controls.Add(this.Line3Ink);
            this.Controls.Add(this.Line2Ink);
            this.Controls.Add(this.Line1Ink);
            this.Controls.Add(this.Line0Ink);
            this.Controls.Add(this.btnPaste);
            this.Controls.Add(this.btnCopy);
            this.Controls.Add(this.btnRotateLeft);
            this.Controls.Add(this.btnRotateRight);
            this.Controls.Add(this.btnMirror);
            this.Controls.Add(this.btnRemovePixels);
            this.Controls.Add(this.btnFlip);
            this.Controls.Add(this.btnDownLeft);
            this.Controls.Add(this.btnDownRight);
            this.Controls.Add(this.btnUpRight);
            this.Controls.Add(this.btnUpLeft);
            this.Controls.Add(this.btnScrollDown);
            this.Controls.Add(this.btnScrollRight);
            this.Controls.Add(this.btnScrollUp);
            this.Controls.Add(this.btnScrollLeft);
            this.Controls.Add(this.btnInvert);
            this.Controls.Add(this.pictureBox);
            this.Name = "CharacterEditor";
            this.Size = new System.Drawing.Size(226, 268);
            this.Load += new System.EventHandler(this.BitmapEditor_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.PictureBox pictureBox;

		private System.Windows.Forms.Button btnInvert;

		private System.Windows.Forms.Button btnScrollLeft;
		private System.Windows.Forms.Button btnScrollUp;
		private System.Windows.Forms.Button btnScrollRight;
		private System.Windows.Forms.Button btnScrollDown;

		private System.Windows.Forms.Button btnUpLeft;
		private System.Windows.Forms.Button btnUpRight;
		private System.Windows.Forms.Button btnDownRight;
		private System.Windows.Forms.Button btnDownLeft;

		private System.Windows.Forms.Button btnFlip;
		private System.Windows.Forms.Button btnRemovePixels;
		private System.Windows.Forms.Button btnMirror;
		private System.Windows.Forms.Button btnRotateRight;
		private System.Windows.Forms.Button btnRotateLeft;

		private System.Windows.Forms.Button btnCopy;
		private System.Windows.Forms.Button btnPaste;

		private System.Windows.Forms.ComboBox Line0Ink;
		private System.Windows.Forms.ComboBox Line1Ink;
		private System.Windows.Forms.ComboBox Line3Ink;
		private System.Windows.Forms.ComboBox Line2Ink;
		private System.Windows.Forms.ComboBox Line5Ink;
		private System.Windows.Forms.ComboBox Line4Ink;
		private System.Windows.Forms.ComboBox Line7Ink;
		private System.Windows.Forms.ComboBox Line6Ink;

		private System.Windows.Forms.ComboBox Line7Paper;
		private System.Windows.Forms.ComboBox Line6Paper;
		private System.Windows.Forms.ComboBox Line5Paper;
		private System.Windows.Forms.ComboBox Line4Paper;
		private System.Windows.Forms.ComboBox Line3Paper;
		private System.Windows.Forms.ComboBox Line2Paper;
		private System.Windows.Forms.ComboBox Line1Paper;
		private System.Windows.Forms.ComboBox Line0Paper;

		private System.Windows.Forms.Label lblInk;
		private System.Windows.Forms.Label lblPaper;
		private System.Windows.Forms.Label lblCharacterCode;

		private System.Windows.Forms.Button btnRemoveColour;
		private System.Windows.Forms.CheckBox cbxCellColours;
		private System.Windows.Forms.Button btnSwapColours;
		private System.Windows.Forms.Label lblToolTip;
		private System.Windows.Forms.Button btnCommitChanges;
		private System.Windows.Forms.Button btnSetBorderLeft;
		private System.Windows.Forms.Button btnSetBorderBottom;
		private System.Windows.Forms.Button btnSetBorderTop;
		private System.Windows.Forms.Button btnSetBorderRight;
		private System.Windows.Forms.Button btnReload;
		private System.Windows.Forms.Button btnResetBorderRight;
		private System.Windows.Forms.Button btnResetBorderTop;
		private System.Windows.Forms.Button btnResetBorderBottom;
		private System.Windows.Forms.Button btnResetBorderLeft;
		private System.Windows.Forms.Label lblUncommittedChanges;
		private System.Windows.Forms.CheckBox cbxAutoCommit;
		private System.Windows.Forms.Button btnUndo;
		private System.Windows.Forms.Button btnRedo;
	}
}
