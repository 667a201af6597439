/*
 * Loads the player rows once, while the form is being built, and shows them in a three-column list
 * view in the order the query returns. Clicking a column header re-sorts the rows by that column's
 * text. Class_ListViewColumnSorter holds the shared state: the constructor hands the sorter to the
 * list view, and the click handler changes its column and direction before asking the list to
 * sort.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace BombTheBoats
{
    /// <summary>
    /// Lists the players of Games_Statistics for BombBoats with their games won and lost, most
    /// wins first.
    /// </summary>
    public partial class Form_TopPlayerScores : Form
    {
        /// <summary>
        /// The same object serves as the list view's ListViewItemSorter, so changing its fields
        /// changes how the next Sort call orders the rows.
        /// </summary>
        Class_ListViewColumnSorter lvwColumnSorter;

        public Form_TopPlayerScores()
        {
            InitializeComponent();
            lvwColumnSorter = new Class_ListViewColumnSorter();
            // Order starts as None, and Compare returns 0 for every pair in that state, so the
            // query's order is left as delivered.
            LV_TopPlayers.ListViewItemSorter = lvwColumnSorter;
            LB_Message.Text = "";
            // Loading happens here, so a database failure appears in LB_Message as soon as the
            // form opens, leaving the list empty or only partly filled.
            GetTheList();
        }

        private void GetTheList()
        {
            Class_GetConnectInfo myConnectInfo = new Class_GetConnectInfo();
            myConnectInfo.Get_Vars();
            SqlConnection con = new SqlConnection("user id=" + myConnectInfo.My_SQL_AdminUserID +
                                       "; password=" + myConnectInfo.My_SQL_Password +
                                       "; server=" + myConnectInfo.My_SQL_Server +
                                       ";Trusted_Connection=" + myConnectInfo.My_SQL_Trusted +
                                       "; database=" + myConnectInfo.My_SQL_DataBaseName +
                                       "; connection timeout=" + myConnectInfo.My_SQL_TimeOut);
            try
            {
                con.Open();
                string querystring = "SELECT Stats_UserName, Stats_GamesWon, Stats_GamesLost FROM Games_Statistics" +
                    " where Stats_Game_ID = 'BombBoats' order by Stats_GamesWon desc";
                using (SqlCommand cmd = new SqlCommand(querystring, con))
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        // The subitems follow the column order Player, Games Won, Games Lost; the
                        // values are stored as text, and the sorter compares that text.
                        LV_TopPlayers.Items.Add(new ListViewItem(new string[] {
                            dr["Stats_UserName"].ToString(), dr["Stats_GamesWon"].ToString(), dr["Stats_GamesLost"].ToString() }));
                    }
                }
            }
            catch (Exception ex)
            {
                LB_Message.Text = "Read Games Statistics Failure... " + ex.Message;
            }
            finally
            {
                con.Close();
            }
        }

        private void LV_TopPlayers_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // A click on the column that is already sorted ascending flips it to descending. Any
            // other click makes the clicked column ascending, including the same column while it
            // is descending. Example: clicking Games Won three times gives ascending, descending,
            // then ascending.
            if (e.Column == lvwColumnSorter.SortColumn && lvwColumnSorter.Order == System.Windows.Forms.SortOrder.Ascending)
            {
                lvwColumnSorter.Order = System.Windows.Forms.SortOrder.Descending;
            }
            else
            {
                lvwColumnSorter.SortColumn = e.Column;
                lvwColumnSorter.Order = System.Windows.Forms.SortOrder.Ascending;
            }
            LV_TopPlayers.Sort();
        }

        private void btn_Close_Click(object sender, EventArgs e)
        {
            // Closes the form when it was shown with ShowDialog.
            DialogResult = DialogResult.OK;
        }
    }
}
