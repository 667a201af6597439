namespace BombTheBoats
{
    partial class Form_CreateMyShips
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_CreateMyShips));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.TB_MessageToOpp = new System.Windows.Forms.TextBox();
            this.btn_Continue = new System.Windows.Forms.Button();
            this.btn_AcceptOceanLayout = new System.Windows.Forms.Button();
            this.LB_Calculate = new System.Windows.Forms.Label();
            this.btn_RebuildShips = new System.Windows.Forms.Button();
            this.LB_SizeError = new System.Windows.Forms.Label();
            this.LB_Rows = new System.Windows.Forms.Label();
            this.LB_Cols = new System.Windows.Forms.Label();
            this.LB_Message = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(45, 10);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(606, 84);
            this.pictureBox1.TabIndex = 3;
            this.pictureBox1.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.TB_MessageToOpp);
            this.panel1.Controls.Add(this.btn_Continue);
            this.panel1.Controls.Add(this.btn_AcceptOceanLayout);
            this.panel1.Controls.Add(this.LB_Calculate);
            this.panel1.Controls.Add(this.btn_RebuildShips);
            this.panel1.Controls.Add(this.LB_SizeError);
            this.panel1.Controls.Add(this.LB_Rows);
            this.panel1.Controls.Add(this.LB_Cols);
            this.panel1.Location = new System.Drawing.Point(44, 95);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(607, 138);
            this.panel1.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 71);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(332, 13);
            this.label1.TabIndex = 21;
            this.label1.Text = "Message to Opponent:  (Perhaps a message to play at a preset time!)";
            // 
            // TB_MessageToOpp
            // 
            this.TB_MessageToOpp.Location = new System.Drawing.Point(8, 91);
            this.TB_MessageToOpp.Multiline = true;
            this.TB_MessageToOpp.Name = "TB_MessageToOpp";
            this.TB_MessageToOpp.Size = new System.Drawing.Size(596, 37);
            this.TB_MessageToOpp.TabIndex = 20;
            // 
            // btn_Continue
            // 
            this.btn_Continue.Location = new System.Drawing.Point(113, 34);
            this.btn_Continue.Name = "btn_Continue";
            this.btn_Continue.Size = new System.Drawing.Size(97, 23);
            this.btn_Continue.TabIndex = 19;
            this.btn_Continue.Text = "Continue";
            this.btn_Continue.UseVisualStyleBackColor = true;
            this.btn_Continue.Click += new System.EventHandler(this.btn_Continue_Click);
            // 
            // btn_AcceptOceanLayout
            // 
            this.btn_AcceptOceanLayout.Location = new System.Drawing.Point(274, 7);
            this.btn_AcceptOceanLayout.Name = "btn_AcceptOceanLayout";
            this.btn_AcceptOceanLayout.Size = new System.Drawing.Size(166, 23);
            this.btn_AcceptOceanLayout.TabIndex = 18;
            this.btn_AcceptOceanLayout.Text = "Accept Ocean Layout";
            this.btn_AcceptOceanLayout.UseVisualStyleBackColor = true;
            this.btn_AcceptOceanLayout.Click += new System.EventHandler(this.btn_AcceptOceanLayout_Click);
            // 
            // LB_Calculate
            // 
            this.LB_Calculate.AutoSize = true;
            this.LB_Calculate.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LB_Calculate.ForeColor = System.Drawing.Color.Red;
            this.LB_Calculate.Location = new System.Drawing.Point(216, 39);
            this.LB_Calculate.Name = "LB_Calculate";
            this.LB_Calculate.Size = new System.Drawing.Size(254, 20);
            this.LB_Calculate.TabIndex = 17;
            this.LB_Calculate.Text = "Randomly re-positioning Boats";
            // 
            // btn_RebuildShips
            // 
            this.btn_RebuildShips.Location = new System.Drawing.Point(130, 7);
            this.btn_RebuildShips.Name = "btn_RebuildShips";
            this.btn_RebuildShips.Size = new System.Drawing.Size(115, 23);
            this.btn_RebuildShips.TabIndex = 15;
            this.btn_RebuildShips.Text = "Reposition Boats";
            this.btn_RebuildShips.UseVisualStyleBackColor = true;
            this.btn_RebuildShips.Click += new System.EventHandler(this.btn_RebuildShips_Click);
            // 
            // LB_SizeError
            // 
            this.LB_SizeError.AutoSize = true;
            this.LB_SizeError.Location = new System.Drawing.Point(116, 78);
            this.LB_SizeError.Name = "LB_SizeError";
            this.LB_SizeError.Size = new System.Drawing.Size(0, 13);
            this.LB_SizeError.TabIndex = 14;
            // 
            // LB_Rows
            // 
            this.LB_Rows.AutoSize = true;
            this.LB_Rows.Location = new System.Drawing.Point(35, 34);
            this.LB_Rows.Name = "LB_Rows";
            this.LB_Rows.Size = new System.Drawing.Size(56, 13);
            this.LB_Rows.TabIndex = 9;
            this.LB_Rows.Text = "# of Rows";
            // 
            // LB_Cols
            // 
            this.LB_Cols.AutoSize = true;
            this.LB_Cols.Location = new System.Drawing.Point(35, 12);
            this.LB_Cols.Name = "LB_Cols";
            this.LB_Cols.Size = new System.Drawing.Size(69, 13);
            this.LB_Cols.TabIndex = 8;
            this.LB_Cols.Text = "# of Columns";
            // 
            // LB_Message
            // 
            this.LB_Message.AutoSize = true;
            this.LB_Message.ForeColor = System.Drawing.Color.Red;
            this.LB_Message.Location = new System.Drawing.Point(42, 236);
            this.LB_Message.Name = "LB_Message";
            this.LB_Message.Size = new System.Drawing.Size(35, 13);
            this.LB_Message.TabIndex = 19;
            this.LB_Message.Text = "label1";
            // 
            // Form_CreateMyShips
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(692, 319);
            this.Controls.Add(this.LB_Message);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pictureBox1);
            this.Name = "Form_CreateMyShips";
            this.Text = "Create My Ships";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label LB_Calculate;
        private System.Windows.Forms.Button btn_RebuildShips;
        private System.Windows.Forms.Label LB_SizeError;
        private System.Windows.Forms.Label LB_Rows;
        private System.Windows.Forms.Label LB_Cols;
        private System.Windows.Forms.Button btn_AcceptOceanLayout;
        private System.Windows.Forms.Label LB_Message;
        private System.Windows.Forms.Button btn_Continue;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox TB_MessageToOpp;
    }
}
