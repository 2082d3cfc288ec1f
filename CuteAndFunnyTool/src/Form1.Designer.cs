namespace CuteAndFunnyTool
{
    partial class Form1
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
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
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            label1 = new Label();
            label2 = new Label();
            label3 = new Label();
            label4 = new Label();
            normalImage = new PictureBox();
            label5 = new Label();
            normalButton = new Button();
            shadowBrightButton = new Button();
            label6 = new Label();
            shadowBrightImage = new PictureBox();
            shadowButton = new Button();
            label7 = new Label();
            shadowImage = new PictureBox();
            label8 = new Label();
            skinBox = new ComboBox();
            label9 = new Label();
            showHatCheckbox = new CheckBox();
            showBagCheckbox = new CheckBox();
            hideCostumeCheckbox = new CheckBox();
            showBackpackCheckbox = new CheckBox();
            saveButton = new Button();
            modNameInput = new TextBox();
            label10 = new Label();
            clearButton = new Button();
            loadButton = new Button();
            showBandageCheckbox = new CheckBox();
            showTailCheckbox = new CheckBox();

            ((System.ComponentModel.ISupportInitialize)normalImage).BeginInit();
            ((System.ComponentModel.ISupportInitialize)shadowBrightImage).BeginInit();
            ((System.ComponentModel.ISupportInitialize)shadowImage).BeginInit();
            SuspendLayout();

            label1.AutoSize = true;
            label1.ForeColor = SystemColors.ControlLightLight;
            label1.Location = new Point(12, 499);
            label1.Name = "label1";
            label1.Size = new Size(134, 30);
            label1.TabIndex = 0;
            label1.Text = "TextureMod Generator\r\nfor CuteAndFunnyHook\r\n";

            label2.AutoSize = true;
            label2.ForeColor = SystemColors.ControlLightLight;
            label2.Location = new Point(430, 514);
            label2.Name = "label2";
            label2.Size = new Size(106, 15);
            label2.TabIndex = 1;
            label2.Text = "Discord: exampleuser";

            label3.AutoSize = true;
            label3.ForeColor = SystemColors.ControlLightLight;
            label3.Location = new Point(465, 496);
            label3.Name = "label3";
            label3.Size = new Size(71, 15);
            label3.TabIndex = 2;
            label3.Text = "UC: ExampleUser";

            this.label4.AutoSize = true;
            this.label4.Font = new Font("Segoe UI", 14.25F, FontStyle.Regular, GraphicsUnit.Point);
            this.label4.ForeColor = SystemColors.ControlLightLight;
            this.label4.Location = new Point(12, 9);
            this.label4.Name = "label4";
            this.label4.Size = new Size(85, 25);
            this.label4.TabIndex = 3;
            this.label4.Text = "Textures:";

            this.normalImage.Location = new Point(30, 65);
            this.normalImage.Name = "normalImage";
            this.normalImage.Size = new Size(100, 100);
            this.normalImage.SizeMode = PictureBoxSizeMode.Zoom;
            this.normalImage.TabIndex = 4;
            this.normalImage.TabStop = false;

            this.label5.AutoSize = true;
            this.label5.ForeColor = SystemColors.ControlLightLight;
            this.label5.Location = new Point(57, 46);
            this.label5.Name = "label5";
            this.label5.Size = new Size(47, 15);
            this.label5.TabIndex = 5;
            this.label5.Text = "Normal";

            this.normalButton.ForeColor = SystemColors.InfoText;
            this.normalButton.Location = new Point(43, 171);
            this.normalButton.Name = "normalButton";
            this.normalButton.Size = new Size(75, 23);
            this.normalButton.TabIndex = 6;
            this.normalButton.Text = "Add";
            this.normalButton.UseVisualStyleBackColor = true;
            this.normalButton.Click += normalButton_Click;

            this.shadowBrightButton.ForeColor = SystemColors.InfoText;
            this.shadowBrightButton.Location = new Point(430, 171);
            this.shadowBrightButton.Name = "shadowBrightButton";
            this.shadowBrightButton.Size = new Size(75, 23);
            this.shadowBrightButton.TabIndex = 9;
            this.shadowBrightButton.Text = "Add";
            this.shadowBrightButton.UseVisualStyleBackColor = true;
            this.shadowBrightButton.Click += shadowBrightButton_Click;

            this.label6.AutoSize = true;
            this.label6.ForeColor = SystemColors.ControlLightLight;
            this.label6.Location = new Point(427, 46);
            this.label6.Name = "label6";
            this.label6.Size = new Size(81, 15);
            this.label6.TabIndex = 8;
            this.label6.Text = "ShadowBright";

            this.shadowBrightImage.Location = new Point(417, 65);
            this.shadowBrightImage.Name = "shadowBrightImage";
            this.shadowBrightImage.Size = new Size(100, 100);
            this.shadowBrightImage.SizeMode = PictureBoxSizeMode.Zoom;
            this.shadowBrightImage.TabIndex = 7;
            this.shadowBrightImage.TabStop = false;

            this.shadowButton.ForeColor = SystemColors.InfoText;
            this.shadowButton.Location = new Point(236, 171);
            this.shadowButton.Name = "shadowButton";
            this.shadowButton.Size = new Size(75, 23);
            this.shadowButton.TabIndex = 12;
            this.shadowButton.Text = "Add";
            this.shadowButton.UseVisualStyleBackColor = true;
            this.shadowButton.Click += shadowButton_Click;

            this.label7.AutoSize = true;
            this.label7.ForeColor = SystemColors.ControlLightLight;
            this.label7.Location = new Point(250, 46);
            this.label7.Name = "label7";
            this.label7.Size = new Size(49, 15);
            this.label7.TabIndex = 11;
            this.label7.Text = "Shadow";

            this.shadowImage.Location = new Point(223, 65);
            this.shadowImage.Name = "shadowImage";
            this.shadowImage.Size = new Size(100, 100);
            this.shadowImage.SizeMode = PictureBoxSizeMode.Zoom;
            this.shadowImage.TabIndex = 10;
            this.shadowImage.TabStop = false;

            this.label8.AutoSize = true;
            this.label8.Font = new Font("Segoe UI", 14.25F, FontStyle.Regular, GraphicsUnit.Point);
            this.label8.ForeColor = SystemColors.ControlLightLight;
            this.label8.Location = new Point(12, 211);
            this.label8.Name = "label8";
            this.label8.Size = new Size(83, 25);
            this.label8.TabIndex = 13;
            this.label8.Text = "Settings:";

            this.skinBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.skinBox.FormattingEnabled = true;
            this.skinBox.Items.AddRange(new object[] { "Witch", "Necromancer", "Vampire", "Maid", "SailorSuit", "Swimsuit", "BearMuppet", "Bunny", "MidnightKitty", "ChineseDress", "Nurse", "Tania", "Monica", "Vanessa", "BlackCat", "DragonPrincess", "KnittedUniform", "LandMineGirl" });
            this.skinBox.Location = new Point(30, 265);
            this.skinBox.MaxDropDownItems = 11;
            this.skinBox.Name = "skinBox";
            this.skinBox.Size = new Size(121, 23);
            this.skinBox.TabIndex = 14;
            this.skinBox.SelectedIndexChanged += skinBox_SelectedIndexChanged;

            this.label9.AutoSize = true;
            this.label9.ForeColor = SystemColors.ControlLightLight;
            this.label9.Location = new Point(75, 247);
            this.label9.Name = "label9";
            this.label9.Size = new Size(29, 15);
            this.label9.TabIndex = 15;
            this.label9.Text = "Skin";

            this.showHatCheckbox.AutoSize = true;
            this.showHatCheckbox.Checked = true;
            this.showHatCheckbox.CheckState = CheckState.Checked;
            this.showHatCheckbox.Font = new Font("Segoe UI", 11.25F, FontStyle.Regular, GraphicsUnit.Point);
            this.showHatCheckbox.Location = new Point(220, 265);
            this.showHatCheckbox.Name = "showHatCheckbox";
            this.showHatCheckbox.Size = new Size(92, 24);
            this.showHatCheckbox.TabIndex = 16;
            this.showHatCheckbox.Text = "Show Hat";
            this.showHatCheckbox.UseVisualStyleBackColor = true;

            this.showBagCheckbox.AutoSize = true;
            this.showBagCheckbox.Checked = true;
            this.showBagCheckbox.CheckState = CheckState.Checked;
            this.showBagCheckbox.Font = new Font("Segoe UI", 11.25F, FontStyle.Regular, GraphicsUnit.Point);
            this.showBagCheckbox.ForeColor = SystemColors.ControlLightLight;
            this.showBagCheckbox.Location = new Point(372, 265);
            this.showBagCheckbox.Name = "showBagCheckbox";
            this.showBagCheckbox.Size = new Size(94, 24);
            this.showBagCheckbox.TabIndex = 17;
            this.showBagCheckbox.Text = "Show Bag";
            this.showBagCheckbox.UseVisualStyleBackColor = true;

            this.hideCostumeCheckbox.AutoSize = true;
            this.hideCostumeCheckbox.Enabled = false;
            this.hideCostumeCheckbox.Font = new Font("Segoe UI", 11.25F, FontStyle.Regular, GraphicsUnit.Point);
            this.hideCostumeCheckbox.Location = new Point(220, 295);
            this.hideCostumeCheckbox.Name = "hideCostumeCheckbox";
            this.hideCostumeCheckbox.Size = new Size(122, 24);
            this.hideCostumeCheckbox.TabIndex = 18;
            this.hideCostumeCheckbox.Text = "Hide Costume";
            this.hideCostumeCheckbox.UseVisualStyleBackColor = true;

            this.showBackpackCheckbox.AutoSize = true;
            this.showBackpackCheckbox.Enabled = false;
            this.showBackpackCheckbox.Font = new Font("Segoe UI", 11.25F, FontStyle.Regular, GraphicsUnit.Point);
            this.showBackpackCheckbox.Location = new Point(372, 295);
            this.showBackpackCheckbox.Name = "showBackpackCheckbox";
            this.showBackpackCheckbox.Size = new Size(130, 24);
            this.showBackpackCheckbox.TabIndex = 19;
            this.showBackpackCheckbox.Text = "Show Backpack";
            this.showBackpackCheckbox.UseVisualStyleBackColor = true;

            this.saveButton.ForeColor = SystemColors.ControlText;
            this.saveButton.Location = new Point(92, 451);
            this.saveButton.Name = "saveButton";
            this.saveButton.RightToLeft = RightToLeft.No;
            this.saveButton.Size = new Size(117, 34);
            this.saveButton.TabIndex = 20;
            this.saveButton.Text = "Save";
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += saveButton_Click;

            this.modNameInput.Location = new Point(196, 396);
            this.modNameInput.Name = "modNameInput";
            this.modNameInput.Size = new Size(163, 23);
            this.modNameInput.TabIndex = 22;

            this.label10.AutoSize = true;
            this.label10.ForeColor = SystemColors.ControlLightLight;
            this.label10.Location = new Point(244, 368);
            this.label10.Name = "label10";
            this.label10.Size = new Size(67, 15);
            this.label10.TabIndex = 23;
            this.label10.Text = "Mod Name";

            this.clearButton.ForeColor = SystemColors.ControlText;
            this.clearButton.Location = new Point(349, 451);
            this.clearButton.Name = "clearButton";
            this.clearButton.RightToLeft = RightToLeft.No;
            this.clearButton.Size = new Size(117, 34);
            this.clearButton.TabIndex = 24;
            this.clearButton.Text = "Clear";
            this.clearButton.UseVisualStyleBackColor = true;
            this.clearButton.Click += clearButton_Click;

            this.loadButton.ForeColor = SystemColors.ControlText;
            this.loadButton.Location = new Point(220, 451);
            this.loadButton.Name = "loadButton";
            this.loadButton.RightToLeft = RightToLeft.No;
            this.loadButton.Size = new Size(117, 34);
            this.loadButton.TabIndex = 25;
            this.loadButton.Text = "Load";
            this.loadButton.UseVisualStyleBackColor = true;
            this.loadButton.Click += loadButton_Click;

            this.showBandageCheckbox.AutoSize = true;
            this.showBandageCheckbox.Enabled = false;
            this.showBandageCheckbox.Font = new Font("Segoe UI", 11.25F, FontStyle.Regular, GraphicsUnit.Point);
            this.showBandageCheckbox.Location = new Point(220, 324);
            this.showBandageCheckbox.Name = "showBandageCheckbox";
            this.showBandageCheckbox.Size = new Size(127, 24);
            this.showBandageCheckbox.TabIndex = 26;
            this.showBandageCheckbox.Text = "Show Bandage";
            this.showBandageCheckbox.UseVisualStyleBackColor = true;

            this.showTailCheckbox.AutoSize = true;
            this.showTailCheckbox.Enabled = false;
            this.showTailCheckbox.Font = new Font("Segoe UI", 11.25F, FontStyle.Regular, GraphicsUnit.Point);
            this.showTailCheckbox.Location = new Point(372, 325);
            this.showTailCheckbox.Name = "showTailCheckbox";
            this.showTailCheckbox.Size = new Size(90, 24);
            this.showTailCheckbox.TabIndex = 27;
            this.showTailCheckbox.Text = "Show Tail";
            this.showTailCheckbox.UseVisualStyleBackColor = true;

            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(48, 48, 48);
            ClientSize = new Size(548, 538);
            Controls.Add(showTailCheckbox);
            Controls.Add(showBandageCheckbox);
            Controls.Add(loadButton);
            Controls.Add(clearButton);
            Controls.Add(label10);
            Controls.Add(modNameInput);
            Controls.Add(saveButton);
            Controls.Add(showBackpackCheckbox);
            Controls.Add(hideCostumeCheckbox);
            Controls.Add(showBagCheckbox);
            Controls.Add(showHatCheckbox);
            Controls.Add(label9);
            Controls.Add(skinBox);
            Controls.Add(label8);
            Controls.Add(shadowButton);
            Controls.Add(label7);
            Controls.Add(shadowImage);
            Controls.Add(shadowBrightButton);
            Controls.Add(label6);
            Controls.Add(shadowBrightImage);
            Controls.Add(normalButton);
            Controls.Add(label5);
            Controls.Add(normalImage);
            Controls.Add(label4);
            Controls.Add(label3);
            Controls.Add(label2);
            Controls.Add(label1);
            ForeColor = SystemColors.ControlLightLight;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            Name = "Form1";
            Text = "CuteAndFunnyTool v1.1";
            Load += Form1_Load;

            ((System.ComponentModel.ISupportInitialize)normalImage).EndInit();
            ((System.ComponentModel.ISupportInitialize)shadowBrightImage).EndInit();
            ((System.ComponentModel.ISupportInitialize)shadowImage).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private PictureBox normalImage;
        private Label label5;
        private Button normalButton;
        private Button shadowBrightButton;
        private Label label6;
        private PictureBox shadowBrightImage;
        private Button shadowButton;
        private Label label7;
        private PictureBox shadowImage;
        private Label label8;
        private ComboBox skinBox;
        private Label label9;
        private CheckBox showHatCheckbox;
        private CheckBox showBagCheckbox;
        private CheckBox hideCostumeCheckbox;
        private CheckBox showBackpackCheckbox;
        private Button saveButton;
        private TextBox modNameInput;
        private Label label10;
        private Button clearButton;
        private Button loadButton;
        private CheckBox showBandageCheckbox;
        private CheckBox showTailCheckbox;
    }
}
