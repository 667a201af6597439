/*
 * Lets a signed-in player view and change their own row in the Players table. The constructor
 * builds the controls, then LoadTheForm fills the age and state lists and copies the row for
 * Class_Globals.Vars.sg_PlayerUserName into the boxes. The two list handlers keep sAgeRange and
 * sStateCode in step with the chosen items. On save, CheckTheFields screens the inputs, the email
 * is checked against other players, and then one parameterized UPDATE writes the fields back,
 * keyed on the global user name. LB_EditMsg carries every error, and an empty label is also how
 * the code tells that no step has failed yet.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace BombTheBoats
{
    /// <summary>
    /// Edit-account dialog. CheckTheFields and FillTheLists are internal static so another form can
    /// reuse them by passing in its own controls.
    /// </summary>
    public class Form_EDitMyAccount : Form
    {
        /// <summary>
        /// Shows validation and database errors. Its Text being "" is tested before each database
        /// step as the signal that nothing has failed so far.
        /// </summary>
        private Label LB_EditMsg;
        private ListBox listBox_StateCode;
        private Label label9;
        private TextBox TB_Overview;
        private TextBox TB_PW;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private Label label7;
        private TextBox TB_EmailAddr;
        private ToolStripMenuItem overviewToolStripMenuItem;
        private Label label8;
        private TextBox TB_City;
        private TextBox TB_FirstName;
        private Button btn_SaveChanges;
        private ListBox listBox_Ages;
        private Label label6;
        private Label label5;
        private Label label4;
        private Label LB_nm;
        private TextBox TB_ScreenName;
        private Label label2;
        private Label label1;
        private PictureBox pictureBox1;
        private MenuStrip menuStrip1;
        private Label label3;
        private Label LB_LastUpDt;

        /// <summary>
        /// Hold the full text of the chosen list item, such as "CA..California" or " 1-10 yrs". ""
        /// means nothing is chosen yet, and CheckTheFields rejects that.
        /// </summary>
        private string sAgeRange;
        private string sStateCode;

        private IContainer components = null;

        /// <summary>
        /// InitializeComponent must run first, because LoadTheForm writes into the controls it
        /// creates. The two selections are cleared before the load so that a player with no stored
        /// row still starts with nothing chosen.
        /// </summary>
        public Form_EDitMyAccount()
        {
            InitializeComponent();

            sAgeRange = "";
            sStateCode = "";
            LoadTheForm();
        }

        /// <summary>
        /// Releases the designer's component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout and event wiring. TB_ScreenName is read-only and TB_Overview is hidden.
        /// Save looks up the row by the global user name, not by anything typed in this box.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Form_EDitMyAccount));
            LB_EditMsg = new Label();
            listBox_StateCode = new ListBox();
            label9 = new Label();
            TB_Overview = new TextBox();
            TB_PW = new TextBox();
            aboutToolStripMenuItem = new ToolStripMenuItem();
            label7 = new Label();
            TB_EmailAddr = new TextBox();
            overviewToolStripMenuItem = new ToolStripMenuItem();
            label8 = new Label();
            TB_City = new TextBox();
            TB_FirstName = new TextBox();
            btn_SaveChanges = new Button();
            listBox_Ages = new ListBox();
            label6 = new Label();
            label5 = new Label();
            label4 = new Label();
            LB_nm = new Label();
            TB_ScreenName = new TextBox();
            label2 = new Label();
            label1 = new Label();
            pictureBox1 = new PictureBox();
            menuStrip1 = new MenuStrip();
            label3 = new Label();
            LB_LastUpDt = new Label();
            ((ISupportInitialize)pictureBox1).BeginInit();
            menuStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // LB_EditMsg
            // 
            LB_EditMsg.AutoSize = true;
            LB_EditMsg.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            LB_EditMsg.ForeColor = Color.FromArgb(192, 0, 0);
            LB_EditMsg.Location = new Point(180, 357);
            LB_EditMsg.Name = "LB_EditMsg";
            LB_EditMsg.Size = new Size(41, 13);
            LB_EditMsg.TabIndex = 46;
            LB_EditMsg.Text = "label8";
            // 
            // listBox_StateCode
            // 
            listBox_StateCode.FormattingEnabled = true;
            listBox_StateCode.Location = new Point(212, 302);
            listBox_StateCode.Name = "listBox_StateCode";
            listBox_StateCode.Size = new Size(113, 95);
            listBox_StateCode.TabIndex = 51;
            listBox_StateCode.SelectedIndexChanged += new EventHandler(listBox_StateCode_SelectedIndexChanged);
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new Point(221, 288);
            label9.Name = "label9";
            label9.Size = new Size(49, 13);
            label9.TabIndex = 50;
            label9.Text = "My State";
            // 
            // TB_Overview
            // 
            TB_Overview.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            TB_Overview.Location = new Point(428, 285);
            TB_Overview.Multiline = true;
            TB_Overview.Name = "TB_Overview";
            TB_Overview.ReadOnly = true;
            TB_Overview.Size = new Size(303, 20);
            TB_Overview.TabIndex = 49;
            TB_Overview.Visible = false;
            // 
            // TB_PW
            // 
            TB_PW.Location = new Point(93, 169);
            TB_PW.Name = "TB_PW";
            TB_PW.PasswordChar = '*';
            TB_PW.Size = new Size(177, 20);
            TB_PW.TabIndex = 31;
            // 
            // aboutToolStripMenuItem
            // 
            aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            aboutToolStripMenuItem.Size = new Size(48, 20);
            aboutToolStripMenuItem.Text = "About";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label7.Location = new Point(379, 164);
            label7.Name = "label7";
            label7.Size = new Size(295, 13);
            label7.TabIndex = 45;
            label7.Text = "We need to know the kind of games to develope...";
            // 
            // TB_EmailAddr
            // 
            TB_EmailAddr.Location = new Point(29, 261);
            TB_EmailAddr.MaxLength = 80;
            TB_EmailAddr.Name = "TB_EmailAddr";
            TB_EmailAddr.Size = new Size(379, 20);
            TB_EmailAddr.TabIndex = 34;
            // 
            // overviewToolStripMenuItem
            // 
            overviewToolStripMenuItem.Name = "overviewToolStripMenuItem";
            overviewToolStripMenuItem.Size = new Size(65, 20);
            overviewToolStripMenuItem.Text = "Overview";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new Point(39, 174);
            label8.Name = "label8";
            label8.Size = new Size(53, 13);
            label8.TabIndex = 47;
            label8.Text = "Password";
            // 
            // TB_City
            // 
            TB_City.Location = new Point(29, 304);
            TB_City.Name = "TB_City";
            TB_City.Size = new Size(177, 20);
            TB_City.TabIndex = 33;
            // 
            // TB_FirstName
            // 
            TB_FirstName.Location = new Point(30, 221);
            TB_FirstName.MaxLength = 25;
            TB_FirstName.Name = "TB_FirstName";
            TB_FirstName.Size = new Size(240, 20);
            TB_FirstName.TabIndex = 32;
            // 
            // btn_SaveChanges
            // 
            btn_SaveChanges.Location = new Point(30, 347);
            btn_SaveChanges.Name = "btn_SaveChanges";
            btn_SaveChanges.Size = new Size(144, 23);
            btn_SaveChanges.TabIndex = 36;
            btn_SaveChanges.Text = "Save Account Changes";
            btn_SaveChanges.UseVisualStyleBackColor = true;
            btn_SaveChanges.Click += new EventHandler(btn_SaveChanges_Click);
            // 
            // listBox_Ages
            // 
            listBox_Ages.FormattingEnabled = true;
            listBox_Ages.Location = new Point(564, 182);
            listBox_Ages.Name = "listBox_Ages";
            listBox_Ages.Size = new Size(120, 95);
            listBox_Ages.TabIndex = 35;
            listBox_Ages.SelectedIndexChanged += new EventHandler(listBox_Ages_SelectedIndexChanged);
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label6.Location = new Point(379, 182);
            label6.Name = "label6";
            label6.Size = new Size(183, 13);
            label6.TabIndex = 44;
            label6.Text = "Please high-lite your age range";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new Point(26, 246);
            label5.Name = "label5";
            label5.Size = new Size(329, 13);
            label5.TabIndex = 43;
            label5.Text = "Email Address (used to send access code && Game Request Notices)";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(26, 289);
            label4.Name = "label4";
            label4.Size = new Size(83, 13);
            label4.TabIndex = 42;
            label4.Text = "My City or Town";
            // 
            // LB_nm
            // 
            LB_nm.AutoSize = true;
            LB_nm.Location = new Point(27, 205);
            LB_nm.Name = "LB_nm";
            LB_nm.Size = new Size(367, 13);
            LB_nm.TabIndex = 41;
            LB_nm.Text = "Name (For safety 1st Initial + Last Name). Friends should be able to spot you.";
            // 
            // TB_ScreenName
            // 
            TB_ScreenName.BorderStyle = BorderStyle.None;
            TB_ScreenName.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            TB_ScreenName.Location = new Point(62, 142);
            TB_ScreenName.MaxLength = 35;
            TB_ScreenName.Name = "TB_ScreenName";
            TB_ScreenName.ReadOnly = true;
            TB_ScreenName.Size = new Size(198, 17);
            TB_ScreenName.TabIndex = 30;
            TB_ScreenName.Text = "Screen Name";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label2.Location = new Point(26, 125);
            label2.Name = "label2";
            label2.Size = new Size(155, 13);
            label2.TabIndex = 39;
            label2.Text = "Screen name (UserName):";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label1.Location = new Point(325, 91);
            label1.Name = "label1";
            label1.Size = new Size(175, 18);
            label1.TabIndex = 38;
            label1.Text = "Edit My Account Form";
            // 
            // pictureBox1
            // 
            pictureBox1.Image = (Image)resources.GetObject("pictureBox1.Image");
            pictureBox1.Location = new Point(99, 32);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(606, 84);
            pictureBox1.TabIndex = 37;
            pictureBox1.TabStop = false;
            // 
            // menuStrip1
            // 
            menuStrip1.Items.AddRange(new ToolStripItem[] {
                aboutToolStripMenuItem,
                overviewToolStripMenuItem});
            menuStrip1.Location = new Point(0, 0);
            menuStrip1.Name = "menuStrip1";
            menuStrip1.Size = new Size(818, 24);
            menuStrip1.TabIndex = 48;
            menuStrip1.Text = "menuStrip1";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(320, 125);
            label3.Name = "label3";
            label3.Size = new Size(95, 13);
            label3.TabIndex = 52;
            label3.Text = "Last Update date: ";
            // 
            // LB_LastUpDt
            // 
            LB_LastUpDt.AutoSize = true;
            LB_LastUpDt.Location = new Point(425, 125);
            LB_LastUpDt.Name = "LB_LastUpDt";
            LB_LastUpDt.Size = new Size(41, 13);
            LB_LastUpDt.TabIndex = 53;
            LB_LastUpDt.Text = "label10";
            // 
            // Form_EDitMyAccount
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(818, 403);
            Controls.Add(LB_LastUpDt);
            Controls.Add(label3);
            Controls.Add(LB_EditMsg);
            Controls.Add(listBox_StateCode);
            Controls.Add(label9);
            Controls.Add(TB_Overview);
            Controls.Add(TB_PW);
            Controls.Add(label7);
            Controls.Add(TB_EmailAddr);
            Controls.Add(label8);
            Controls.Add(TB_City);
            Controls.Add(TB_FirstName);
            Controls.Add(btn_SaveChanges);
            Controls.Add(listBox_Ages);
            Controls.Add(label6);
            Controls.Add(label5);
            Controls.Add(label4);
            Controls.Add(LB_nm);
            Controls.Add(TB_ScreenName);
            Controls.Add(label2);
            Controls.Add(label1);
            Controls.Add(pictureBox1);
            Controls.Add(menuStrip1);
            Name = "Form_EDitMyAccount";
            Text = "Form_EDitMyAccount";
            Load += new EventHandler(Form_EDitMyAccount_Load);
            ((ISupportInitialize)pictureBox1).EndInit();
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Checks the account fields; the message of the last check that fails is left in
        /// LB_EditMsg. Form_SignUp checks its fields with it too.
        /// </summary>
        internal static bool CheckTheFields(Label LB_EditMsg, string sAgeRange, string sStateCode, TextBox TB_PW,
                                            TextBox TB_City, TextBox TB_FirstName, TextBox TB_EmailAddr, TextBox TB_ScreenName)
        {
            // Each check that fails sets this to false and overwrites the message. If both the
            // password and the city are blank, for example, only "City is blank!..." stays on
            // screen, because the city check runs later.
            bool bValidated = true;

            // Clearing first means that when every check passes, the label ends up empty, which
            // the save path relies on.
            LB_EditMsg.Text = "";
            if(sAgeRange == "")
            {
                bValidated = false;
                LB_EditMsg.Text = "Age Range has not been select,  Note: This helps us design/customize our games!";
            }
            if (sStateCode == "")
            {
                bValidated = false;
                LB_EditMsg.Text = "State Code has not been select,  Note: This helps filter the players!";
            }
            // The password must be non-empty and hold neither ' nor ". City and name only reject
            // ".
            if(TB_PW.Text.Length < 1)
            {
                bValidated = false;
                LB_EditMsg.Text = "Password is blank";
            }
            else
            {
                string q = "\"";
                if (TB_PW.Text.Contains(q) || TB_PW.Text.Contains("'"))
                {
                    bValidated = false;
                    LB_EditMsg.Text = "Password can not contain single or double quotes!";
                }
            }
            if(TB_City.Text.Length < 1)
            {
                bValidated = false;
                LB_EditMsg.Text = "City is blank!  This is used for filtering later!";
            }
            else
            {
                string q = "\"";
                if (TB_City.Text.Contains(q))
                {
                    bValidated = false;
                    LB_EditMsg.Text = "City can not contain double quotes!";
                }

            }
            if(TB_FirstName.Text.Length < 1)
            {
                bValidated = false;
                LB_EditMsg.Text = "Name is blank, This will help your friends find you!";
            }
            else
            {
                string q = "\"";
                if (TB_FirstName.Text.Contains(q))
                {
                    bValidated = false;
                    LB_EditMsg.Text = "Name can not contain double quotes!";
                }

            }
            if(TB_EmailAddr.Text.Length < 1)
            {
                bValidated = false;
                LB_EditMsg.Text = "Email address is blank";
            }
            else
            {
                if( (TB_EmailAddr.Text.Contains("."))
                    && (TB_EmailAddr.Text.Contains("@"))
                  )
                { }
                else
                {
                    bValidated = false;
                    LB_EditMsg.Text = "Email address failed formatting!";
                }
            }
            // The screen name is checked even though it is read-only here, because the same method
            // is used for fields a user can type into.
            if(TB_ScreenName.Text.Length < 1)
            {
                bValidated = false;
                LB_EditMsg.Text = "TB_ScreenName is blank";
            }
            else
            {
                string q = "\"";
                if (TB_ScreenName.Text.Contains("'") || TB_ScreenName.Text.Contains(q))
                {
                    bValidated = false;
                    LB_EditMsg.Text = "Screen Name can not contain single or double quotes!";
                }
            }
            return bValidated;
        }

        private void btn_SaveChanges_Click(object sender, EventArgs e)
        {
            // Nothing touches the database unless every field check passes.
            bool bValidated = CheckTheFields(LB_EditMsg, sAgeRange, sStateCode, TB_PW, TB_City, TB_FirstName, TB_EmailAddr, TB_ScreenName);
            if(bValidated)
            {
                TB_FirstName.Text.Replace("'", "''");
                TB_City.Text.Replace("'", "''");
                TB_EmailAddr.Text.Replace("'", "''");

                // Get_Vars is called before any My_SQL_ value is read to build the connection
                // string. LoadTheForm builds the same string the same way.
                var getConnectInfo = new Class_GetConnectInfo();
                getConnectInfo.Get_Vars();

                string connectionString =
                   "user id=" +
                   getConnectInfo.My_SQL_AdminUserID +
                   "; password=" +
                   getConnectInfo.My_SQL_Password +
                   "; server=" +
                   getConnectInfo.My_SQL_Server +
                   ";Trusted_Connection=" +
                   getConnectInfo.My_SQL_Trusted +
                   "; database=" +
                   getConnectInfo.My_SQL_DataBaseName +
                   "; connection timeout=" +
                   getConnectInfo.My_SQL_TimeOut;

                SqlConnection connection = new SqlConnection(connectionString);

                try
                {
                    connection.Open();
                }
                catch (Exception ex)
                {
                    // An open failure puts the exception text in the label. That makes the label
                    // non-empty, so the test below skips the lookup and the update.
                    LB_EditMsg.Text = "Update Error on Player : " + ex.ToString();
                }

                // This is reached with an empty label only when validation cleared it and Open did
                // not fail.
                if (LB_EditMsg.Text == "")
                {
                    try
                    {
                        // Finds any player already using the typed email. The lookup is
                        // parameterized, so quotes in the address reach the server as plain data.
                        var cmd = new SqlCommand("select * from Players where PL_EmailAddr1 = @EmailAddr", connection);
                        cmd.Parameters.AddWithValue("@EmailAddr", TB_EmailAddr.Text);
                        var reader = cmd.ExecuteReader();
                        bool bEmailInUse = false;
                        // Only the first matching row is read. A row that belongs to the current
                        // player means the email is unchanged, so saving goes ahead. No row means
                        // the email is free.
                        if (reader.Read())
                        {
                            if (reader["PL_UserName"].ToString() != Class_Globals.Vars.sg_PlayerUserName)
                            {
                                bEmailInUse = true;
                                bValidated = false;
                                LB_EditMsg.Text = "Email is already in use! Try another!";
                            }
                        }
                        // The reader is closed before the UPDATE runs on the same connection,
                        // because a SqlConnection without multiple active result sets cannot start
                        // a second command while a reader is open.
                        reader.Close();
                        reader.Dispose();

                        if (!bEmailInUse)
                        {
                            var command = new SqlCommand();
                            command.Connection = connection;
                            command.CommandType = System.Data.CommandType.Text;
                            DateTime timeNow = DateTime.Now.ToLocalTime();

                            // Updates every editable field and stamps PL_Last_UpDt with the
                            // current local time. The WHERE clause uses the global user name, so
                            // the row changed is always the signed-in player's.
                            command.CommandText = "Update Players Set PL_FirstName = @FirstName" +
                                                ", PL_City = @City" +
                                                   ", PL_StateCode = @StateCode" +
                                                   ", PL_EmailAddr1 = @EmailAddr" +
                                                   ", PL_Last_UpDt = @LastUpDt" +
                                                   ", PL_pw = @Pw" +
                                                   ", PL_AgeRange = @AgeRange" +
                                                   " where PL_UserName = @UserName ";
                            command.Parameters.AddWithValue("@FirstName", TB_FirstName.Text);
                            command.Parameters.AddWithValue("@City", TB_City.Text);
                            command.Parameters.AddWithValue("@StateCode", sStateCode);
                            command.Parameters.AddWithValue("@EmailAddr", TB_EmailAddr.Text);
                            command.Parameters.AddWithValue("@LastUpDt", timeNow);
                            // The password is written as typed. Since LoadTheForm pre-fills TB_PW,
                            // saving without editing it writes the stored value back.
                            command.Parameters.AddWithValue("@Pw", TB_PW.Text);
                            command.Parameters.AddWithValue("@AgeRange", sAgeRange);
                            // A null global user name is sent as "", so the update then matches
                            // only a row whose PL_UserName is empty.
                            command.Parameters.AddWithValue("@UserName", Class_Globals.Vars.sg_PlayerUserName ?? "");

                            command.ExecuteNonQuery();
                            MessageBox.Show("Changes were saved!");
                            // Setting DialogResult closes the form when it was opened with
                            // ShowDialog, and tells the caller the save succeeded. When the email
                            // is in use, neither happens and the form stays open with the message.
                            DialogResult = DialogResult.OK;
                        }

                    }
                    catch (Exception ex)
                    {

                        // Lookup and update failures land here. The finally block disposes the
                        // connection whether or not the update ran.
                        LB_EditMsg.Text = "ERROR: " + ex.ToString();
                    }
                    finally
                    {
                        connection.Dispose();
                    }

                }

            }

        }

        private void Form_EDitMyAccount_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Fills the age range and state lists; Form_SignUp offers the same lists.
        /// </summary>
        internal static void FillTheLists(ListBox listBox_Ages, ListBox listBox_StateCode)
        {
            listBox_Ages.Items.Add(" 1-10 yrs");
            listBox_Ages.Items.Add("11-20 yrs");
            listBox_Ages.Items.Add("21-40 yrs");
            listBox_Ages.Items.Add("41-60 yrs");
            listBox_Ages.Items.Add("61+ years");

            // "O#..Other" is first, as the choice for players outside the listed states.
            listBox_StateCode.Items.Add("O#..Other");
            listBox_StateCode.Items.Add("AK..Alaska");
            listBox_StateCode.Items.Add("AL..Alabama");
            listBox_StateCode.Items.Add("AR..Arkansas");
            listBox_StateCode.Items.Add("AZ..Arizona");
            listBox_StateCode.Items.Add("CA..California");
            listBox_StateCode.Items.Add("CO..Colorado");
            listBox_StateCode.Items.Add("CT..Connecticut");
            listBox_StateCode.Items.Add("DE..Delaware");
            listBox_StateCode.Items.Add("FL..Florida");
            listBox_StateCode.Items.Add("GA..Georgia");
            listBox_StateCode.Items.Add("HI..Hawaii");
            listBox_StateCode.Items.Add("IA..Iowa ");
            listBox_StateCode.Items.Add("ID..Idaho");
            listBox_StateCode.Items.Add("IL..Illinois");
            listBox_StateCode.Items.Add("IN..Indiana");
            listBox_StateCode.Items.Add("KS..Kansas");
            listBox_StateCode.Items.Add("KY..Kentucky");
            listBox_StateCode.Items.Add("LA..Louisiana");
            listBox_StateCode.Items.Add("MA..Massachusetts");
            listBox_StateCode.Items.Add("MD..Maryland");
            listBox_StateCode.Items.Add("ME..Maine");
            listBox_StateCode.Items.Add("MI..Michigan");
            listBox_StateCode.Items.Add("MN..Minnesota");
            listBox_StateCode.Items.Add("MO..Missouri");
            listBox_StateCode.Items.Add("MS..Mississippi");
            listBox_StateCode.Items.Add("MT..Montana");
            listBox_StateCode.Items.Add("NC..N. Carolina");
            listBox_StateCode.Items.Add("ND..N. Dakota");
            listBox_StateCode.Items.Add("NE..Nebraska");
            listBox_StateCode.Items.Add("NH..New Hampshire");
            listBox_StateCode.Items.Add("NJ..New Jersey");
            listBox_StateCode.Items.Add("NM..New Mexico");
            listBox_StateCode.Items.Add("NV..Nevada");
            listBox_StateCode.Items.Add("NY..New York");
            listBox_StateCode.Items.Add("OH..Ohio");
            listBox_StateCode.Items.Add("OK..Oklahoma");
            listBox_StateCode.Items.Add("OR..Oregon");
            listBox_StateCode.Items.Add("PA..Pennsylvania");
            listBox_StateCode.Items.Add("RI..Rhode Island");
            listBox_StateCode.Items.Add("SC..S. Carolina");
            listBox_StateCode.Items.Add("SD..S. Dakota");
            listBox_StateCode.Items.Add("TN..Tennessee");
            listBox_StateCode.Items.Add("TX..Texas");
            listBox_StateCode.Items.Add("UT..Utah");
            listBox_StateCode.Items.Add("VA..Virginia");
            listBox_StateCode.Items.Add("VT..Vermont");
            listBox_StateCode.Items.Add("WA..Washington");
            listBox_StateCode.Items.Add("WI..Wisconsin");
            listBox_StateCode.Items.Add("WV..West Virginia");
            listBox_StateCode.Items.Add("WY..Wyoming");
        }

        /// <summary>
        /// Runs once, from the constructor. It fills the lists before reading the row so that the
        /// stored state and age can be selected among their items.
        /// </summary>
        private void LoadTheForm()
        {
            LB_EditMsg.Text = "";
            FillTheLists(listBox_Ages, listBox_StateCode);

            var getConnectInfo = new Class_GetConnectInfo();
            getConnectInfo.Get_Vars();

            string connectionString =
               "user id=" +
               getConnectInfo.My_SQL_AdminUserID +
               "; password=" +
               getConnectInfo.My_SQL_Password +
               "; server=" +
               getConnectInfo.My_SQL_Server +
               ";Trusted_Connection=" +
               getConnectInfo.My_SQL_Trusted +
               "; database=" +
               getConnectInfo.My_SQL_DataBaseName +
               "; connection timeout=" +
               getConnectInfo.My_SQL_TimeOut;

            SqlConnection connection = new SqlConnection(connectionString);

            try
            {
                connection.Open();
            }
            catch (Exception ex)
            {
                // If the connection fails to open, the boxes keep their designer text (for example
                // "Screen Name" and "label10"). The selections stay "", so saving is refused until
                // both are picked.
                LB_EditMsg.Text = "Open Error on Players: " + ex.ToString();
            }

            if (LB_EditMsg.Text == "")
            {
                try
                {
                    // Parameterized, so a user name with quotes cannot change the query.
                    string sqlX = "SELECT * FROM Players where (PL_UserName = @UserName)";

                    using (var command = new SqlCommand(sqlX, connection))
                    {
                        command.Parameters.AddWithValue("@UserName", Class_Globals.Vars.sg_PlayerUserName ?? "");

                        using (var reader = command.ExecuteReader())
                        {
                            // Fields are copied for each row returned, so if several rows share
                            // the user name, the last one read wins. With no row, the boxes are
                            // left unchanged.
                            while (reader.Read())
                            {
                                TB_ScreenName.Text = reader["PL_UserName"].ToString();
                                TB_FirstName.Text = reader["PL_FirstName"].ToString();
                                TB_City.Text = reader["PL_City"].ToString();
                                sStateCode = reader["PL_StateCode"].ToString();
                                // Setting Text selects the item whose text matches the stored
                                // value. That raises SelectedIndexChanged, whose handler sets
                                // sStateCode to the item text again.
                                listBox_StateCode.Text = sStateCode;
                                listBox_StateCode.SelectedValue = sStateCode;
                                sAgeRange = reader["PL_AgeRange"].ToString();
                                listBox_Ages.Text = sAgeRange;
                                listBox_Ages.SelectedValue = sAgeRange;
                                // Shown as the database value's default string form, not
                                // reformatted.
                                LB_LastUpDt.Text = reader["PL_Last_UpDt"].ToString();
                                TB_EmailAddr.Text = reader["PL_EmailAddr1"].ToString();
                                TB_PW.Text = reader["PL_pw"].ToString();
                                // Focus goes to the password box, the first editable field, since
                                // the screen name above it is read-only.
                                TB_PW.Focus();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any read failure, including a failure while selecting list items, ends up
                    // here with the full exception text in the label.
                    LB_EditMsg.Text = "Read Player Control Failure. Application hosed!... " + ex.ToString();
                }
                finally
                {
                    connection.Dispose();
                }

            }
        }

        private void listBox_StateCode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stores the whole item text, such as "TX..Texas", not just the two-letter code. That
            // full text is what gets saved as PL_StateCode.
            sStateCode = listBox_StateCode.SelectedItem.ToString();
        }

        private void listBox_Ages_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stores the whole age-range item text, which is saved as PL_AgeRange and matched
            // against the list on the next load.
            sAgeRange = listBox_Ages.SelectedItem.ToString();
        }

    }
}
