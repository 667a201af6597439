/*
 * Fills the age and state lists when the form is built and keeps the text of each new selection in
 * two fields. The sign-up button first runs the shared field check. It then opens one connection,
 * looks for an existing player, and inserts the new row only when the lookup finds nothing.
 * Refusals and errors are written to LB_EditMsg, and the form stays open for another try.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace BombTheBoats
{
    /// <summary>
    /// Registers a new player in Players. The fields are checked as Form_EDitMyAccount checks
    /// them; a screen name or e-mail address that is already taken is refused.
    /// </summary>
    public partial class Form_SignUp : Form
    {
        /// <summary>
        /// Both stay "" until the user selects an item in the matching list; they are passed to the
        /// check and the insert as they are.
        /// </summary>
        private string sAgeRange = "";
        private string sStateCode = "";

        public Form_SignUp()
        {
            InitializeComponent();
            LB_EditMsg.Text = "";
            Form_EDitMyAccount.FillTheLists(listBox_Ages, listBox_StateCode);
        }

        private void btn_SignUp_Click(object sender, EventArgs e)
        {
            // A false result ends the click before any connection is built, so nothing reaches the
            // database.
            if (!Form_EDitMyAccount.CheckTheFields(LB_EditMsg, sAgeRange, sStateCode, TB_PW, TB_City, TB_FirstName, TB_EmailAddr, TB_ScreenName))
            {
                return;
            }

            Class_GetConnectInfo myConnectInfo = new Class_GetConnectInfo();
            myConnectInfo.Get_Vars();
            // Built from the App.config values read just above; a missing setting joins the string
            // as an empty value, because concatenating null in C# adds nothing.
            SqlConnection con = new SqlConnection("user id=" + myConnectInfo.My_SQL_AdminUserID +
                                       "; password=" + myConnectInfo.My_SQL_Password +
                                       "; server=" + myConnectInfo.My_SQL_Server +
                                       ";Trusted_Connection=" + myConnectInfo.My_SQL_Trusted +
                                       "; database=" + myConnectInfo.My_SQL_DataBaseName +
                                       "; connection timeout=" + myConnectInfo.My_SQL_TimeOut);
            try
            {
                con.Open();
                // One query covers both rules: a row with the same user name or the same first
                // e-mail address is enough to refuse the sign-up.
                SqlCommand cmd = new SqlCommand("select PL_UserName from Players where PL_UserName = @UserName or PL_EmailAddr1 = @EmailAddr", con);
                cmd.Parameters.AddWithValue("@UserName", TB_ScreenName.Text);
                cmd.Parameters.AddWithValue("@EmailAddr", TB_EmailAddr.Text);
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        // Only the first matching row is read. If its user name equals the typed
                        // screen name, the name is reported as taken; otherwise the match came
                        // from the e-mail. Example: an e-mail used by another player returns that
                        // player's name, which differs, so the e-mail message shows.
                        LB_EditMsg.Text = reader["PL_UserName"].ToString() == TB_ScreenName.Text
                            ? "Screen Name is already in use! Try another!"
                            : "Email is already in use! Try another!";
                        // Returning inside the try still runs the finally block, so the connection
                        // is closed.
                        return;
                    }
                }

                // The state and age values are the texts remembered from the list boxes, not read
                // from the lists at this moment.
                cmd = new SqlCommand("insert into Players (PL_UserName, PL_pw, PL_FirstName, PL_EmailAddr1, PL_City, PL_StateCode, PL_AgeRange, PL_Last_UpDt)" +
                                     " values (@UserName, @Pw, @FirstName, @EmailAddr, @City, @StateCode, @AgeRange, @LastUpDt)", con);
                cmd.Parameters.AddWithValue("@UserName", TB_ScreenName.Text);
                cmd.Parameters.AddWithValue("@Pw", TB_PW.Text);
                cmd.Parameters.AddWithValue("@FirstName", TB_FirstName.Text);
                cmd.Parameters.AddWithValue("@EmailAddr", TB_EmailAddr.Text);
                cmd.Parameters.AddWithValue("@City", TB_City.Text);
                cmd.Parameters.AddWithValue("@StateCode", sStateCode);
                cmd.Parameters.AddWithValue("@AgeRange", sAgeRange);
                cmd.Parameters.AddWithValue("@LastUpDt", DateTime.Now.ToLocalTime());
                cmd.ExecuteNonQuery();
                // On a form shown with ShowDialog, this closes it and tells the caller the player
                // was added.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // Any failure, from opening the connection to the insert, leaves the form open
                // with the exception's text.
                LB_EditMsg.Text = "ERROR: " + ex.Message;
            }
            finally
            {
                con.Close();
            }
        }

        private void listBox_StateCode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs on every selection change, so the field always holds the latest pick.
            sStateCode = listBox_StateCode.SelectedItem.ToString();
        }

        private void listBox_Ages_SelectedIndexChanged(object sender, EventArgs e)
        {
            sAgeRange = listBox_Ages.SelectedItem.ToString();
        }
    }
}
