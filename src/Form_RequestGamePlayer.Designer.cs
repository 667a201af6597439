namespace BombTheBoats
{
    partial class Form_RequestGamePlayer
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_RequestGamePlayer));
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.LB_Message = new System.Windows.Forms.Label();
            this.CB_MyStateOnly = new System.Windows.Forms.CheckBox();
            this.CB_MyCityOnly = new System.Windows.Forms.CheckBox();
            this.CB_MyAgeRange = new System.Windows.Forms.CheckBox();
            this.LV_PlayersList = new System.Windows.Forms.ListView();
            this.CH_UserName = new System.Windows.Forms.ColumnHeader();
            this.CH_Name = new System.Windows.Forms.ColumnHeader();
            this.CH_City = new System.Windows.Forms.ColumnHeader();
            this.CH_State = new System.Windows.Forms.ColumnHeader();
            this.CH_AgeRange = new System.Windows.Forms.ColumnHeader();
            this.CH_Last_UpDt = new System.Windows.Forms.ColumnHeader();
            this.btn_Continue = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(248, 63);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(219, 18);
            this.label1.TabIndex = 4;
            this.label1.Text = "Select a player to play this game";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(53, 4);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(606, 84);
            this.pictureBox1.TabIndex = 5;
            this.pictureBox1.TabStop = false;
            // 
            // LB_Message
            // 
            this.LB_Message.AutoSize = true;
            this.LB_Message.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LB_Message.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.LB_Message.Location = new System.Drawing.Point(45, 345);
            this.LB_Message.Name = "LB_Message";
            this.LB_Message.Size = new System.Drawing.Size(72, 16);
            this.LB_Message.TabIndex = 7;
            this.LB_Message.Text = "message";
            // 
            // CB_MyStateOnly
            // 
            this.CB_MyStateOnly.AutoSize = true;
            this.CB_MyStateOnly.Location = new System.Drawing.Point(382, 103);
            this.CB_MyStateOnly.Name = "CB_MyStateOnly";
            this.CB_MyStateOnly.Size = new System.Drawing.Size(119, 22);
            this.CB_MyStateOnly.TabIndex = 8;
            this.CB_MyStateOnly.Text = "My State Only";
            this.CB_MyStateOnly.UseVisualStyleBackColor = true;
            this.CB_MyStateOnly.CheckedChanged += new System.EventHandler(this.CB_MyStateOnly_CheckedChanged);
            // 
            // CB_MyCityOnly
            // 
            this.CB_MyCityOnly.AutoSize = true;
            this.CB_MyCityOnly.Location = new System.Drawing.Point(238, 103);
            this.CB_MyCityOnly.Name = "CB_MyCityOnly";
            this.CB_MyCityOnly.Size = new System.Drawing.Size(110, 22);
            this.CB_MyCityOnly.TabIndex = 9;
            this.CB_MyCityOnly.Text = "My City Only";
            this.CB_MyCityOnly.UseVisualStyleBackColor = true;
            this.CB_MyCityOnly.CheckedChanged += new System.EventHandler(this.CB_MyCityOnly_CheckedChanged);
            // 
            // CB_MyAgeRange
            // 
            this.CB_MyAgeRange.AutoSize = true;
            this.CB_MyAgeRange.Location = new System.Drawing.Point(53, 103);
            this.CB_MyAgeRange.Name = "CB_MyAgeRange";
            this.CB_MyAgeRange.Size = new System.Drawing.Size(156, 22);
            this.CB_MyAgeRange.TabIndex = 10;
            this.CB_MyAgeRange.Text = "My Age Group Only";
            this.CB_MyAgeRange.UseVisualStyleBackColor = true;
            this.CB_MyAgeRange.CheckedChanged += new System.EventHandler(this.CB_MyAgeRange_CheckedChanged);
            // 
            // LV_PlayersList
            // 
            this.LV_PlayersList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.LV_PlayersList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.CH_UserName,
            this.CH_Name,
            this.CH_City,
            this.CH_State,
            this.CH_AgeRange,
            this.CH_Last_UpDt});
            this.LV_PlayersList.FullRowSelect = true;
            this.LV_PlayersList.Location = new System.Drawing.Point(12, 131);
            this.LV_PlayersList.MultiSelect = false;
            this.LV_PlayersList.Name = "LV_PlayersList";
            this.LV_PlayersList.Size = new System.Drawing.Size(686, 211);
            this.LV_PlayersList.TabIndex = 20;
            this.LV_PlayersList.UseCompatibleStateImageBehavior = false;
            this.LV_PlayersList.SelectedIndexChanged += new System.EventHandler(this.LV_PlayersList_SelectedIndexChanged);
            // 
            // CH_UserName
            // 
            this.CH_UserName.Text = "UserName";
            this.CH_UserName.Width = 150;
            // 
            // CH_Name
            // 
            this.CH_Name.Text = "Name";
            this.CH_Name.Width = 150;
            // 
            // CH_City
            // 
            this.CH_City.Text = "City";
            this.CH_City.Width = 150;
            // 
            // CH_State
            // 
            this.CH_State.Text = "State";
            this.CH_State.Width = 90;
            // 
            // CH_AgeRange
            // 
            this.CH_AgeRange.Text = "Age Range";
            this.CH_AgeRange.Width = 70;
            // 
            // CH_Last_UpDt
            // 
            this.CH_Last_UpDt.Text = "Last Played";
            this.CH_Last_UpDt.Width = 80;
            // 
            // btn_Continue
            // 
            this.btn_Continue.Location = new System.Drawing.Point(507, 94);
            this.btn_Continue.Name = "btn_Continue";
            this.btn_Continue.Size = new System.Drawing.Size(173, 31);
            this.btn_Continue.TabIndex = 21;
            this.btn_Continue.Text = "Continue Selected";
            this.btn_Continue.UseVisualStyleBackColor = true;
            this.btn_Continue.Visible = false;
            this.btn_Continue.Click += new System.EventHandler(this.btn_Continue_Click);
            // 
            // Form_RequestGamePlayer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(710, 370);
            this.Controls.Add(this.btn_Continue);
            this.Controls.Add(this.LV_PlayersList);
            this.Controls.Add(this.CB_MyAgeRange);
            this.Controls.Add(this.CB_MyCityOnly);
            this.Controls.Add(this.CB_MyStateOnly);
            this.Controls.Add(this.LB_Message);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "Form_RequestGamePlayer";
            this.Text = "Request Player for Game Form";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label LB_Message;
        private System.Windows.Forms.CheckBox CB_MyStateOnly;
        private System.Windows.Forms.CheckBox CB_MyCityOnly;
        private System.Windows.Forms.CheckBox CB_MyAgeRange;
        private System.Windows.Forms.ListView LV_PlayersList;
        private System.Windows.Forms.ColumnHeader CH_UserName;
        private System.Windows.Forms.ColumnHeader CH_Name;
        private System.Windows.Forms.ColumnHeader CH_City;
        private System.Windows.Forms.ColumnHeader CH_State;
        private System.Windows.Forms.ColumnHeader CH_AgeRange;
        private System.Windows.Forms.ColumnHeader CH_Last_UpDt;
        private System.Windows.Forms.Button btn_Continue;
    }
}
