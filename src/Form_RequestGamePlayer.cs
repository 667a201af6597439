using System;
using System.Linq;
using System.Windows.Forms;

using System.Data.SqlClient;

//Inherits from the form control
namespace BombTheBoats
{
    public partial class Form_RequestGamePlayer : Form
    {
        /// <summary>
        /// This holds the value behind ReturnUserName. The selection handler never sets it; the
        /// chosen player goes to Class_Globals.Vars.sg_P2_ID instead.
        /// </summary>
        string UN;
        public string ReturnUserName
        {
            get { return UN; }
            set { UN = value; }
        }
        

        // The column sorter used by the ListView control.
        Class_ListViewColumnSorter lvwColumnSorter;


        //Define the form constructor method
        public Form_RequestGamePlayer()
        {
            // Call the method that was created by the designer
            // to load and initialize the controls
            InitializeComponent();

            // Create an instance of a ListView column sorter and assign it
            // to the ListView control.
            lvwColumnSorter = new Class_ListViewColumnSorter();
            // The sorter is assigned before any rows are loaded, so items added later are placed
            // in the current sort order.
            this.LV_PlayersList.ListViewItemSorter = lvwColumnSorter;

            // Clear the message
            LB_Message.Text = "";
            
            //  Get the player list.
            GetTheList();
        }

        private void GetTheList()
        {
            LV_PlayersList.Items.Clear();

            // Modify the ListView to display the items in a different view.
            LV_PlayersList.View = System.Windows.Forms.View.Details;

            //Define an event handler for the ListView control to handle the ColumnClick event.
            //The ListView control raises the ColumnClick event when a column header is clicked.
            this.LV_PlayersList.ColumnClick -= new ColumnClickEventHandler(LV_PlayersList_ColumnClick);
            // Removing the handler first keeps it attached exactly once, since this method runs
            // again each time a filter checkbox changes.
            this.LV_PlayersList.ColumnClick += new ColumnClickEventHandler(LV_PlayersList_ColumnClick);


            //Create a database connection
            Class_GetConnectInfo myConnectInfo = new Class_GetConnectInfo();
            myConnectInfo.Get_Vars();
            SqlConnection con = new SqlConnection("user id=" + myConnectInfo.My_SQL_AdminUserID +
                                       "; password=" + myConnectInfo.My_SQL_Password +
                                       "; server=" + myConnectInfo.My_SQL_Server +
                                       ";Trusted_Connection=" + myConnectInfo.My_SQL_Trusted +
                                       "; database=" + myConnectInfo.My_SQL_DataBaseName +
                                       "; connection timeout=" + myConnectInfo.My_SQL_TimeOut);
            // A failed open is shown in LB_Message, and the list is not read.
            try
            {
                //open the database
                con.Open();
            }
            catch (System.Exception ex)
            {
                LB_Message.Text = "Open Player Control Failure. Application Locked!... " + ex.ToString();
                return;
            }


            try
            {                
                // Initialize the message area to null
                LB_Message.Text = "";

                // Setup the variables to hold the users choice for filtering the information
                string sAgeRange;
                string sCity;
                string sStateCode;

                // CB_MyAgeRange
                if (CB_MyAgeRange.Checked)
                {
                    sAgeRange = Class_Globals.Vars.sg_PlayerAgeRange;
                }
                else
                {
                    // A bare "%" with LIKE matches every non-null value, so an unchecked box drops
                    // that filter. Rows whose column is NULL never match, even with "%".
                    sAgeRange = "%";
                }

                // CB_MyCityOnly
                if (CB_MyCityOnly.Checked)
                {
                    // Only the city gets a trailing wildcard, so any stored city that starts with
                    // the player's city matches. Age range and state must match exactly unless
                    // they fall back to "%".
                    sCity = Class_Globals.Vars.sg_PlayerCity + "%";
                }
                else
                {
                    sCity = "%";
                }

                // CB_MyStateOnly
                if (CB_MyStateOnly.Checked)
                {
                    sStateCode = Class_Globals.Vars.sg_PlayerState;
                }
                else
                {
                    sStateCode = "%";
                }

                //Create a SQL Select to get the player list info from the player table.
                //The Player table has a number of fields but we are only interested in 
                //certain fields. Additionally, the user's own login name is not to be displayed
                // so it is excluded in the query.
                string querystring = "SELECT * FROM Players where " + 
                    "PL_UserName <> @UserName" +
                    " and PL_AgeRange like @AgeRange" + 
                    " and PL_City like @City" + 
                    " and PL_StateCode like @StateCode";

                //Build the data reader command from the SQL
                using (SqlCommand cmd = new SqlCommand(querystring, con))
                {
                    // A null global is sent as an empty string, because AddWithValue with a null
                    // value leaves the parameter unset and the command fails. City needs no
                    // fallback because concatenation already turns null into "%".
                    cmd.Parameters.AddWithValue("@UserName", Class_Globals.Vars.sg_PlayerUserName ?? "");
                    cmd.Parameters.AddWithValue("@AgeRange", sAgeRange ?? "");
                    cmd.Parameters.AddWithValue("@City", sCity);
                    cmd.Parameters.AddWithValue("@StateCode", sStateCode ?? "");

                    // Open a data reader on the SQL
                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {

                        // Read in all the rows
                        while (dr.Read())
                        {
                            // Make variables of the data read from the disk
                            string userName = dr["PL_UserName"].ToString();
                            // The order of these six values must match the designer's column
                            // order: UserName, Name, City, State, Age Range, Last Played. The
                            // selection handler reads the user name from sub-item 0.
                            string firstName = dr["PL_FirstName"].ToString();
                            string city = dr["PL_City"].ToString();
                            string stateCode = dr["PL_StateCode"].ToString();
                            string ageRange = dr["PL_AgeRange"].ToString();
                            string lastUpdated = dr["PL_Last_UpDt"].ToString();

                            // Put the data in the ListVeiw
                            LV_PlayersList.Items.Add(new ListViewItem(new string[] { userName, firstName, city, stateCode, ageRange, lastUpdated }));
                        }
                    }
                }

            }
            catch (System.Exception ex)
            {
                // The full exception text is put in the label, so it can be longer than the
                // label's area.
                LB_Message.Text = "Read Player Control Failure. Application Locked!... " + ex.ToString();
                LB_Message.Refresh();
            }
            finally
            {
                con.Dispose();
            }

        }

