/*
 * Runs the sign-in dialog that comes before a game. The player first chooses computer or online
 * play with the radio buttons, and setButtons shows or enables the matching controls. For online
 * play, btn_SignIn_Go_Click builds a SQL Server connection string from Class_GetConnectInfo, looks
 * up the typed username and password in the Players table, and copies the matching row into
 * Class_Globals.Vars. Setting DialogResult to OK ends the dialog when the form is shown with
 * ShowDialog. Computer play sets OK without any lookup.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
namespace BombTheBoats
{
    public partial class Form_SignIn : Form
    {     
        public Form_SignIn()
        {
            InitializeComponent();
            
            // Until a play mode is picked, the sign-in fields and both buttons stay disabled or
            // hidden, so nothing can be submitted before setButtons runs.
            lb_Message.Text = "";
            LB_PW.Enabled = false;
            LB_UserName.Enabled = false;
            tb_Password.Enabled = false;
            tb_UserName.Enabled = false;
            btn_SignIn_Go.Enabled = false ;
            btn_SignIn_Go.Visible = false;
            btn_Register.Enabled = false;
            btn_Register.Visible = false;
            LB_Register.Visible = false;
            TB_Overview.Visible = false;

            this.Name = "BombTheBoats";
            this.Text = "Bomb The Boats v:" + Class_Globals.Vars.sg_Version + " by SOLRENEX";
            Load += Form_SignIn_Load; 
        }

        private void btn_SignIn_Go_Click(object sender, EventArgs e)
        {
           
            // Only online play needs credentials; any other state goes straight to the else branch
            // and accepts.
            if (RB_PlayOnline.Checked == true)
            {
                lb_Message.Text = "";
                // Empty fields are rejected before any connection is made, but whitespace-only
                // text passes this check.
                if (tb_UserName.Text.Length < 1 || tb_Password.Text.Length < 1) 
                { lb_Message.Text = "Username and password are required."; }
                else
                {
                    //--------------GetConnectioninfo---------------
                    Class_GetConnectInfo l_oGetConn = new Class_GetConnectInfo();

                    // Get_Vars must run first so the connection properties read below hold values.
                    l_oGetConn.Get_Vars();
                    string strConn = "user id=" + l_oGetConn.My_SQL_AdminUserID +
                                "; password=" + l_oGetConn.My_SQL_Password +
                                "; server=" + l_oGetConn.My_SQL_Server +
                                ";Trusted_Connection=" + l_oGetConn.My_SQL_Trusted +
                                "; database=" + l_oGetConn.My_SQL_DataBaseName +
                                "; connection timeout=" + l_oGetConn.My_SQL_TimeOut;

                    //-------------------------------  Validate User  --------------
                    SqlConnection con = new SqlConnection(strConn);

                    // If the connection cannot be opened, the full exception text is shown and the
                    // handler returns before any query.
                    try { con.Open(); }
                    catch (Exception ex)
                    { lb_Message.Text = "ERROR: " + ex.ToString(); return; }

                    try
                    {
                        SqlDataReader myReader = null;
                        // The username and password are sent as parameters, not concatenated into
                        // the SQL text.
                        SqlCommand myCommand = new SqlCommand
                            ("select * from Players where PL_UserName = @UserName and PL_pw = @Password", con);
                        myCommand.Parameters.AddWithValue("@UserName", tb_UserName.Text);
                        myCommand.Parameters.AddWithValue("@Password", tb_Password.Text);
                        myReader = myCommand.ExecuteReader();
                        // Each matching row overwrites the globals and sets OK, so with several
                        // matches the last row read wins; with none, both are left untouched.
                        while (myReader.Read())
                        {
                            Class_Globals.Vars.sg_PlayerUserName = myReader["PL_UserName"].ToString();
                            Class_Globals.Vars.sg_PlayerFirstName = myReader["PL_FirstName"].ToString();
                            Class_Globals.Vars.sg_PlayerAgeRange = myReader["PL_AgeRange"].ToString();
                            Class_Globals.Vars.sg_PlayerCity = myReader["PL_City"].ToString();
                            Class_Globals.Vars.sg_PlayerState = myReader["PL_StateCode"].ToString();
                            DialogResult = DialogResult.OK;
                        }                                   
                    }
                    catch (Exception ex)
                    { lb_Message.Text = "ERROR: " + ex.ToString(); }
                    finally
                    { con.Dispose(); }

                    // The not-found message appears only when the global username is still empty
                    // after the read loop.
                    if (Class_Globals.Vars.sg_PlayerUserName == "")
                    { lb_Message.Text = "UserName and/or password combination was not found."; }
                }             
            }
            else
            {
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Switching modes raises CheckedChanged on both radio buttons; setButtons reads the
        /// current Checked state, so running it twice gives the same result.
        /// </summary>
        private void RB_PlayComputer_CheckedChanged(object sender, EventArgs e)
        {
            setButtons();
        }

        private void RB_PlayOnline_CheckedChanged(object sender, EventArgs e)
        {
            setButtons();
        }

        private void setButtons()
        {
            // Both radio buttons sit in panel_Select, so they exclude each other, and not-computer
            // here means online.
            if (RB_PlayComputer.Checked == true)
            {
                LB_PW.Enabled = false;
                LB_UserName.Enabled = false;
                tb_Password.Enabled = false;
                tb_UserName.Enabled = false;
                btn_SignIn_Go.Enabled = true;
                // The same button serves both modes; only its caption changes, and the click
                // handler picks the path from RB_PlayOnline.
                btn_SignIn_Go.Text = "Start Game!";
                btn_SignIn_Go.Visible = true;
                btn_Register.Enabled = false;
                btn_Register.Visible = false;
                LB_Register.Visible = false;
            }
            else
            {
                LB_PW.Enabled = true;
                LB_UserName.Enabled = true;
                tb_Password.Enabled = true;
                tb_UserName.Enabled = true;
                btn_SignIn_Go.Enabled = true;
                btn_SignIn_Go.Text = "Sign In";
                btn_SignIn_Go.Visible = true;
                btn_Register.Enabled = true;
                btn_Register.Visible = true;
                LB_Register.Visible = true;
            }
        }

        private void btn_Register_Click(object sender, EventArgs e)
        {
            using (Form_SignUp form = new Form_SignUp())
            {
                // The sign-up form is modal; this handler resumes only after it closes.
                DialogResult result = form.ShowDialog();
                if (result == DialogResult.OK)
                {
                    // After a successful sign-up the register controls are hidden so the player
                    // moves on to signing in.
                    btn_Register.Enabled = false;
                    btn_Register.Visible = false;
                    LB_Register.Enabled = false;
                    LB_Register.Visible = false;
                }
                else
                {
                    form.Close();
                    form.Dispose();
                    lb_Message.Text = "Sign-Up Failure. Application Locked!";
                    // Refresh repaints the label at once instead of waiting for the next paint
                    // cycle.
                    lb_Message.Refresh();
                }
            }
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            { Form.ActiveForm.Activate(); }
            // The About form is modal and is disposed as soon as it closes.
            Form aboutForm = new Form_About();
            aboutForm.ShowDialog();
            aboutForm.Dispose();
        }

        private void overviewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The form is 272 client pixels tall by design; the enlarged text box at y 220 with
            // height 300 reaches y 520, so the window grows to 550.
            Form.ActiveForm.Height = 550;
            string l_sOverview = "The game board is a grid of squares that create the Ocean surface. You have 3 "
                                + "jet bombers (F-22 Raptors) to destroy the ships below. Note:  your jets are target too!  If you "
                                + "hit close to a ship you may be in their sites also. You will be given a count of bombs needed "
                                + "as well as the number of bombs that you have available.  Besure you enter your location! "
                                + "This helps when you are wanting to play someone in your area.";

            TB_Overview.Text = l_sOverview;
            TB_Overview.Size = new System.Drawing.Size(360, 300);
            TB_Overview.Visible = true;
        }

        private void Form_SignIn_Load(object sender, EventArgs e)
        {

        }
    }
}
