namespace BombTheBoats
{
    partial class Form_TopPlayerScores
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.LV_TopPlayers = new System.Windows.Forms.ListView();
            this.CH_UserName = new System.Windows.Forms.ColumnHeader();
            this.CH_GamesWon = new System.Windows.Forms.ColumnHeader();
            this.CH_GamesLost = new System.Windows.Forms.ColumnHeader();
            this.LB_Message = new System.Windows.Forms.Label();
            this.btn_Close = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // LV_TopPlayers
            // 
            this.LV_TopPlayers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.CH_UserName,
            this.CH_GamesWon,
            this.CH_GamesLost});
            this.LV_TopPlayers.FullRowSelect = true;
            this.LV_TopPlayers.Location = new System.Drawing.Point(12, 12);
            this.LV_TopPlayers.MultiSelect = false;
            this.LV_TopPlayers.Name = "LV_TopPlayers";
            this.LV_TopPlayers.Size = new System.Drawing.Size(360, 250);
            this.LV_TopPlayers.TabIndex = 0;
            this.LV_TopPlayers.UseCompatibleStateImageBehavior = false;
            this.LV_TopPlayers.View = System.Windows.Forms.View.Details;
            this.LV_TopPlayers.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.LV_TopPlayers_ColumnClick);
            // 
            // CH_UserName
            // 
            this.CH_UserName.Text = "Player";
            this.CH_UserName.Width = 180;
            // 
            // CH_GamesWon
            // 
            this.CH_GamesWon.Text = "Games Won";
            this.CH_GamesWon.Width = 80;
            // 
            // CH_GamesLost
            // 
            this.CH_GamesLost.Text = "Games Lost";
            this.CH_GamesLost.Width = 80;
            // 
            // LB_Message
            // 
            this.LB_Message.AutoSize = true;
            this.LB_Message.ForeColor = System.Drawing.Color.Red;
            this.LB_Message.Location = new System.Drawing.Point(12, 270);
            this.LB_Message.Name = "LB_Message";
            this.LB_Message.TabIndex = 1;
            // 
            // btn_Close
            // 
            this.btn_Close.Location = new System.Drawing.Point(297, 290);
            this.btn_Close.Name = "btn_Close";
            this.btn_Close.Size = new System.Drawing.Size(75, 23);
            this.btn_Close.TabIndex = 2;
            this.btn_Close.Text = "Close";
            this.btn_Close.UseVisualStyleBackColor = true;
            this.btn_Close.Click += new System.EventHandler(this.btn_Close_Click);
            // 
            // Form_TopPlayerScores
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 325);
            this.Controls.Add(this.btn_Close);
            this.Controls.Add(this.LB_Message);
            this.Controls.Add(this.LV_TopPlayers);
            this.Name = "Form_TopPlayerScores";
            this.Text = "Top Winners";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ListView LV_TopPlayers;
        private System.Windows.Forms.ColumnHeader CH_UserName;
        private System.Windows.Forms.ColumnHeader CH_GamesWon;
        private System.Windows.Forms.ColumnHeader CH_GamesLost;
        private System.Windows.Forms.Label LB_Message;
        private System.Windows.Forms.Button btn_Close;
    }
}