        private void CB_MyCityOnly_CheckedChanged(object sender, EventArgs e)
        {
            // GetTheList clears the items itself, so this clear is repeated work. Each checkbox
            // change runs a fresh database query.
            LV_PlayersList.Items.Clear();
            GetTheList();
        }

        private void CB_MyAgeRange_CheckedChanged(object sender, EventArgs e)
        {
            LV_PlayersList.Items.Clear();
            GetTheList();
        }

        private void CB_MyStateOnly_CheckedChanged(object sender, EventArgs e)
        {
            LV_PlayersList.Items.Clear();
            GetTheList();
        }

        private void LV_PlayersList_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Determine if clicked column is already the column that is being sorted.
            if (e.Column == lvwColumnSorter.SortColumn)
            {
                // Reverse the current sort direction for this column.
                if (lvwColumnSorter.Order == System.Windows.Forms.SortOrder.Ascending)
                {
                    lvwColumnSorter.Order = System.Windows.Forms.SortOrder.Descending;
                }
                else
                {
                    lvwColumnSorter.Order = System.Windows.Forms.SortOrder.Ascending;
                }
            }
            else
            {
                // Set the column number that is to be sorted; default to ascending.
                lvwColumnSorter.SortColumn = e.Column;
                // Changing to a new column always restarts in ascending order. Clicking the same
                // column again flips the direction.
                lvwColumnSorter.Order = System.Windows.Forms.SortOrder.Ascending;
            }

            // Perform the sort with these new sort options.
            this.LV_PlayersList.Sort();

            // Make sure full lines are selected
            this.LV_PlayersList.FullRowSelect = true;
        }

        private void LV_PlayersList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This runs on every selection change, including when the selection is cleared, so
            // there may be no selected row to take.
            if (LV_PlayersList.SelectedIndices.Count == 0)
            {
                return;
            }
            // Get the user name to use as P2 from the row they selected
            // Get the selected item.
            var selectedindex = LV_PlayersList.SelectedIndices[0];
            // Item positions follow the current sort order, so the index is read from
            // SelectedIndices rather than assumed from load order.
            var selectedRow = LV_PlayersList.Items[selectedindex].ToString();

            MessageBox.Show(selectedRow);

            // Disable me sot he user can't play with me
            LV_PlayersList.Enabled = false;


            // Get the username from the selected TV row
            ListView.SelectedListViewItemCollection lv = this.LV_PlayersList.SelectedItems;

            string userName = "";
            // MultiSelect is false in the designer, so this loop sees at most one row and the
            // values from that row are the ones kept.
            foreach (ListViewItem item in lv)
            {
                userName = item.SubItems[0].Text;
            }

            // Only the user name column is stored as the second player; trailing padding from a
            // fixed-width database column is trimmed so the name compares equal elsewhere.
            Class_Globals.Vars.sg_P2_ID = userName.TrimEnd();

            // Return to the caller
            DialogResult = DialogResult.OK;
            // Setting DialogResult on a modal form closes it, so the Continue button is shown only
            // in the short time before the dialog closes.
            btn_Continue.Visible = true;
        }

        private void btn_Continue_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }
        
    }
}
