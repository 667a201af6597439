namespace BombTheBoats
{
    partial class Form_SignUp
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
            this.LB_ScreenName = new System.Windows.Forms.Label();
            this.TB_ScreenName = new System.Windows.Forms.TextBox();
            this.LB_PW = new System.Windows.Forms.Label();
            this.TB_PW = new System.Windows.Forms.TextBox();
            this.LB_FirstName = new System.Windows.Forms.Label();
            this.TB_FirstName = new System.Windows.Forms.TextBox();
            this.LB_EmailAddr = new System.Windows.Forms.Label();
            this.TB_EmailAddr = new System.Windows.Forms.TextBox();
            this.LB_City = new System.Windows.Forms.Label();
            this.TB_City = new System.Windows.Forms.TextBox();
            this.LB_StateCode = new System.Windows.Forms.Label();
            this.listBox_StateCode = new System.Windows.Forms.ListBox();
            this.LB_Ages = new System.Windows.Forms.Label();
            this.listBox_Ages = new System.Windows.Forms.ListBox();
            this.btn_SignUp = new System.Windows.Forms.Button();
            this.LB_EditMsg = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // LB_ScreenName
            // 
            this.LB_ScreenName.AutoSize = true;
            this.LB_ScreenName.Location = new System.Drawing.Point(12, 15);
            this.LB_ScreenName.Name = "LB_ScreenName";
            this.LB_ScreenName.TabIndex = 0;
            this.LB_ScreenName.Text = "Screen name (UserName):";
            // 
            // TB_ScreenName
            // 
            this.TB_ScreenName.Location = new System.Drawing.Point(12, 31);
            this.TB_ScreenName.MaxLength = 35;
            this.TB_ScreenName.Name = "TB_ScreenName";
            this.TB_ScreenName.Size = new System.Drawing.Size(300, 20);
            this.TB_ScreenName.TabIndex = 1;
            // 
            // LB_PW
            // 
            this.LB_PW.AutoSize = true;
            this.LB_PW.Location = new System.Drawing.Point(12, 60);
            this.LB_PW.Name = "LB_PW";
            this.LB_PW.TabIndex = 2;
            this.LB_PW.Text = "Password";
            // 
            // TB_PW
            // 
            this.TB_PW.Location = new System.Drawing.Point(12, 76);
            this.TB_PW.MaxLength = 25;
            this.TB_PW.Name = "TB_PW";
            this.TB_PW.PasswordChar = '*';
            this.TB_PW.Size = new System.Drawing.Size(300, 20);
            this.TB_PW.TabIndex = 3;
            // 
            // LB_FirstName
            // 
            this.LB_FirstName.AutoSize = true;
            this.LB_FirstName.Location = new System.Drawing.Point(12, 105);
            this.LB_FirstName.Name = "LB_FirstName";
            this.LB_FirstName.TabIndex = 4;
            this.LB_FirstName.Text = "Name (For safety 1st Initial + Last Name)";
            // 
            // TB_FirstName
            // 
            this.TB_FirstName.Location = new System.Drawing.Point(12, 121);
            this.TB_FirstName.MaxLength = 25;
            this.TB_FirstName.Name = "TB_FirstName";
            this.TB_FirstName.Size = new System.Drawing.Size(300, 20);
            this.TB_FirstName.TabIndex = 5;
            // 
            // LB_EmailAddr
            // 
            this.LB_EmailAddr.AutoSize = true;
            this.LB_EmailAddr.Location = new System.Drawing.Point(12, 150);
            this.LB_EmailAddr.Name = "LB_EmailAddr";
            this.LB_EmailAddr.TabIndex = 6;
            this.LB_EmailAddr.Text = "Email Address (used to send Game Request Notices)";
            // 
            // TB_EmailAddr
            // 
            this.TB_EmailAddr.Location = new System.Drawing.Point(12, 166);
            this.TB_EmailAddr.MaxLength = 80;
            this.TB_EmailAddr.Name = "TB_EmailAddr";
            this.TB_EmailAddr.Size = new System.Drawing.Size(300, 20);
            this.TB_EmailAddr.TabIndex = 7;
            // 
            // LB_City
            // 
            this.LB_City.AutoSize = true;
            this.LB_City.Location = new System.Drawing.Point(12, 195);
            this.LB_City.Name = "LB_City";
            this.LB_City.TabIndex = 8;
            this.LB_City.Text = "My City or Town";
            // 
            // TB_City
            // 
            this.TB_City.Location = new System.Drawing.Point(12, 211);
            this.TB_City.MaxLength = 35;
            this.TB_City.Name = "TB_City";
            this.TB_City.Size = new System.Drawing.Size(300, 20);
            this.TB_City.TabIndex = 9;
            // 
            // LB_StateCode
            // 
            this.LB_StateCode.AutoSize = true;
            this.LB_StateCode.Location = new System.Drawing.Point(330, 15);
            this.LB_StateCode.Name = "LB_StateCode";
            this.LB_StateCode.TabIndex = 10;
            this.LB_StateCode.Text = "My State";
            // 
            // listBox_StateCode
            // 
            this.listBox_StateCode.Location = new System.Drawing.Point(330, 31);
            this.listBox_StateCode.Name = "listBox_StateCode";
            this.listBox_StateCode.Size = new System.Drawing.Size(160, 160);
            this.listBox_StateCode.TabIndex = 11;
            this.listBox_StateCode.SelectedIndexChanged += new System.EventHandler(this.listBox_StateCode_SelectedIndexChanged);
            // 
            // LB_Ages
            // 
            this.LB_Ages.AutoSize = true;
            this.LB_Ages.Location = new System.Drawing.Point(500, 15);
            this.LB_Ages.Name = "LB_Ages";
            this.LB_Ages.TabIndex = 12;
            this.LB_Ages.Text = "Please high-lite your age range";
            // 
            // listBox_Ages
            // 
            this.listBox_Ages.Location = new System.Drawing.Point(500, 31);
            this.listBox_Ages.Name = "listBox_Ages";
            this.listBox_Ages.Size = new System.Drawing.Size(160, 75);
            this.listBox_Ages.TabIndex = 13;
            this.listBox_Ages.SelectedIndexChanged += new System.EventHandler(this.listBox_Ages_SelectedIndexChanged);
            // 
            // btn_SignUp
            // 
            this.btn_SignUp.Location = new System.Drawing.Point(12, 245);
            this.btn_SignUp.Name = "btn_SignUp";
            this.btn_SignUp.Size = new System.Drawing.Size(120, 23);
            this.btn_SignUp.TabIndex = 14;
            this.btn_SignUp.Text = "Sign Me Up";
            this.btn_SignUp.UseVisualStyleBackColor = true;
            this.btn_SignUp.Click += new System.EventHandler(this.btn_SignUp_Click);
            // 
            // LB_EditMsg
            // 
            this.LB_EditMsg.AutoSize = true;
            this.LB_EditMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LB_EditMsg.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.LB_EditMsg.Location = new System.Drawing.Point(140, 250);
            this.LB_EditMsg.Name = "LB_EditMsg";
            this.LB_EditMsg.TabIndex = 15;
            // 
            // Form_SignUp
            // 
            this.AcceptButton = this.btn_SignUp;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(680, 285);
            this.Controls.Add(this.LB_ScreenName);
            this.Controls.Add(this.TB_ScreenName);
            this.Controls.Add(this.LB_PW);
            this.Controls.Add(this.TB_PW);
            this.Controls.Add(this.LB_FirstName);
            this.Controls.Add(this.TB_FirstName);
            this.Controls.Add(this.LB_EmailAddr);
            this.Controls.Add(this.TB_EmailAddr);
            this.Controls.Add(this.LB_City);
            this.Controls.Add(this.TB_City);
            this.Controls.Add(this.LB_StateCode);
            this.Controls.Add(this.listBox_StateCode);
            this.Controls.Add(this.LB_Ages);
            this.Controls.Add(this.listBox_Ages);
            this.Controls.Add(this.btn_SignUp);
            this.Controls.Add(this.LB_EditMsg);
            this.Name = "Form_SignUp";
            this.Text = "Sign Up for Bomb The Boats";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label LB_ScreenName;
        private System.Windows.Forms.TextBox TB_ScreenName;
        private System.Windows.Forms.Label LB_PW;
        private System.Windows.Forms.TextBox TB_PW;
        private System.Windows.Forms.Label LB_FirstName;
        private System.Windows.Forms.TextBox TB_FirstName;
        private System.Windows.Forms.Label LB_EmailAddr;
        private System.Windows.Forms.TextBox TB_EmailAddr;
        private System.Windows.Forms.Label LB_City;
        private System.Windows.Forms.TextBox TB_City;
        private System.Windows.Forms.Label LB_StateCode;
        private System.Windows.Forms.ListBox listBox_StateCode;
        private System.Windows.Forms.Label LB_Ages;
        private System.Windows.Forms.ListBox listBox_Ages;
        private System.Windows.Forms.Button btn_SignUp;
        private System.Windows.Forms.Label LB_EditMsg;
    }
}
