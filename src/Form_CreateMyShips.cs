/*
 * Lets a player set out boats on a grid and save that layout to a SQL Server database for the
 * opponent. The constructor first builds a random layout in sa2d_Board_Veh_Stats: three horizontal
 * and three vertical vehicles, each 2 to 5 cells long. It also builds a matching grid of
 * PictureBoxes. LookForOceanLayout then tries to load a saved layout, which replaces the random
 * one if a row exists. With no saved layout the player can reposition the boats and accept them,
 * which inserts the board as a '^'-joined string and updates Games_Control; with a saved layout,
 * Continue only updates the message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;


namespace BombTheBoats
{
    public partial class Form_CreateMyShips : Form
    {
        /// <summary>
        /// Pixel offset from the top of the client area to the first grid row; it places the grid
        /// below LB_Message, which sits at y 236.
        /// </summary>
        private int topMargin = 270;
        /// <summary>
        /// Horizontal pixel offset for the grid; the first column is drawn one squareSize further
        /// right, at x 180.
        /// </summary>
        private int leftMargin = 150;
        /// <summary>
        /// Fixed client width used when initTheForm resizes the form; only the height follows the
        /// row count.
        /// </summary>
        private int drawFormWidth = 700;
        /// <summary>
        /// Grid of square images indexed [column, row], built by initTheForm and disposed by
        /// btn_RebuildShips_Click.
        /// </summary>
        PictureBox[,] pb2d_BoardPics;
        /// <summary>
        /// Board contents indexed [column, row]: null means open water, and ship codes such as FL,
        /// FR, FU, FD and MD mark occupied cells. After a layout is loaded from the database, empty
        /// cells hold "" instead of null.
        /// </summary>
        string[,] sa2d_Board_Veh_Stats;
        /// <summary>
        /// Counts successful placements; initTheForm resets it before each batch of three
        /// horizontal and three vertical vehicles.
        /// </summary>
        int vehicleSetupCnt = 0;
        /// <summary>
        /// Side length in pixels of each grid square; it sets both the PictureBox size and the
        /// spacing between squares.
        /// </summary>
        int squareSize = 30;
        /// <summary>
        /// Running total of ship cells placed, increased once per cell by both placement methods.
        /// </summary>
        int torpedoesNeeded = 0;
        /// <summary>
        /// Counts PictureBoxes created by initTheForm.
        /// </summary>
        int positionsCreated = 0;
        /// <summary>
        /// Set by LookForOceanLayout when at least one saved board row is read; the constructor
        /// uses it to choose which buttons to show.
        /// </summary>
        bool bOceanFound = false; 
        /// <summary>
        /// Holds the last read error text from LookForOceanLayout.
        /// </summary>
        string sErrorMsg;
       
     
        /// <summary>
        /// Builds the form in a fixed order: the controls first, then a random board, then an
        /// attempt to load a saved board.
        /// </summary>
        public Form_CreateMyShips()
        {
            // Starts with no error text.
            sErrorMsg = ""; 
            InitializeComponent();
            // LB_Message must be empty at this point, because the click handlers test for "" to
            // tell whether the database connection opened.
            LB_Message.Text = "";
            // Must run before LookForOceanLayout, because it allocates sa2d_Board_Veh_Stats and
            // pb2d_BoardPics, which the loader fills and redraws.
            initTheForm();
            LookForOceanLayout(); 

            // A saved layout already exists, so only the message can still be changed;
            // repositioning and accepting are hidden.
            if (bOceanFound)
            {
                btn_AcceptOceanLayout.Visible = false;
                btn_RebuildShips.Visible = false;
                LB_Message.Text = "The Ocean(and boats) for your opponent Found, click Continue";
                LB_Calculate.Text = "My Current Ocean";
                LB_Calculate.Visible = true;
            }
            else
            {
                // No saved layout, so the player works with the random board; Continue is hidden
                // until a layout exists.
                btn_Continue.Visible = false; 
                // Paints the ship images over the plain target squares that initTheForm set up.
                ShowBoats();
            }
        }

        /// <summary>
        /// Saves only the message text to the existing board row for this pair of players, then
        /// closes the dialog with OK.
        /// </summary>
        private void btn_Continue_Click(object sender, EventArgs e)
        {
            // Cleared so the test after the connection attempt shows only whether Open succeeded.
            LB_Message.Text = ""; 

            // Loads the connection settings that are joined into the connection string below.
            Class_GetConnectInfo myConnectInfo = new Class_GetConnectInfo();
            myConnectInfo.Get_Vars();


            // Builds the connection string by joining each setting as a key=value pair.
            string connectionString = "user id=" + myConnectInfo.My_SQL_AdminUserID + "; " +
                                    "password=" + myConnectInfo.My_SQL_Password + "; " +
                                    "server=" + myConnectInfo.My_SQL_Server + ";" +
                                    "Trusted_Connection=" + myConnectInfo.My_SQL_Trusted + "; " +
                                    "database=" + myConnectInfo.My_SQL_DataBaseName + "; " +
                                    "connection timeout=" + myConnectInfo.My_SQL_TimeOut;

            SqlConnection myConn = new SqlConnection(connectionString);
            // A failed Open leaves its text in LB_Message, and the check below then skips the
            // update.
            try { myConn.Open(); }
            catch (Exception myError) { LB_Message.Text = "Error: " + myError.ToString(); }

            // An empty message means the connection opened.
            if (LB_Message.Text == "")
            {

                try
                {
                    // Timestamp written to the board row's last-update column.
                    DateTime todaysDate = DateTime.Now.ToLocalTime();

                    // When the current user is sg_P1_ID, the row lives in BTB_Player_2_Boards;
                    // otherwise it lives in BTB_Player_1_Boards, each matched by both user names
                    // and the 'VEH' type.
                    if (Class_Globals.Vars.sg_P1_ID == Class_Globals.Vars.sg_PlayerUserName)
                    {
                        SqlCommand myCommand = new SqlCommand("UPDATE BTB_Player_2_Boards Set P2_Message = @Message, P2_Last_UpDt = @LastUpDt"
                       + "  where (P2_ID_UserName = @P2_ID and P2_P1_UserName = @P1_ID and P2_Type = 'VEH')", myConn);
                        myCommand.Parameters.AddWithValue("@Message", TB_MessageToOpp.Text);
                        myCommand.Parameters.AddWithValue("@LastUpDt", todaysDate);
                        // A null player id is sent as "", so the parameter always has a value.
                        myCommand.Parameters.AddWithValue("@P2_ID", Class_Globals.Vars.sg_P2_ID ?? "");
                        myCommand.Parameters.AddWithValue("@P1_ID", Class_Globals.Vars.sg_P1_ID ?? "");
                        myCommand.ExecuteNonQuery();
                        // Setting DialogResult closes the form when it was shown with ShowDialog.
                        DialogResult = DialogResult.OK;

                    }
                    else
                    {
                        SqlCommand myCommand = new SqlCommand("UPDATE BTB_Player_1_Boards Set P1_Message = @Message, P1_Last_UpDt = @LastUpDt"
                       + "  where (P1_ID_UserName = @P1_ID and P1_P2_UserName = @P2_ID and P1_Type = 'VEH')", myConn);
                        myCommand.Parameters.AddWithValue("@Message", TB_MessageToOpp.Text);
                        myCommand.Parameters.AddWithValue("@LastUpDt", todaysDate);
                        myCommand.Parameters.AddWithValue("@P1_ID", Class_Globals.Vars.sg_P1_ID ?? "");
                        myCommand.Parameters.AddWithValue("@P2_ID", Class_Globals.Vars.sg_P2_ID ?? "");
                        myCommand.ExecuteNonQuery();
                        DialogResult = DialogResult.OK;

                    }

                    // Reached only if neither update threw; an exception skips it, leaves the form
                    // open and shows the error instead.
                    DialogResult = DialogResult.OK;
                }
                catch (Exception ex) { LB_Message.Text = "ERROR: " + ex.ToString(); }
                finally { myConn.Dispose(); }

            }
        }

        /// <summary>
        /// Throws away the current grid and, if the configured size is within its limits, builds a
        /// new random board before redrawing.
        /// </summary>
        private void btn_RebuildShips_Click(object sender, EventArgs e)
        {
            // take down the board 
            for (int i = 0; i < Class_Globals.Vars.board_Cols; i++)
            {
                for (int j = 0; j < Class_Globals.Vars.board_Rows; j++)
                {
                    // Disposing each PictureBox also removes it from the form's controls, so the
                    // new grid does not stack on top of the old one.
                    pb2d_BoardPics[i, j].Dispose();
                }
            }
            // The board size must lie within the global minimum and maximum for both columns and
            // rows; otherwise no new board is built.
            if (Class_Globals.Vars.board_Cols < Class_Globals.Vars.board_Cols_Min || Class_Globals.Vars.board_Cols > Class_Globals.Vars.board_Cols_Max ||
                Class_Globals.Vars.board_Rows < Class_Globals.Vars.board_Rows_Min || Class_Globals.Vars.board_Rows > Class_Globals.Vars.board_Rows_Max)
            {
                // Shows an error in place of rebuilding.
                LB_SizeError.Text = "Invalid Size";
                LB_SizeError.BackColor = Color.Red;
            }
            else
            {
                LB_SizeError.Text = "";
                // Rebuilds both the random layout and the PictureBox grid.
                initTheForm();
            }

            LB_Calculate.Visible = false;
            // Paints the ship images onto the grid.
            ShowBoats();
        }

        /// <summary>
        /// Creates a fresh random layout and a matching grid of PictureBoxes, then resizes the form
        /// to fit the grid.
        /// </summary>
        public void initTheForm()
        {
            
            LB_Calculate.Visible = true; 
            // Refresh forces the "Randomly re-positioning Boats" label to paint now, because
            // placement runs on the UI thread.
            LB_Calculate.Refresh(); 

            // Shows the board dimensions, which are read from the globals.
            LB_Cols.Text = Class_Globals.Vars.board_Cols.ToString() + " Columns";
            LB_Rows.Text = Class_Globals.Vars.board_Rows.ToString() + " Rows";
            // A new array starts with every cell null, which the placement methods treat as free
            // water.
            sa2d_Board_Veh_Stats = new string[Class_Globals.Vars.board_Cols, Class_Globals.Vars.board_Rows];

            vehicleSetupCnt = 0;

            // Each call may fail on overlap and add nothing, so the loop repeats until three
            // horizontal vehicles are placed; the board must have room for them.
            while (vehicleSetupCnt < 3)
            {
                RandomlyPlaceHorVehicles();
            }

            // Reset so the vertical batch also places exactly three vehicles.
            vehicleSetupCnt = 0;

            while (vehicleSetupCnt < 3)
            {
                RandomlyPlaceVerVehicles();
            }

            // Create a new 2D array of PictureBoxes.
            pb2d_BoardPics = new PictureBox[Class_Globals.Vars.board_Cols, Class_Globals.Vars.board_Rows];

            // A temporary variable to assign sequential tab index values.
            int ID = 0;

            // Builds columns first; each column is filled from top to bottom, so tab order runs
            // down each column.
            for (int i = 0; i < Class_Globals.Vars.board_Cols; i++)
            {
                for (int j = 0; j < Class_Globals.Vars.board_Rows; j++)
                {
                    // Initialize a new PictureBox.
                    pb2d_BoardPics[i, j] = new PictureBox();
                    // Every square starts as a plain target; ShowBoats later swaps in the ship
                    // images.
                    pb2d_BoardPics[i, j].BackgroundImage = Properties.Resources.SquareTarget;

                    // Example: i = 2, j = 1 gives x = 150 + 30 + 60 = 240 and y = 270 + 30 = 300.
                    pb2d_BoardPics[i, j].Location = new Point(leftMargin + squareSize + i * squareSize, topMargin + j * squareSize);

                    // Names such as "pbName_3_4" encode the column and row of the square.
                    pb2d_BoardPics[i, j].Name = "pbName_" + i.ToString() + "_" + j.ToString();
                    pb2d_BoardPics[i, j].Size = new Size(squareSize, squareSize);

                    // Assign the control a sequential TabIndex value, then Increment the variable.
                    pb2d_BoardPics[i, j].TabIndex = ID;
                    ID++;
                    positionsCreated++;
                    pb2d_BoardPics[i, j].TabStop = false;
                    // Every square gets the same click handler, whose body is empty.
                    pb2d_BoardPics[i, j].Click += new System.EventHandler(pb_Click_GetSquareLocation);

                    // Add the PictureBox to the form, so the user can see it.
                    this.Controls.AddRange(new Control[] { pb2d_BoardPics[i, j] });
                }
            }

            // Sets the form's legacy scaling base size.
            AutoScaleBaseSize = new Size(5, 13);
            // The height fits the grid plus one square of margin: with 10 rows, 270 + 30 + 300 =
            // 600 pixels.
            ClientSize = new Size(drawFormWidth, topMargin + squareSize + (Class_Globals.Vars.board_Rows * squareSize));

            LB_Calculate.Visible = false;
        }

        /// <summary>
        /// Makes one attempt to place a horizontal vehicle of random length 2 to 5; the attempt
        /// adds nothing if any target cell is taken.
        /// </summary>
        public void RandomlyPlaceHorVehicles()
        {
            // A new Random is created on each call.
            Random myRand = new Random();

            // Next's upper bound is exclusive, so the length is 2 to 5.
            int vehSize = myRand.Next(2, 6);    // sizes 2 to 5  
            // Assure that the vehicle doesn't run off the board
            int myStartCol = myRand.Next(0, Class_Globals.Vars.board_Cols + 1 - vehSize);
            // Any row is valid for a horizontal vehicle.
            int myStartRow = myRand.Next(0, Class_Globals.Vars.board_Rows);
            int[] myStart = { myStartCol, myStartRow };

            // Checks every cell the vehicle would cover, so ships never overlap.
            bool occupied = false;
            for (int i = 0; i < vehSize; i++)
            {
                // Because the start column was chosen so that start + vehSize <= board_Cols, the
                // index stays within the board. Example: with 10 columns and vehSize 4, the start
                // is 0 to 6 and the last cell is at most column 9.
                if (sa2d_Board_Veh_Stats[myStart[0] + i, myStart[1]] != null)
                { occupied = true; }
            }

            if (!occupied)
            {
                for (int i = 0; i < vehSize; i++)
                {
                    // The first cell gets FL and the last gets FR, with MD in between; a 2-cell
                    // vehicle is just FL and FR.
                    if (i == 0) { sa2d_Board_Veh_Stats[myStart[0] + i, myStart[1]] = "FL"; }
                    else if (i + 1 == vehSize) { sa2d_Board_Veh_Stats[myStart[0] + i, myStart[1]] = "FR"; }
                    else { sa2d_Board_Veh_Stats[myStart[0] + i, myStart[1]] = "MD"; }
                    torpedoesNeeded++;
                }

                // Counts only successful placements, which is what ends initTheForm's loop.
                vehicleSetupCnt++;
            }
        }
        /// <summary>
        /// Vertical counterpart of RandomlyPlaceHorVehicles: any column, with the start row limited
        /// so the vehicle fits within the rows.
        /// </summary>
        public void RandomlyPlaceVerVehicles()
        {
            Random myRand = new Random();

            int vehSize = myRand.Next(2, 6);    // sizes 2 to 5  
            // Assure that the vehicle doesn't run off the board
            int myStartCol = myRand.Next(0, Class_Globals.Vars.board_Cols);
            // Example: with 8 rows and vehSize 5, the start row is 0 to 3 and the last cell is at
            // most row 7.
            int myStartRow = myRand.Next(0, Class_Globals.Vars.board_Rows + 1 - vehSize);
            int[] myStart = { myStartCol, myStartRow };

            bool occupied = false;
            for (int i = 0; i < vehSize; i++)
            {
                // Walks down the rows of one column to check for overlap.
                if (sa2d_Board_Veh_Stats[myStart[0], myStart[1] + i] != null)
                { occupied = true; }
            }

            if (!occupied)
            {
                for (int i = 0; i < vehSize; i++)
                {
                    // The top cell gets FU and the bottom gets FD, with MD between them.
                    if (i == 0) { sa2d_Board_Veh_Stats[myStart[0], myStart[1] + i] = "FU"; }
                    else if (i + 1 == vehSize) { sa2d_Board_Veh_Stats[myStart[0], myStart[1] + i] = "FD"; }
                    else { sa2d_Board_Veh_Stats[myStart[0], myStart[1] + i] = "MD"; }
                    torpedoesNeeded++;
                }

                vehicleSetupCnt++;
            }
        }

        /// <summary>
        /// Attached to every grid square; it does nothing when clicked.
        /// </summary>
        private void pb_Click_GetSquareLocation(object sender, EventArgs e)
        { }
 
        /// <summary>
        /// Redraws each square from its code in sa2d_Board_Veh_Stats; the grid must already exist
        /// with the same dimensions.
        /// </summary>
        private void ShowBoats()
        {
            for (int i = 0; i < Class_Globals.Vars.board_Cols; i++)
            {
                for (int j = 0; j < Class_Globals.Vars.board_Rows; j++)
                {
                    // A null cell matches no case in either switch, so it keeps its current image.
                    string myTest = sa2d_Board_Veh_Stats[i, j]; 
                    switch (myTest)
                    {
                        // The first switch picks the square's background from the ship or shot
                        // code; MIS and J1 to J3 are handled here too.
                        case "MIS": pb2d_BoardPics[i, j].BackgroundImage = Properties.Resources.SquareMissed; break;
                        case "J1": pb2d_BoardPics[i, j].BackgroundImage = Properties.Resources.SquareMasterJetDown; break;
                        case "J2": pb2d_BoardPics[i, j].BackgroundImage = Properties.Resources.SquareMasterJetDown; break;
                        case "J3": pb2d_BoardPics[i, j].BackgroundImage = Properties.Resources.SquareMasterJetDown; break;
                        case "MD": pb2d_BoardPics[i, j].BackgroundImage = Properties.Resources.SquareShipMid; break;
                        case "FU": pb2d_BoardPics[i, j].BackgroundImage = Properties.Resources.SquareShipF_Up; break;
                        case "FD": pb2d_BoardPics[i, j].BackgroundImage = Properties.Resources.SquareShipF_Down; break;
                        case "FL": pb2d_BoardPics[i, j].BackgroundImage = Properties.Resources.SquareShipF_Left; break;
                        case "FR": pb2d_BoardPics[i, j].BackgroundImage = Properties.Resources.SquareShipF_Right; break;
                        // Any other code, including "" and the "_H" codes, leaves the background
                        // as it was.
                        default:
                            break;
                    }
                    // Hit codes end in "_H" and draw as the foreground Image, over whatever
                    // background the square already has.
                    if (sa2d_Board_Veh_Stats[i, j] != null)
                    {
                        switch (myTest)
                        {
                            case "MD_H": pb2d_BoardPics[i, j].Image = Properties.Resources.SquareShipMHit; break;
                            case "FU_H": pb2d_BoardPics[i, j].Image = Properties.Resources.SquareShipF_UHit; break;
                            case "FD_H": pb2d_BoardPics[i, j].Image = Properties.Resources.SquareShipF_DHit; break;
                            case "FL_H": pb2d_BoardPics[i, j].Image = Properties.Resources.SquareShipF_LHit; break;
                            case "FR_H": pb2d_BoardPics[i, j].Image = Properties.Resources.SquareShipF_RHit; break;
                            default:
                                break;
                        }
                    }


                }
            }
        }
        /// <summary>
        /// Loads a saved layout and message for this pair of players, sets bOceanFound and redraws
        /// the board. If no row exists, the random board stays in place.
        /// </summary>
        private void LookForOceanLayout()

        {
            // Uses the same connection settings and string layout as the other handlers.
            Class_GetConnectInfo myConnectInfo = new Class_GetConnectInfo();
            myConnectInfo.Get_Vars();

            string connectionString = "user id=" + myConnectInfo.My_SQL_AdminUserID + "; " +
                                    "password=" + myConnectInfo.My_SQL_Password + "; " +
                                    "server=" + myConnectInfo.My_SQL_Server + ";" +
                                    "Trusted_Connection=" + myConnectInfo.My_SQL_Trusted + "; " +
                                    "database=" + myConnectInfo.My_SQL_DataBaseName + "; " +
                                    "connection timeout=" + myConnectInfo.My_SQL_TimeOut;

            SqlConnection myConn = new SqlConnection(connectionString);

            // If Open fails, the method shows the error and returns early with bOceanFound still
            // false.
            try { myConn.Open(); }
            catch (Exception myError) { LB_Message.Text = "Error: Open BTB " + myError.ToString(); return; }


            try
            {
                SqlDataReader myReader = null;

                // Uses the same table choice as the save handlers: BTB_Player_2_Boards when the
                // current user is sg_P1_ID.
                if (Class_Globals.Vars.sg_P1_ID == Class_Globals.Vars.sg_PlayerUserName)
                {
                    SqlCommand myCommand = new SqlCommand("select * from BTB_Player_2_Boards where P2_ID_UserName = @P2_ID and P2_P1_UserName = @P1_ID and P2_Type = 'VEH'", myConn);
                    myCommand.Parameters.AddWithValue("@P2_ID", Class_Globals.Vars.sg_P2_ID ?? "");
                    myCommand.Parameters.AddWithValue("@P1_ID", Class_Globals.Vars.sg_P1_ID ?? "");
                    myReader = myCommand.ExecuteReader();
                    // Every row read overwrites the board, so if several rows match, the last one
                    // read wins.
                    while (myReader.Read())
                    {
                        bOceanFound = true; 
                        TB_MessageToOpp.Text = myReader["P2_Message"].ToString();
                        string s = myReader["P2_StringArray"].ToString();
                        // The string was written by btn_AcceptOceanLayout_Click with a '^' after
                        // every cell, so splitting gives cols × rows entries plus one trailing
                        // empty entry. Example: on a 2×2 board, "FL^^FR^^" splits into five
                        // entries, and only the first four are used.
                        string[] a = s.Split('^');
                        int cnt = 0;
                        // Reads cells in the same order they were written, column by column and
                        // down each column, so each value returns to its original cell.
                        for (int i = 0; i < Class_Globals.Vars.board_Cols; i++)
                        {
                            for (int j = 0; j < Class_Globals.Vars.board_Rows; j++)
                            {
                                // Empty cells come back as "" rather than null, and ShowBoats
                                // draws them as plain squares.
                                sa2d_Board_Veh_Stats[i, j] = a[cnt];
                                cnt++;
                            }
                        }
                        AutoScaleBaseSize = new Size(5, 13);
                        // Redraws right away so the loaded ships replace the random ones on
                        // screen.
                        ShowBoats(); 
                    }
                }
                else
                {
                    // Mirror of the branch above for BTB_Player_1_Boards and its P1_ columns.
                    SqlCommand myCommand = new SqlCommand("select * from BTB_Player_1_Boards where P1_ID_UserName = @P1_ID and P1_P2_UserName = @P2_ID and P1_Type = 'VEH'", myConn);
                    myCommand.Parameters.AddWithValue("@P1_ID", Class_Globals.Vars.sg_P1_ID ?? "");
                    myCommand.Parameters.AddWithValue("@P2_ID", Class_Globals.Vars.sg_P2_ID ?? "");
                    myReader = myCommand.ExecuteReader();
                    while (myReader.Read())
                    {
                        bOceanFound = true; 
                        TB_MessageToOpp.Text = myReader["P1_Message"].ToString();
                        string s = myReader["P1_StringArray"].ToString();
                        string[] a = s.Split('^');
                        int cnt = 0;
                        for (int i = 0; i < Class_Globals.Vars.board_Cols; i++)
                        {
                            for (int j = 0; j < Class_Globals.Vars.board_Rows; j++)
                            {
                                sa2d_Board_Veh_Stats[i, j] = a[cnt];
                                cnt++;
                            }
                        }
                        AutoScaleBaseSize = new Size(5, 13);
                        ShowBoats();
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is shown, and the form behaves as if no layout were found.
                sErrorMsg = "ERROR: Read of BTB_Player_2_Boards: " + ex.ToString();
                // The error is also kept in sErrorMsg.
                LB_Message.Text = sErrorMsg;
                bOceanFound = false;
            }
            finally
            {
                // The connection is disposed on both success and error.
                myConn.Dispose();
            }
        }


        /// <summary>
        /// Saves the current board for the opponent and marks the game as requested. Success closes
        /// the dialog with OK; any error is shown in LB_Message instead.
        /// </summary>
        private void btn_AcceptOceanLayout_Click(object sender, EventArgs e)
        {
            LB_Message.Text = "";
            // tranform the array into a string for the Database writing. 
            string sa2d_String = ""; 
            // Writes each cell followed by '^', going column by column and down each column;
            // LookForOceanLayout reads the cells back in that same order. A null cell adds
            // nothing, so an empty cell becomes an empty field between two '^'.
            for (int i = 0; i < Class_Globals.Vars.board_Cols; i++)
            {
                for (int j = 0; j < Class_Globals.Vars.board_Rows; j++)
                {
                    sa2d_String = sa2d_String + sa2d_Board_Veh_Stats[i, j] + "^"; 
                }
            }
 

            // Uses the same connection settings as the other handlers.
            Class_GetConnectInfo myConnectInfo = new Class_GetConnectInfo();
            myConnectInfo.Get_Vars();


            string connectionString = "user id=" + myConnectInfo.My_SQL_AdminUserID + "; " +
                                    "password=" + myConnectInfo.My_SQL_Password + "; " +
                                    "server=" + myConnectInfo.My_SQL_Server + ";" +
                                    "Trusted_Connection=" + myConnectInfo.My_SQL_Trusted + "; " +
                                    "database=" + myConnectInfo.My_SQL_DataBaseName + "; " +
                                    "connection timeout=" + myConnectInfo.My_SQL_TimeOut;

            SqlConnection myConn = new SqlConnection(connectionString);
            // A failed Open leaves its text in LB_Message, and the check below then skips both
            // writes.
            try { myConn.Open(); }
            catch (Exception myError) { LB_Message.Text = "Error: " + myError.ToString(); }

            // An empty message means the connection opened.
            if (LB_Message.Text == "")
            {

                try
                {
                    // Used for both the board's create date and the control row's last-update
                    // date.
                    DateTime todaysDate = DateTime.Now.ToLocalTime();

                    // Current user equals sg_P1_ID: the board goes into BTB_Player_2_Boards, and
                    // this side is marked Requested while the other side is marked ResponseNeeded.
                    if (Class_Globals.Vars.sg_P1_ID == Class_Globals.Vars.sg_PlayerUserName)
                    {
                        SqlCommand myCommand = new SqlCommand("INSERT INTO BTB_Player_2_Boards  (P2_ID_UserName,P2_P1_UserName,P2_Type,P2_Create_Date,P2_Message,P2_Game_ID,P2_StringArray) values(" +
                            "@P2_ID,@P1_ID,'VEH',@CreateDate,@Message, 'BombBoats',@StringArray)", myConn);
                        myCommand.Parameters.AddWithValue("@P2_ID", Class_Globals.Vars.sg_P2_ID ?? "");
                        myCommand.Parameters.AddWithValue("@P1_ID", Class_Globals.Vars.sg_P1_ID ?? "");
                        myCommand.Parameters.AddWithValue("@CreateDate", todaysDate);
                        myCommand.Parameters.AddWithValue("@Message", TB_MessageToOpp.Text);
                        // The board string is sent as NChar.
                        myCommand.Parameters.Add("@StringArray", SqlDbType.NChar);
                        myCommand.Parameters["@StringArray"].Value = sa2d_String;
                        // The board row is inserted before the status update; if the update then
                        // throws, the inserted row is not rolled back.
                        myCommand.ExecuteNonQuery();

                        // The Games_Control row is keyed by the initiating user (P1) and their second
                        // player (P2) in both branches; only the statuses swap between them.
                        SqlCommand myCommand2 = new SqlCommand("UPDATE Games_Control Set GC_P1_Status = 'Requested', GC_P2_Status = 'ResponseNeeded', GC_LastUpDt_Date = @LastUpDt"
                        + "  where (GC_UserName  = @P1_ID and GC_Player_2 = @P2_ID and GC_Game_ID = 'BombBoats')", myConn);
                        myCommand2.Parameters.AddWithValue("@LastUpDt", todaysDate);
                        myCommand2.Parameters.AddWithValue("@P1_ID", Class_Globals.Vars.sg_P1_ID ?? "");
                        myCommand2.Parameters.AddWithValue("@P2_ID", Class_Globals.Vars.sg_P2_ID ?? "");
                        myCommand2.ExecuteNonQuery();

                        // Keeps the in-memory statuses in step with the row that was just updated.
                        Class_Globals.Vars.sg_P1_GameStatus = Class_Globals.Vars.sg_StatusLit_Requested;
                        Class_Globals.Vars.sg_P2_GameStatus = Class_Globals.Vars.sg_StatusLit_ResponseNeeded;
                    }

                    else
                    {
                        // Mirror branch: the board goes into BTB_Player_1_Boards, and the
                        // Requested and ResponseNeeded statuses are swapped.
                        SqlCommand myCommand = new SqlCommand("INSERT INTO BTB_Player_1_Boards  (P1_ID_UserName,P1_P2_UserName,P1_Type,P1_Create_Date,P1_Message,P1_Game_ID,P1_StringArray) values(" +
                          "@P1_ID,@P2_ID,'VEH',@CreateDate,@Message, 'BombBoats',@StringArray)", myConn);
                        myCommand.Parameters.AddWithValue("@P1_ID", Class_Globals.Vars.sg_P1_ID ?? "");
                        myCommand.Parameters.AddWithValue("@P2_ID", Class_Globals.Vars.sg_P2_ID ?? "");
                        myCommand.Parameters.AddWithValue("@CreateDate", todaysDate);
                        myCommand.Parameters.AddWithValue("@Message", TB_MessageToOpp.Text);
                        myCommand.Parameters.Add("@StringArray", SqlDbType.NChar);
                        myCommand.Parameters["@StringArray"].Value = sa2d_String;
                        myCommand.ExecuteNonQuery();

                        SqlCommand myCommand2 = new SqlCommand("UPDATE Games_Control Set GC_P2_Status = 'Requested', GC_P1_Status = 'ResponseNeeded', GC_LastUpDt_Date = @LastUpDt"
                        + "  where (GC_UserName  = @P1_ID and GC_Player_2 = @P2_ID and GC_Game_ID = 'BombBoats')", myConn);
                        myCommand2.Parameters.AddWithValue("@LastUpDt", todaysDate);
                        myCommand2.Parameters.AddWithValue("@P2_ID", Class_Globals.Vars.sg_P2_ID ?? "");
                        myCommand2.Parameters.AddWithValue("@P1_ID", Class_Globals.Vars.sg_P1_ID ?? "");
                        myCommand2.ExecuteNonQuery();
                    
                        // Mirrors the statuses just written to Games_Control.
                        Class_Globals.Vars.sg_P2_GameStatus = Class_Globals.Vars.sg_StatusLit_Requested;
                        Class_Globals.Vars.sg_P1_GameStatus = Class_Globals.Vars.sg_StatusLit_ResponseNeeded;
                    }

                    // Reached only after both commands succeed.
                    MessageBox.Show("Updating has occurred!");
                    // Closes the form when it was shown with ShowDialog.
                    DialogResult = DialogResult.OK; 
                }
                catch (Exception ex) { LB_Message.Text = "ERROR: " + ex.ToString(); }
                finally { myConn.Dispose(); }

            }
        }

        /// <summary>
        /// Opens Form_EDitMyAccount as a modal dialog; the using block disposes it afterwards, and
        /// its result is not acted on.
        /// </summary>
        private void editMyAccountToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (Form_EDitMyAccount myForm = new Form_EDitMyAccount())
            {
                DialogResult dr = myForm.ShowDialog();
                if (dr == DialogResult.OK)
                {
                }
            }
        }

    }
}
