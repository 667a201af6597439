namespace BombTheBoats
{
    partial class Form_SignIn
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_SignIn));
            this.LB_UserName = new System.Windows.Forms.Label();
            this.LB_PW = new System.Windows.Forms.Label();
            this.tb_UserName = new System.Windows.Forms.TextBox();
            this.tb_Password = new System.Windows.Forms.TextBox();
            this.btn_SignIn_Go = new System.Windows.Forms.Button();
            this.lb_Message = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel_Select = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.RB_PlayOnline = new System.Windows.Forms.RadioButton();
            this.RB_PlayComputer = new System.Windows.Forms.RadioButton();
            this.LB_Register = new System.Windows.Forms.Label();
            this.btn_Register = new System.Windows.Forms.Button();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.overviewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TB_Overview = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel_Select.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // LB_UserName
            // 
            this.LB_UserName.AutoSize = true;
            this.LB_UserName.Location = new System.Drawing.Point(241, 122);
            this.LB_UserName.Name = "LB_UserName";
            this.LB_UserName.Size = new System.Drawing.Size(60, 13);
            this.LB_UserName.TabIndex = 0;
            this.LB_UserName.Text = "User Name";
            this.LB_UserName.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // LB_PW
            // 
            this.LB_PW.AutoSize = true;
            this.LB_PW.Location = new System.Drawing.Point(248, 147);
            this.LB_PW.Name = "LB_PW";
            this.LB_PW.Size = new System.Drawing.Size(53, 13);
            this.LB_PW.TabIndex = 1;
            this.LB_PW.Text = "Password";
            this.LB_PW.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // tb_UserName
            // 
            this.tb_UserName.Location = new System.Drawing.Point(302, 119);
            this.tb_UserName.MaxLength = 25;
            this.tb_UserName.Name = "tb_UserName";
            this.tb_UserName.Size = new System.Drawing.Size(203, 20);
            this.tb_UserName.TabIndex = 2;
            // 
            // tb_Password
            // 
            this.tb_Password.Location = new System.Drawing.Point(303, 144);
            this.tb_Password.MaxLength = 25;
            this.tb_Password.Name = "tb_Password";
            this.tb_Password.PasswordChar = '*';
            this.tb_Password.Size = new System.Drawing.Size(202, 20);
            this.tb_Password.TabIndex = 3;
            // 
            // btn_SignIn_Go
            // 
            this.btn_SignIn_Go.Location = new System.Drawing.Point(303, 170);
            this.btn_SignIn_Go.Name = "btn_SignIn_Go";
            this.btn_SignIn_Go.Size = new System.Drawing.Size(75, 23);
            this.btn_SignIn_Go.TabIndex = 4;
            this.btn_SignIn_Go.Text = "Sign In";
            this.btn_SignIn_Go.UseVisualStyleBackColor = true;
            this.btn_SignIn_Go.Click += new System.EventHandler(this.btn_SignIn_Go_Click);
            // 
            // lb_Message
            // 
            this.lb_Message.AutoSize = true;
            this.lb_Message.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_Message.ForeColor = System.Drawing.Color.Red;
            this.lb_Message.Location = new System.Drawing.Point(228, 201);
            this.lb_Message.Name = "lb_Message";
            this.lb_Message.Size = new System.Drawing.Size(57, 15);
            this.lb_Message.TabIndex = 5;
            this.lb_Message.Text = "messag";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(32, 26);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(606, 84);
            this.pictureBox1.TabIndex = 6;
            this.pictureBox1.TabStop = false;
            // 
            // panel_Select
            // 
            this.panel_Select.Controls.Add(this.label1);
            this.panel_Select.Controls.Add(this.RB_PlayOnline);
            this.panel_Select.Controls.Add(this.RB_PlayComputer);
            this.panel_Select.Location = new System.Drawing.Point(52, 121);
            this.panel_Select.Name = "panel_Select";
            this.panel_Select.Size = new System.Drawing.Size(140, 68);
            this.panel_Select.TabIndex = 7;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(2, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Select one !";
            // 
            // RB_PlayOnline
            // 
            this.RB_PlayOnline.AutoSize = true;
            this.RB_PlayOnline.Location = new System.Drawing.Point(19, 45);
            this.RB_PlayOnline.Name = "RB_PlayOnline";
            this.RB_PlayOnline.Size = new System.Drawing.Size(81, 17);
            this.RB_PlayOnline.TabIndex = 1;
            this.RB_PlayOnline.Text = "Play Online ";
            this.RB_PlayOnline.UseVisualStyleBackColor = true;
            this.RB_PlayOnline.CheckedChanged += new System.EventHandler(this.RB_PlayOnline_CheckedChanged);
            // 
            // RB_PlayComputer
            // 
            this.RB_PlayComputer.AutoSize = true;
            this.RB_PlayComputer.Location = new System.Drawing.Point(19, 22);
            this.RB_PlayComputer.Name = "RB_PlayComputer";
            this.RB_PlayComputer.Size = new System.Drawing.Size(93, 17);
            this.RB_PlayComputer.TabIndex = 0;
            this.RB_PlayComputer.Text = "Play Computer";
            this.RB_PlayComputer.UseVisualStyleBackColor = true;
            this.RB_PlayComputer.CheckedChanged += new System.EventHandler(this.RB_PlayComputer_CheckedChanged);
            // 
            // LB_Register
            // 
            this.LB_Register.AutoSize = true;
            this.LB_Register.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LB_Register.Location = new System.Drawing.Point(47, 199);
            this.LB_Register.Name = "LB_Register";
            this.LB_Register.Size = new System.Drawing.Size(168, 13);
            this.LB_Register.TabIndex = 8;
            this.LB_Register.Text = "No Account? Click Register!";
            // 
            // btn_Register
            // 
            this.btn_Register.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_Register.Location = new System.Drawing.Point(57, 216);
            this.btn_Register.Name = "btn_Register";
            this.btn_Register.Size = new System.Drawing.Size(95, 36);
            this.btn_Register.TabIndex = 9;
            this.btn_Register.Text = "Register";
            this.btn_Register.UseVisualStyleBackColor = true;
            this.btn_Register.Click += new System.EventHandler(this.btn_Register_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem,
            this.overviewToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(669, 24);
            this.menuStrip1.TabIndex = 10;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(48, 20);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // overviewToolStripMenuItem
            // 
            this.overviewToolStripMenuItem.Name = "overviewToolStripMenuItem";
            this.overviewToolStripMenuItem.Size = new System.Drawing.Size(65, 20);
            this.overviewToolStripMenuItem.Text = "Overview";
            this.overviewToolStripMenuItem.Click += new System.EventHandler(this.overviewToolStripMenuItem_Click);
            // 
            // TB_Overview
            // 
            this.TB_Overview.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TB_Overview.Location = new System.Drawing.Point(231, 220);
            this.TB_Overview.Multiline = true;
            this.TB_Overview.Name = "TB_Overview";
            this.TB_Overview.ReadOnly = true;
            this.TB_Overview.Size = new System.Drawing.Size(300, 20);
            this.TB_Overview.TabIndex = 11;
            this.TB_Overview.Visible = false;
            // 
            // Form_SignIn
            // 
            this.AcceptButton = this.btn_SignIn_Go;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(669, 272);
            this.Controls.Add(this.TB_Overview);
            this.Controls.Add(this.btn_Register);
            this.Controls.Add(this.LB_Register);
            this.Controls.Add(this.panel_Select);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lb_Message);
            this.Controls.Add(this.btn_SignIn_Go);
            this.Controls.Add(this.tb_Password);
            this.Controls.Add(this.tb_UserName);
            this.Controls.Add(this.LB_PW);
            this.Controls.Add(this.LB_UserName);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form_SignIn";
            this.Text = "SignIn Form";
            this.Load += new System.EventHandler(this.Form_SignIn_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel_Select.ResumeLayout(false);
            this.panel_Select.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label LB_UserName;
        private System.Windows.Forms.Label LB_PW;
        private System.Windows.Forms.TextBox tb_UserName;
        private System.Windows.Forms.TextBox tb_Password;
        private System.Windows.Forms.Button btn_SignIn_Go;
        private System.Windows.Forms.Label lb_Message;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel panel_Select;
        private System.Windows.Forms.RadioButton RB_PlayOnline;
        private System.Windows.Forms.RadioButton RB_PlayComputer;
        private System.Windows.Forms.Label LB_Register;
        private System.Windows.Forms.Button btn_Register;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem overviewToolStripMenuItem;
        private System.Windows.Forms.TextBox TB_Overview;
        private System.Windows.Forms.Label label1;
    }
}
