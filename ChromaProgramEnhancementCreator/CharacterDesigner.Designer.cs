namespace CharacterDesignerNS
{
    partial class CharacterDesigner
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private CharacterEditorNS.CharacterEditor CharacterEditor;
        private CharacterSelectorNS.CharacterSelector CharacterSelector;
        private System.Windows.Forms.CheckBox cbxShowColours;
        private System.Windows.Forms.Label lblCharacterCode;
        private System.Windows.Forms.GroupBox gbxCharacterDefinitionDetails;
        private System.Windows.Forms.GroupBox gbxColourDefinitionDetails;
        private System.Windows.Forms.GroupBox gbxControls;
        private System.Windows.Forms.Button btnReplicateAllColours;
        private System.Windows.Forms.Button btnSwapAllColours;
        private System.Windows.Forms.Button btnInvertAllPixels;
        private System.Windows.Forms.Button btnClearAllPixels;
        private System.Windows.Forms.ComboBox cbxBorder;
        private System.Windows.Forms.TextBox tbxCharacterDescription;
        private System.Windows.Forms.Label lblCharacterDescription;
        private System.Windows.Forms.Label lblColourDescription;
        private System.Windows.Forms.TextBox tbxColourDescription;
        private System.Windows.Forms.ComboBox cbxTarget;
        private System.Windows.Forms.GroupBox gbxProgramDetails;
        private System.Windows.Forms.TextBox tbxProgramFileName;
        private System.Windows.Forms.Label lblProgramFileName;
        private System.Windows.Forms.TextBox tbxProgramFile;
        private System.Windows.Forms.Label lblProgramFile;
        private System.Windows.Forms.Button btnCreateCharacterFile;
        private System.Windows.Forms.Button btnLoadCharacterFile;
        private System.Windows.Forms.Button btnCreateColourFile;
        private System.Windows.Forms.Button btnLoadColourFile;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button btnLoadProgramFile;
        private System.Windows.Forms.Button btnResetAllData;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Label lblBorder;
        private System.Windows.Forms.Label lblTarget;
        private System.Windows.Forms.Button btnCreateProgram;
        private System.Windows.Forms.Button btnDiscardProgramFile;
        private System.Windows.Forms.GroupBox gbxCreate;
        private System.Windows.Forms.CheckBox cbxOutputProgramFile;
        private System.Windows.Forms.CheckBox cbxOutputColourLoader;
        private System.Windows.Forms.CheckBox cbxOutputCharacterLoader;
        private System.Windows.Forms.GroupBox gbxReset;
        private System.Windows.Forms.Button btnRemoveAllColours;
        private System.Windows.Forms.Button btnRestoreAllPixels;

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CharacterDesigner));
            this.cbxShowColours = new System.Windows.Forms.CheckBox();
            this.lblCharacterCode = new System.Windows.Forms.Label();
            this.gbxCharacterDefinitionDetails = new System.Windows.Forms.GroupBox();
            this.btnCreateCharacterFile = new System.Windows.Forms.Button();
            this.btnLoadCharacterFile = new System.Windows.Forms.Button();
            this.tbxCharacterDescription = new System.Windows.Forms.TextBox();
            this.lblCharacterDescription = new System.Windows.Forms.Label();
            this.gbxColourDefinitionDetails = new System.Windows.Forms.GroupBox();
            this.button2 = new System.Windows.Forms.Button();
            this.btnCreateColourFile = new System.Windows.Forms.Button();
            this.btnLoadColourFile = new System.Windows.Forms.Button();
            this.lblColourDescription = new System.Windows.Forms.Label();
            this.tbxColourDescription = new System.Windows.Forms.TextBox();
            this.gbxControls = new System.Windows.Forms.GroupBox();
            this.cbxTarget = new System.Windows.Forms.ComboBox();
            this.cbxBorder = new System.Windows.Forms.ComboBox();
            this.lblBorder = new System.Windows.Forms.Label();
            this.lblTarget = new System.Windows.Forms.Label();
            this.btnInvertAllPixels = new System.Windows.Forms.Button();
            this.btnSwapAllColours = new System.Windows.Forms.Button();
            this.btnReplicateAllColours = new System.Windows.Forms.Button();
            this.btnClearAllPixels = new System.Windows.Forms.Button();
            this.btnResetAllData = new System.Windows.Forms.Button();
            this.gbxProgramDetails = new System.Windows.Forms.GroupBox();
            this.btnDiscardProgramFile = new System.Windows.Forms.Button();
            this.btnLoadProgramFile = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.tbxProgramFileName = new System.Windows.Forms.TextBox();
            this.lblProgramFileName = new System.Windows.Forms.Label();
            this.tbxProgramFile = new System.Windows.Forms.TextBox();
            this.lblProgramFile = new System.Windows.Forms.Label();
            this.btnCreateProgram = new System.Windows.Forms.Button();
            this.gbxCreate = new System.Windows.Forms.GroupBox();
            this.pbxInfo = new System.Windows.Forms.PictureBox();
            this.lblIRegister = new System.Windows.Forms.Label();
            this.cbxIRegister = new System.Windows.Forms.ComboBox();
            this.lblOutputFormat = new System.Windows.Forms.Label();
            this.cbxOutputFormat = new System.Windows.Forms.ComboBox();
            this.cbxOutputProgramFile = new System.Windows.Forms.CheckBox();
            this.cbxOutputColourLoader = new System.Windows.Forms.CheckBox();
            this.cbxOutputCharacterLoader = new System.Windows.Forms.CheckBox();
            this.gbxReset = new System.Windows.Forms.GroupBox();
            this.btnRemoveAllColours = new System.Windows.Forms.Button();
            this.btnRestoreAllPixels = new System.Windows.Forms.Button();
            this.CharacterSelector = new CharacterSelectorNS.CharacterSelector();
            this.CharacterEditor = new CharacterEditorNS.CharacterEditor();
            this.gbxCharacterDefinitionDetails.SuspendLayout();
            this.gbxColourDefinitionDetails.SuspendLayout();
            this.gbxControls.SuspendLayout();
            this.gbxProgramDetails.SuspendLayout();
            this.gbxCreate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxInfo)).BeginInit();
            this.gbxReset.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbxShowColours
            // 
            this.cbxShowColours.AutoSize = true;
            this.cbxShowColours.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbxShowColours.Checked = true;
            this.cbxShowColours.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxShowColours.Location = new System.Drawing.Point(546, 396);
            this.cbxShowColours.Name = "cbxShowColours";
            this.cbxShowColours.Size = new System.Drawing.Size(91, 17);
            this.cbxShowColours.TabIndex = 3;
            this.cbxShowColours.Text = "Show Colours";
            this.cbxShowColours.UseVisualStyleBackColor = true;
            this.cbxShowColours.CheckedChanged += new System.EventHandler(this.cbxShowColours_CheckedChanged);
            // 
            // lblCharacterCode
            // 
            this.lblCharacterCode.AutoEllipsis = true;
            this.lblCharacterCode.Location = new System.Drawing.Point(240, 397);
            this.lblCharacterCode.Name = "lblCharacterCode";
            this.lblCharacterCode.Size = new System.Drawing.Size(287, 20);
            this.lblCharacterCode.TabIndex = 3;
            this.lblCharacterCode.Text = "Character Code:";
            // 
            // gbxCharacterDefinitionDetails
            // 
            this.gbxCharacterDefinitionDetails.Controls.Add(this.btnCreateCharacterFile);
            this.gbxCharacterDefinitionDetails.Controls.Add(this.btnLoadCharacterFile);
            this.gbxCharacterDefinitionDetails.Controls.Add(this.tbxCharacterDescription);
            this.gbxCharacterDefinitionDetails.Controls.Add(this.lblCharacterDescription);
            this.gbxCharacterDefinitionDetails.Location = new System.Drawing.Point(7, 418);
            this.gbxCharacterDefinitionDetails.Name = "gbxCharacterDefinitionDetails";
            this.gbxCharacterDefinitionDetails.Size = new System.Drawing.Size(630, 73);
            this.gbxCharacterDefinitionDetails.TabIndex = 4;
            this.gbxCharacterDefinitionDetails.TabStop = false;
            this.gbxCharacterDefinitionDetails.Text = "Character Definition Details";
            // 
            // btnCreateCharacterFile
            // 
            this.btnCreateCharacterFile.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlText;
            this.btnCreateCharacterFile.FlatAppearance.BorderSize = 0;
            this.btnCreateCharacterFile.Image = global::CharacterDesignerNS.Properties.Resources.SaveLarge;
            this.btnCreateCharacterFile.Location = new System.Drawing.Point(577, 19);
            this.btnCreateCharacterFile.Margin = new System.Windows.Forms.Padding(0);
            this.btnCreateCharacterFile.Name = "btnCreateCharacterFile";
            this.btnCreateCharacterFile.Size = new System.Drawing.Size(45, 45);
            this.btnCreateCharacterFile.TabIndex = 7;
            this.btnCreateCharacterFile.UseVisualStyleBackColor = true;
            this.btnCreateCharacterFile.Click += new System.EventHandler(this.btnCreateCharacterFile_Click);
            // 
            // btnLoadCharacterFile
            // 
            this.btnLoadCharacterFile.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlText;
            this.btnLoadCharacterFile.FlatAppearance.BorderSize = 0;
            this.btnLoadCharacterFile.Image = global::CharacterDesignerNS.Properties.Resources.LoadLarge;
            this.btnLoadCharacterFile.Location = new System.Drawing.Point(527, 19);
            this.btnLoadCharacterFile.Margin = new System.Windows.Forms.Padding(0);
            this.btnLoadCharacterFile.Name = "btnLoadCharacterFile";
            this.btnLoadCharacterFile.Size = new System.Drawing.Size(45, 45);
            this.btnLoadCharacterFile.TabIndex = 6;
            this.btnLoadCharacterFile.UseVisualStyleBackColor = true;
            this.btnLoadCharacterFile.Click += new System.EventHandler(this.btnLoadCharacterFile_Click);
            // 
            // tbxCharacterDescription
            // 
            this.tbxCharacterDescription.Location = new System.Drawing.Point(70, 19);
            this.tbxCharacterDescription.Multiline = true;
            this.tbxCharacterDescription.Name = "tbxCharacterDescription";
            this.tbxCharacterDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbxCharacterDescription.Size = new System.Drawing.Size(450, 45);
            this.tbxCharacterDescription.TabIndex = 5;
            // 
            // lblCharacterDescription
            // 
            this.lblCharacterDescription.AutoSize = true;
            this.lblCharacterDescription.Location = new System.Drawing.Point(6, 22);
            this.lblCharacterDescription.Name = "lblCharacterDescription";
            this.lblCharacterDescription.Size = new System.Drawing.Size(63, 13);
            this.lblCharacterDescription.TabIndex = 14;
            this.lblCharacterDescription.Text = "Description:";
            // 
            // gbxColourDefinitionDetails
            // 
            this.gbxColourDefinitionDetails.Controls.Add(this.button2);
            this.gbxColourDefinitionDetails.Controls.Add(this.btnCreateColourFile);
            this.gbxColourDefinitionDetails.Controls.Add(this.btnLoadColourFile);
            this.gbxColourDefinitionDetails.Controls.Add(this.lblColourDescription);
            this.gbxColourDefinitionDetails.Controls.Add(this.tbxColourDescription);
            this.gbxColourDefinitionDetails.Location = new System.Drawing.Point(7, 497);
            this.gbxColourDefinitionDetails.Name = "gbxColourDefinitionDetails";
            this.gbxColourDefinitionDetails.Size = new System.Drawing.Size(630, 73);
            this.gbxColourDefinitionDetails.TabIndex = 8;
            this.gbxColourDefinitionDetails.TabStop = false;
            this.gbxColourDefinitionDetails.Text = "Colour Definition Details";
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(461, 136);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(96, 28);
            this.button2.TabIndex = 247;
            this.button2.Text = "Create Program";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // btnCreateColourFile
            // 
            this.btnCreateColourFile.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlText;
            this.btnCreateColourFile.FlatAppearance.BorderSize = 0;
            this.btnCreateColourFile.Image = global::CharacterDesignerNS.Properties.Resources.SaveLarge;
            this.btnCreateColourFile.Location = new System.Drawing.Point(577, 19);
            this.btnCreateColourFile.Margin = new System.Windows.Forms.Padding(0);
            this.btnCreateColourFile.Name = "btnCreateColourFile";
            this.btnCreateColourFile.Size = new System.Drawing.Size(45, 45);
            this.btnCreateColourFile.TabIndex = 11;
            this.btnCreateColourFile.UseVisualStyleBackColor = true;
            this.btnCreateColourFile.Click += new System.EventHandler(this.btnCreateColourFile_Click);
            // 
            // btnLoadColourFile
            // 
            this.btnLoadColourFile.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlText;
            this.btnLoadColourFile.FlatAppearance.BorderSize = 0;
            this.btnLoadColourFile.Image = global::CharacterDesignerNS.Properties.Resources.LoadLarge;
            this.btnLoadColourFile.Location = new System.Drawing.Point(527, 19);
            this.btnLoadColourFile.Margin = new System.Windows.Forms.Padding(0);
            this.btnLoadColourFile.Name = "btnLoadColourFile";
            this.btnLoadColourFile.Size = new System.Drawing.Size(45, 45);
            this.btnLoadColourFile.TabIndex = 10;
            this.btnLoadColourFile.UseVisualStyleBackColor = true;
            this.btnLoadColourFile.Click += new System.EventHandler(this.btnLoadColourFile_Click);
            // 
            // lblColourDescription
            // 
            this.lblColourDescription.AutoSize = true;
            this.lblColourDescription.Location = new System.Drawing.Point(6, 22);
            this.lblColourDescription.Name = "lblColourDescription";
            this.lblColourDescription.Size = new System.Drawing.Size(63, 13);
            this.lblColourDescription.TabIndex = 18;
            this.lblColourDescription.Text = "Description:";
            // 
            // tbxColourDescription
            // 
            this.tbxColourDescription.Location = new System.Drawing.Point(70, 19);
            this.tbxColourDescription.Multiline = true;
            this.tbxColourDescription.Name = "tbxColourDescription";
            this.tbxColourDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbxColourDescription.Size = new System.Drawing.Size(450, 45);
            this.tbxColourDescription.TabIndex = 9;
            // 
            // gbxControls
            // 
            this.gbxControls.Controls.Add(this.cbxTarget);
            this.gbxControls.Controls.Add(this.cbxBorder);
            this.gbxControls.Controls.Add(this.lblBorder);
            this.gbxControls.Controls.Add(this.lblTarget);
            this.gbxControls.Controls.Add(this.btnInvertAllPixels);
            this.gbxControls.Controls.Add(this.btnSwapAllColours);
            this.gbxControls.Controls.Add(this.btnReplicateAllColours);
            this.gbxControls.Controls.Add(this.btnClearAllPixels);
            this.gbxControls.Location = new System.Drawing.Point(7, 285);
            this.gbxControls.Name = "gbxControls";
            this.gbxControls.Size = new System.Drawing.Size(226, 125);
            this.gbxControls.TabIndex = 1;
            this.gbxControls.TabStop = false;
            this.gbxControls.Text = "Character Set Controls";
            // 
            // cbxTarget
            // 
            this.cbxTarget.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxTarget.FormattingEnabled = true;
            this.cbxTarget.Items.AddRange(new object[] {
            "ZX80",
            "ZX81"});
            this.cbxTarget.Location = new System.Drawing.Point(54, 20);
            this.cbxTarget.Name = "cbxTarget";
            this.cbxTarget.Size = new System.Drawing.Size(56, 21);
            this.cbxTarget.TabIndex = 0;
            this.cbxTarget.SelectedIndexChanged += new System.EventHandler(this.cbxTarget_SelectedIndexChanged);
            // 
            // cbxBorder
            // 
            this.cbxBorder.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbxBorder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxBorder.FormattingEnabled = true;
            this.cbxBorder.ItemHeight = 15;
            this.cbxBorder.Items.AddRange(new object[] {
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
            this.cbxBorder.Location = new System.Drawing.Point(161, 20);
            this.cbxBorder.MaxDropDownItems = 16;
            this.cbxBorder.Name = "cbxBorder";
            this.cbxBorder.Size = new System.Drawing.Size(56, 21);
            this.cbxBorder.TabIndex = 4;
            this.cbxBorder.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cbxColour_DrawItem);
            // 
            // lblBorder
            // 
            this.lblBorder.Location = new System.Drawing.Point(116, 23);
            this.lblBorder.Name = "lblBorder";
            this.lblBorder.Size = new System.Drawing.Size(47, 17);
            this.lblBorder.TabIndex = 254;
            this.lblBorder.Text = "Border:";
            this.lblBorder.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTarget
            // 
            this.lblTarget.Location = new System.Drawing.Point(8, 23);
            this.lblTarget.Name = "lblTarget";
            this.lblTarget.Size = new System.Drawing.Size(47, 17);
            this.lblTarget.TabIndex = 255;
            this.lblTarget.Text = "Target:";
            this.lblTarget.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnInvertAllPixels
            // 
            this.btnInvertAllPixels.Location = new System.Drawing.Point(8, 86);
            this.btnInvertAllPixels.Name = "btnInvertAllPixels";
            this.btnInvertAllPixels.Size = new System.Drawing.Size(102, 30);
            this.btnInvertAllPixels.TabIndex = 2;
            this.btnInvertAllPixels.Text = "Invert Pixels";
            this.btnInvertAllPixels.UseVisualStyleBackColor = true;
            this.btnInvertAllPixels.Click += new System.EventHandler(this.btnInvertAllPixels_Click);
            // 
            // btnSwapAllColours
            // 
            this.btnSwapAllColours.Location = new System.Drawing.Point(116, 86);
            this.btnSwapAllColours.Name = "btnSwapAllColours";
            this.btnSwapAllColours.Size = new System.Drawing.Size(102, 30);
            this.btnSwapAllColours.TabIndex = 6;
            this.btnSwapAllColours.Text = "Swap Colours";
            this.btnSwapAllColours.UseVisualStyleBackColor = true;
            this.btnSwapAllColours.Click += new System.EventHandler(this.btnSwapAllColours_Click);
            // 
            // btnReplicateAllColours
            // 
            this.btnReplicateAllColours.Location = new System.Drawing.Point(116, 49);
            this.btnReplicateAllColours.Name = "btnReplicateAllColours";
            this.btnReplicateAllColours.Size = new System.Drawing.Size(102, 30);
            this.btnReplicateAllColours.TabIndex = 5;
            this.btnReplicateAllColours.Text = "Replicate Colours";
            this.btnReplicateAllColours.UseVisualStyleBackColor = true;
            this.btnReplicateAllColours.Click += new System.EventHandler(this.btnReplicateAllColours_Click);
            // 
            // btnClearAllPixels
            // 
            this.btnClearAllPixels.Location = new System.Drawing.Point(8, 49);
            this.btnClearAllPixels.Name = "btnClearAllPixels";
            this.btnClearAllPixels.Size = new System.Drawing.Size(102, 30);
            this.btnClearAllPixels.TabIndex = 1;
            this.btnClearAllPixels.Text = "Clear Pixels";
            this.btnClearAllPixels.UseVisualStyleBackColor = true;
            this.btnClearAllPixels.Click += new System.EventHandler(this.btnClearAllPixels_Click);
            // 
            // btnResetAllData
            // 
            this.btnResetAllData.Location = new System.Drawing.Point(8, 18);
            this.btnResetAllData.Name = "btnResetAllData";
            this.btnResetAllData.Size = new System.Drawing.Size(66, 36);
            this.btnResetAllData.TabIndex = 18;
            this.btnResetAllData.Text = "All";
            this.btnResetAllData.UseVisualStyleBackColor = true;
            this.btnResetAllData.Click += new System.EventHandler(this.btnResetAllData_Click);
            // 
            // gbxProgramDetails
            // 
            this.gbxProgramDetails.Controls.Add(this.btnDiscardProgramFile);
            this.gbxProgramDetails.Controls.Add(this.btnLoadProgramFile);
            this.gbxProgramDetails.Controls.Add(this.button3);
            this.gbxProgramDetails.Controls.Add(this.tbxProgramFileName);
            this.gbxProgramDetails.Controls.Add(this.lblProgramFileName);
            this.gbxProgramDetails.Controls.Add(this.tbxProgramFile);
            this.gbxProgramDetails.Controls.Add(this.lblProgramFile);
            this.gbxProgramDetails.Location = new System.Drawing.Point(7, 576);
            this.gbxProgramDetails.Name = "gbxProgramDetails";
            this.gbxProgramDetails.Size = new System.Drawing.Size(630, 73);
            this.gbxProgramDetails.TabIndex = 12;
            this.gbxProgramDetails.TabStop = false;
            this.gbxProgramDetails.Text = "Program Details";
            // 
            // btnDiscardProgramFile
            // 
            this.btnDiscardProgramFile.Enabled = false;
            this.btnDiscardProgramFile.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlText;
            this.btnDiscardProgramFile.FlatAppearance.BorderSize = 0;
            this.btnDiscardProgramFile.Image = global::CharacterDesignerNS.Properties.Resources.DeleteLarge;
            this.btnDiscardProgramFile.Location = new System.Drawing.Point(577, 19);
            this.btnDiscardProgramFile.Margin = new System.Windows.Forms.Padding(0);
            this.btnDiscardProgramFile.Name = "btnDiscardProgramFile";
            this.btnDiscardProgramFile.Size = new System.Drawing.Size(45, 45);
            this.btnDiscardProgramFile.TabIndex = 16;
            this.btnDiscardProgramFile.UseVisualStyleBackColor = true;
            this.btnDiscardProgramFile.Click += new System.EventHandler(this.btnDiscardProgramFile_Click);
            // 
            // btnLoadProgramFile
            // 
            this.btnLoadProgramFile.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlText;
            this.btnLoadProgramFile.FlatAppearance.BorderSize = 0;
            this.btnLoadProgramFile.Image = global::CharacterDesignerNS.Properties.Resources.LoadLarge;
            this.btnLoadProgramFile.Location = new System.Drawing.Point(527, 19);
            this.btnLoadProgramFile.Margin = new System.Windows.Forms.Padding(0);
            this.btnLoadProgramFile.Name = "btnLoadProgramFile";
            this.btnLoadProgramFile.Size = new System.Drawing.Size(45, 45);
            this.btnLoadProgramFile.TabIndex = 15;
            this.btnLoadProgramFile.UseVisualStyleBackColor = true;
            this.btnLoadProgramFile.Click += new System.EventHandler(this.btnLoadProgramFile_Click);
            // 
            // button3
            // 
            this.button3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.button3.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlText;
            this.button3.FlatAppearance.BorderSize = 0;
            this.button3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button3.Location = new System.Drawing.Point(601, 19);
            this.button3.Margin = new System.Windows.Forms.Padding(0);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(20, 20);
            this.button3.TabIndex = 22;
            this.button3.TabStop = false;
            this.button3.UseVisualStyleBackColor = true;
            // 
            // tbxProgramFileName
            // 
            this.tbxProgramFileName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbxProgramFileName.Location = new System.Drawing.Point(70, 44);
            this.tbxProgramFileName.Name = "tbxProgramFileName";
            this.tbxProgramFileName.Size = new System.Drawing.Size(450, 20);
            this.tbxProgramFileName.TabIndex = 14;
            // 
            // lblProgramFileName
            // 
            this.lblProgramFileName.AutoSize = true;
            this.lblProgramFileName.Location = new System.Drawing.Point(6, 47);
            this.lblProgramFileName.Name = "lblProgramFileName";
            this.lblProgramFileName.Size = new System.Drawing.Size(57, 13);
            this.lblProgramFileName.TabIndex = 19;
            this.lblProgramFileName.Text = "File Name:";
            // 
            // tbxProgramFile
            // 
            this.tbxProgramFile.Location = new System.Drawing.Point(70, 19);
            this.tbxProgramFile.Name = "tbxProgramFile";
            this.tbxProgramFile.ReadOnly = true;
            this.tbxProgramFile.Size = new System.Drawing.Size(450, 20);
            this.tbxProgramFile.TabIndex = 13;
            this.tbxProgramFile.TabStop = false;
            // 
            // lblProgramFile
            // 
            this.lblProgramFile.AutoSize = true;
            this.lblProgramFile.Location = new System.Drawing.Point(6, 22);
            this.lblProgramFile.Name = "lblProgramFile";
            this.lblProgramFile.Size = new System.Drawing.Size(26, 13);
            this.lblProgramFile.TabIndex = 0;
            this.lblProgramFile.Text = "File:";
            // 
            // btnCreateProgram
            // 
            this.btnCreateProgram.Location = new System.Drawing.Point(294, 18);
            this.btnCreateProgram.Name = "btnCreateProgram";
            this.btnCreateProgram.Size = new System.Drawing.Size(95, 36);
            this.btnCreateProgram.TabIndex = 27;
            this.btnCreateProgram.Text = "Create";
            this.btnCreateProgram.UseVisualStyleBackColor = true;
            this.btnCreateProgram.Click += new System.EventHandler(this.btnCreateOutput_Click);
            // 
            // gbxCreate
            // 
            this.gbxCreate.Controls.Add(this.pbxInfo);
            this.gbxCreate.Controls.Add(this.lblIRegister);
            this.gbxCreate.Controls.Add(this.cbxIRegister);
            this.gbxCreate.Controls.Add(this.lblOutputFormat);
            this.gbxCreate.Controls.Add(this.cbxOutputFormat);
            this.gbxCreate.Controls.Add(this.cbxOutputProgramFile);
            this.gbxCreate.Controls.Add(this.cbxOutputColourLoader);
            this.gbxCreate.Controls.Add(this.cbxOutputCharacterLoader);
            this.gbxCreate.Controls.Add(this.btnCreateProgram);
            this.gbxCreate.Location = new System.Drawing.Point(240, 655);
            this.gbxCreate.Name = "gbxCreate";
            this.gbxCreate.Size = new System.Drawing.Size(397, 62);
            this.gbxCreate.TabIndex = 21;
            this.gbxCreate.TabStop = false;
            this.gbxCreate.Text = "Output";
            // 
            // pbxInfo
            // 
            this.pbxInfo.BackColor = System.Drawing.Color.Transparent;
            this.pbxInfo.Image = global::CharacterDesignerNS.Properties.Resources.Info;
            this.pbxInfo.Location = new System.Drawing.Point(229, 19);
            this.pbxInfo.Name = "pbxInfo";
            this.pbxInfo.Size = new System.Drawing.Size(10, 10);
            this.pbxInfo.TabIndex = 30;
            this.pbxInfo.TabStop = false;
            this.pbxInfo.Click += new System.EventHandler(this.pbxInfo_Click);
            // 
            // lblIRegister
            // 
            this.lblIRegister.AutoSize = true;
            this.lblIRegister.Location = new System.Drawing.Point(246, 17);
            this.lblIRegister.Name = "lblIRegister";
            this.lblIRegister.Size = new System.Drawing.Size(36, 13);
            this.lblIRegister.TabIndex = 29;
            this.lblIRegister.Text = "I Reg:";
            // 
            // cbxIRegister
            // 
            this.cbxIRegister.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxIRegister.FormattingEnabled = true;
            this.cbxIRegister.Location = new System.Drawing.Point(247, 32);
            this.cbxIRegister.Name = "cbxIRegister";
            this.cbxIRegister.Size = new System.Drawing.Size(42, 21);
            this.cbxIRegister.TabIndex = 26;
            // 
            // lblOutputFormat
            // 
            this.lblOutputFormat.AutoSize = true;
            this.lblOutputFormat.Location = new System.Drawing.Point(182, 17);
            this.lblOutputFormat.Name = "lblOutputFormat";
            this.lblOutputFormat.Size = new System.Drawing.Size(42, 13);
            this.lblOutputFormat.TabIndex = 27;
            this.lblOutputFormat.Text = "Format:";
            // 
            // cbxOutputFormat
            // 
            this.cbxOutputFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxOutputFormat.FormattingEnabled = true;
            this.cbxOutputFormat.Items.AddRange(new object[] {
            "QS",
            "Chr64",
            "Chr128"});
            this.cbxOutputFormat.Location = new System.Drawing.Point(183, 32);
            this.cbxOutputFormat.Name = "cbxOutputFormat";
            this.cbxOutputFormat.Size = new System.Drawing.Size(58, 21);
            this.cbxOutputFormat.TabIndex = 25;
            this.cbxOutputFormat.SelectedIndexChanged += new System.EventHandler(this.cbxOutputFormat_SelectedIndexChanged);
            // 
            // cbxOutputProgramFile
            // 
            this.cbxOutputProgramFile.Appearance = System.Windows.Forms.Appearance.Button;
            this.cbxOutputProgramFile.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.cbxOutputProgramFile.Location = new System.Drawing.Point(124, 18);
            this.cbxOutputProgramFile.Name = "cbxOutputProgramFile";
            this.cbxOutputProgramFile.Size = new System.Drawing.Size(54, 36);
            this.cbxOutputProgramFile.TabIndex = 24;
            this.cbxOutputProgramFile.Text = "Program File";
            this.cbxOutputProgramFile.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbxOutputProgramFile.UseVisualStyleBackColor = true;
            this.cbxOutputProgramFile.CheckedChanged += new System.EventHandler(this.cbxOutputProgramFile_CheckedChanged);
            // 
            // cbxOutputColourLoader
            // 
            this.cbxOutputColourLoader.Appearance = System.Windows.Forms.Appearance.Button;
            this.cbxOutputColourLoader.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.cbxOutputColourLoader.Checked = true;
            this.cbxOutputColourLoader.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxOutputColourLoader.Location = new System.Drawing.Point(66, 18);
            this.cbxOutputColourLoader.Name = "cbxOutputColourLoader";
            this.cbxOutputColourLoader.Size = new System.Drawing.Size(54, 36);
            this.cbxOutputColourLoader.TabIndex = 23;
            this.cbxOutputColourLoader.Text = "Colour Loader";
            this.cbxOutputColourLoader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbxOutputColourLoader.UseVisualStyleBackColor = true;
            this.cbxOutputColourLoader.CheckedChanged += new System.EventHandler(this.cbxOutputColourLoader_CheckedChanged);
            // 
            // cbxOutputCharacterLoader
            // 
            this.cbxOutputCharacterLoader.Appearance = System.Windows.Forms.Appearance.Button;
            this.cbxOutputCharacterLoader.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.cbxOutputCharacterLoader.Checked = true;
            this.cbxOutputCharacterLoader.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxOutputCharacterLoader.Location = new System.Drawing.Point(8, 18);
            this.cbxOutputCharacterLoader.Name = "cbxOutputCharacterLoader";
            this.cbxOutputCharacterLoader.Size = new System.Drawing.Size(54, 36);
            this.cbxOutputCharacterLoader.TabIndex = 22;
            this.cbxOutputCharacterLoader.Text = "UDG Loader";
            this.cbxOutputCharacterLoader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbxOutputCharacterLoader.UseVisualStyleBackColor = true;
            this.cbxOutputCharacterLoader.CheckedChanged += new System.EventHandler(this.cbxOutputCharacterLoader_CheckedChanged);
            // 
            // gbxReset
            // 
            this.gbxReset.Controls.Add(this.btnRemoveAllColours);
            this.gbxReset.Controls.Add(this.btnRestoreAllPixels);
            this.gbxReset.Controls.Add(this.btnResetAllData);
            this.gbxReset.Location = new System.Drawing.Point(7, 655);
            this.gbxReset.Name = "gbxReset";
            this.gbxReset.Size = new System.Drawing.Size(226, 62);
            this.gbxReset.TabIndex = 17;
            this.gbxReset.TabStop = false;
            this.gbxReset.Text = "Reset Data";
            // 
            // btnRemoveAllColours
            // 
            this.btnRemoveAllColours.Location = new System.Drawing.Point(152, 18);
            this.btnRemoveAllColours.Name = "btnRemoveAllColours";
            this.btnRemoveAllColours.Size = new System.Drawing.Size(66, 36);
            this.btnRemoveAllColours.TabIndex = 20;
            this.btnRemoveAllColours.Text = "Colours";
            this.btnRemoveAllColours.UseVisualStyleBackColor = true;
            this.btnRemoveAllColours.Click += new System.EventHandler(this.btnRemoveAllColours_Click);
            // 
            // btnRestoreAllPixels
            // 
            this.btnRestoreAllPixels.Location = new System.Drawing.Point(80, 18);
            this.btnRestoreAllPixels.Name = "btnRestoreAllPixels";
            this.btnRestoreAllPixels.Size = new System.Drawing.Size(66, 36);
            this.btnRestoreAllPixels.TabIndex = 19;
            this.btnRestoreAllPixels.Text = "Pixels";
            this.btnRestoreAllPixels.UseVisualStyleBackColor = true;
            this.btnRestoreAllPixels.Click += new System.EventHandler(this.btnDefaultAllPixels_Click);
            // 
            // CharacterSelector
            // 
            this.CharacterSelector.InkData = new byte[] {
        ((byte)(0)),
        ((byte)(0)),
        ((byte)(0)),
        ((byte)(0)),
        ((byte)(0)),
        ((byte)(0)),
        ((byte)(0)),
        ((byte)(0))};
            this.CharacterSelector.Location = new System.Drawing.Point(241, 9);
            this.CharacterSelector.Name = "CharacterSelector";
            this.CharacterSelector.PaperData = new byte[] {
        ((byte)(15)),
        ((byte)(15)),
        ((byte)(15)),
        ((byte)(15)),
        ((byte)(15)),
        ((byte)(15)),
        ((byte)(15)),
        ((byte)(15))};
            this.CharacterSelector.PixelData = new byte[] {
        ((byte)(0)),
        ((byte)(0)),
        ((byte)(0)),
        ((byte)(0)),
        ((byte)(0)),
        ((byte)(0)),
        ((byte)(0)),
        ((byte)(0))};
            this.CharacterSelector.Size = new System.Drawing.Size(398, 379);
            this.CharacterSelector.TabIndex = 2;
            this.CharacterSelector.TabStop = false;
            // 
            // CharacterEditor
            // 
            this.CharacterEditor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.CharacterEditor.Enabled = false;
            this.CharacterEditor.InkData = new byte[] {
        ((byte)(0)),
        ((byte)(0)),
        ((byte)(0)),
        ((byte)(0)),
        ((byte)(0)),
        ((byte)(0)),
        ((byte)(0)),
        ((byte)(0))};
            this.CharacterEditor.Location = new System.Drawing.Point(7, 11);
            this.CharacterEditor.Name = "CharacterEditor";
            this.CharacterEditor.PaperData = new byte[] {
        ((byte)(15)),
        ((byte)(15)),
        ((byte)(15)),
        ((byte)(15)),
        ((byte)(15)),
        ((byte)(15)),
        ((byte)(15)),
        ((byte)(15))};
            this.CharacterEditor.PixelData = new byte[] {
        ((byte)(0)),
        ((byte)(0)),
        ((byte)(0)),
        ((byte)(0)),
        ((byte)(0)),
        ((byte)(0)),
        ((byte)(0)),
        ((byte)(0))};
            this.CharacterEditor.Size = new System.Drawing.Size(226, 268);
            this.CharacterEditor.TabIndex = 0;
            this.CharacterEditor.TabStop = false;
            // 
            // CharacterDesigner
            // 
            this.AllowDrop = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(644, 724);
            this.Controls.Add(this.gbxReset);
            this.Controls.Add(this.gbxCreate);
            this.Controls.Add(this.gbxControls);
            this.Controls.Add(this.gbxCharacterDefinitionDetails);
            this.Controls.Add(this.lblCharacterCode);
            this.Controls.Add(this.cbxShowColours);
            this.Controls.Add(this.CharacterSelector);
            this.Controls.Add(this.CharacterEditor);
            this.Controls.Add(this.gbxProgramDetails);
            this.Controls.Add(this.gbxColourDefinitionDetails);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "CharacterDesigner";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Chroma Program Enhancement Creator";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CharacterDesigner_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.CharacterDesigner_FormClosed);
            this.Load += new System.EventHandler(this.CharacterDesigner_Load);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.CharacterDesigner_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.CharacterDesigner_DragEnter);
            this.DragOver += new System.Windows.Forms.DragEventHandler(this.CharacterDesigner_DragEnter);
            this.gbxCharacterDefinitionDetails.ResumeLayout(false);
            this.gbxCharacterDefinitionDetails.PerformLayout();
            this.gbxColourDefinitionDetails.ResumeLayout(false);
            this.gbxColourDefinitionDetails.PerformLayout();
            this.gbxControls.ResumeLayout(false);
            this.gbxProgramDetails.ResumeLayout(false);
            this.gbxProgramDetails.PerformLayout();
            this.gbxCreate.ResumeLayout(false);
            this.gbxCreate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxInfo)).EndInit();
            this.gbxReset.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblOutputFormat;
        private System.Windows.Forms.ComboBox cbxOutputFormat;
        private System.Windows.Forms.ComboBox cbxIRegister;
        private System.Windows.Forms.Label lblIRegister;
        private System.Windows.Forms.PictureBox pbxInfo;
    }
}
