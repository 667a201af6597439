/*
 * Shows a player's own board of vehicles and ships, read from the database, as a grid of picture
 * squares. The constructor must call initTheForm first, because it allocates both the picture grid
 * and the cell-code array, each sized from the global board dimensions. LookForOceanLayout then
 * fills the cell-code array from one stored '^'-separated string and calls ShowBoats, which turns
 * each code into images. The Continue button closes the form with DialogResult.OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace BombTheBoats
{
    /// <summary>
    /// Summary description for Form_ViewMyOcean.
    /// </summary>
    public class Form_ViewMyOcean : System.Windows.Forms.Form
    {
        #region private vars
        /// <summary>
        /// Square (i, j) has its top-left corner at (30 + 30i, 200 + 30j), so column 2, row 3 sits
        /// at (90, 290), below the designer controls.
        /// </summary>
        private int topMargin = 200;
        private int squareSize = 30;
        /// <summary>
        /// After initTheForm this equals board_Cols × board_Rows, which is 140 with the defaults.
        /// </summary>
        private int    positionsCreated = 0;
        /// <summary>
        /// Becomes true once at least one matching row is read, and is reset to false if reading
        /// fails.
        /// </summary>
        private bool   bOceanFound = false;
        private PictureBox[,] pb2d_BoardPics;
        /// <summary>
        /// Indexed [col, row] like the picture grid. Entries stay null until a board string is
        /// read.
        /// </summary>
        private string[,] sa2d_Board_Veh_Stats;
        private string sErrorMsg; 
        private System.Windows.Forms.Label LB_Message;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btn_Continue;
        private System.Windows.Forms.Label LB_SizeError;
        private System.Windows.Forms.Label LB_Rows;
        private System.Windows.Forms.Label LB_Cols;
        private System.Windows.Forms.PictureBox pictureBox1;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region constructor
        public Form_ViewMyOcean()
        {
            sErrorMsg = "";

            InitializeComponent();
            LB_Message.Text = "";

            initTheForm();
            // This needs the arrays that initTheForm has just created; calling it first would
            // index null arrays.
            LookForOceanLayout();
            
            // A failed open or read leaves its error text in LB_Message, because only the found
            // case overwrites it.
            if (bOceanFound)
            {
                LB_Message.Text = "My Ocean and Ships!,  Click to Return to Game";
            }
            else
            {
                btn_Continue.Visible = false;
                // With no layout every cell is null, so ShowBoats matches no case and each square
                // keeps its target image.
                ShowBoats();
            }
        }

        #endregion
        
        #region Behavior

        private void btn_Continue_Click(object sender, System.EventArgs e)
        {

            LB_Message.Text = "";
            // Setting DialogResult on a modal form closes it and returns OK to the caller.
            DialogResult = DialogResult.OK;

        }

        #endregion
        #region Place Pics, Pics, Pics
        public void initTheForm()
        {

            LB_Cols.Text = Class_Globals.Vars.board_Cols.ToString() +  " Columns";
            LB_Rows.Text = Class_Globals.Vars.board_Rows.ToString() + " Rows";

            // The array dimensions are fixed by the global values at this moment; ShowBoats and
            // the read loops take their bounds from the same globals.
            sa2d_Board_Veh_Stats = new string[Class_Globals.Vars.board_Cols, Class_Globals.Vars.board_Rows];                        


            pb2d_BoardPics = new PictureBox[Class_Globals.Vars.board_Cols, Class_Globals.Vars.board_Rows];

            int arrayIndex = 0;


            for (int i = 0; i < Class_Globals.Vars.board_Cols; i++)
            {
                for (int j = 0; j < Class_Globals.Vars.board_Rows; j++)
                {
                    pb2d_BoardPics[i,j] = new PictureBox();
                    pb2d_BoardPics[i,j].BackgroundImage = global::BombTheBoats.Properties.Resources.SquareTarget;
                    // The x offset starts at one square's width, so column 0 is drawn 30 pixels
                    // from the left edge.
                    pb2d_BoardPics[i,j].Location = new System.Drawing.Point(squareSize + (i * squareSize), topMargin + (j * squareSize));
                    pb2d_BoardPics[i,j].Name = "pbName_" + i.ToString()+"_"+j.ToString();
                    pb2d_BoardPics[i,j].Size = new System.Drawing.Size(squareSize, squareSize);
                    // Tab order runs column by column: with 10 rows, square (1, 0) gets index 10.
                    pb2d_BoardPics[i,j].TabIndex = arrayIndex;
                    arrayIndex++;
                    positionsCreated++;
                    pb2d_BoardPics[i,j].TabStop = false;
                    pb2d_BoardPics[i,j].Click += new System.EventHandler(pb_Click_GetSquareLocation);                    
                    this.Controls.AddRange(new System.Windows.Forms.Control[] { pb2d_BoardPics[i,j] });
                }

            } //i, j loop for visual grid

            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            // Width is fixed at 907; height is 200 + 30 + rows × 30, which is 530 for 10 rows.
            this.ClientSize = new System.Drawing.Size(907, topMargin + squareSize + (Class_Globals.Vars.board_Rows * squareSize));

        } //end initTheForm

        #endregion

        #region Grid Click Event
            private void pb_Click_GetSquareLocation(object sender, System.EventArgs e)
            { //user clicks on any image in the grid

            }
        #endregion

        private void ShowBoats()
        {
            for (int col = 0; col < Class_Globals.Vars.board_Cols; col++)
            {
                for (int row = 0; row < Class_Globals.Vars.board_Rows; row++)
                {
                    // The first switch sets the background for intact pieces and misses. Hit codes
                    // ending in "_H" match nothing here, so their background stays the target
                    // image.
                    string sqZone = sa2d_Board_Veh_Stats[col, row];
                    switch (sqZone)
                    {
                        case "MIS":
                            pb2d_BoardPics[col, row].BackgroundImage = global::BombTheBoats.Properties.Resources.SquareMissed;
                            break;
                        // All three jet codes share one image.
                        case "J1":
                            pb2d_BoardPics[col, row].BackgroundImage = global::BombTheBoats.Properties.Resources.SquareMasterJetDown;
                            break;
                        case "J2":
                            pb2d_BoardPics[col, row].BackgroundImage = global::BombTheBoats.Properties.Resources.SquareMasterJetDown;
                            break;
                        case "J3":
                            pb2d_BoardPics[col, row].BackgroundImage = global::BombTheBoats.Properties.Resources.SquareMasterJetDown;
                            break;
                        case "MD":
                            pb2d_BoardPics[col, row].BackgroundImage = global::BombTheBoats.Properties.Resources.SquareShipMid;
                            break;
                        case "FU":
                            pb2d_BoardPics[col, row].BackgroundImage = global::BombTheBoats.Properties.Resources.SquareShipF_Up;
                            break;
                        case "FD":
                            pb2d_BoardPics[col, row].BackgroundImage = global::BombTheBoats.Properties.Resources.SquareShipF_Down;
                            break;
                        case "FL":
                            pb2d_BoardPics[col, row].BackgroundImage = global::BombTheBoats.Properties.Resources.SquareShipF_Left;
                            break;
                        case "FR":
                            pb2d_BoardPics[col, row].BackgroundImage = global::BombTheBoats.Properties.Resources.SquareShipF_Right;
                            break;
                    }
                    // The second switch sets the foreground Image for hit codes, which is drawn
                    // over the background.
                    sqZone = sa2d_Board_Veh_Stats[col, row];
                    if (sqZone != null)
                    switch (sqZone)
                    {
                        case "MD_H":
                            pb2d_BoardPics[col, row].Image = global::BombTheBoats.Properties.Resources.SquareShipMHit;
                            break;
                        case "FU_H":
                            pb2d_BoardPics[col, row].Image = global::BombTheBoats.Properties.Resources.SquareShipF_UHit;
                            break;
                        case "FD_H":
                            pb2d_BoardPics[col, row].Image = global::BombTheBoats.Properties.Resources.SquareShipF_DHit;
                            break;
                        case "FL_H":
                            pb2d_BoardPics[col, row].Image = global::BombTheBoats.Properties.Resources.SquareShipF_LHit;
                            break;
                        case "FR_H":
                            pb2d_BoardPics[col, row].Image = global::BombTheBoats.Properties.Resources.SquareShipF_RHit;
                            break;
                    }

                }

            } 

        }
         

        /// <summary>
        /// Builds a connection string from Class_GetConnectInfo, opens it, and reads the board
        /// whose type is 'VEH' for this pair of players.
        /// </summary>
        private void LookForOceanLayout()
        {
            Class_GetConnectInfo GetConnectInfo = new Class_GetConnectInfo();
            GetConnectInfo.Get_Vars();

            SqlConnection myConnection = new SqlConnection("user id=" + GetConnectInfo.My_SQL_AdminUserID +
                                                            "; password=" + GetConnectInfo.My_SQL_Password +
                                                            "; server=" + GetConnectInfo.My_SQL_Server +
                                                            ";Trusted_Connection=" + GetConnectInfo.My_SQL_Trusted +
                                                            "; database=" + GetConnectInfo.My_SQL_DataBaseName +
                                                            "; connection timeout=" + GetConnectInfo.My_SQL_TimeOut);
            try
            {
                myConnection.Open();
            }
            catch (Exception e)
            {
                // On a failed open, bOceanFound stays false, so the constructor hides the button
                // and draws an empty grid.
                LB_Message.Text = "Error: Open BTB " + e.ToString();
                return;
            }


            try
            {
                SqlDataReader myReader = null;

                // When the signed-in user is player 1, the read comes from the player-2 table;
                // otherwise it comes from the player-1 table. The column names differ between the
                // two branches.
                if (Class_Globals.Vars.sg_P1_ID == Class_Globals.Vars.sg_PlayerUserName)
                {
                    SqlCommand myCommand = new SqlCommand("select * from BTB_Player_2_Boards where P2_ID_UserName = @P2_ID" +
                                                                                " and P2_P1_UserName = @P1_ID" +
                                                                                " and P2_Type = 'VEH'", myConnection);
                    // Values are passed as parameters, and null IDs are sent as empty strings.
                    myCommand.Parameters.AddWithValue("@P2_ID", Class_Globals.Vars.sg_P2_ID ?? "");
                    myCommand.Parameters.AddWithValue("@P1_ID", Class_Globals.Vars.sg_P1_ID ?? "");
                    myReader = myCommand.ExecuteReader();
                    // Each matching row refills the whole grid and redraws it, so with several
                    // rows the last one read is what shows.
                    while (myReader.Read())
                    {
                        bOceanFound = true;    

                        string sFound = myReader["P2_StringArray"].ToString();                        
                        // Splitting "MD^^FU" gives "MD", "", "FU"; an empty field matches no image
                        // case.
                        string[] sArray = sFound.Split(new char[] { '^' });
                        int index = 0;

                        for (int col = 0; col < Class_Globals.Vars.board_Cols; col++)
                        {
                            for (int row = 0; row < Class_Globals.Vars.board_Rows; row++)
                            {
                                // Fields fill column by column: field k goes to column k / rows
                                // and row k % rows, so with 10 rows field 23 lands at column 2,
                                // row 3. A string with fewer fields than squares throws
                                // IndexOutOfRangeException, which the catch below turns into an
                                // error message with bOceanFound false.
                                sa2d_Board_Veh_Stats[col, row] = sArray[index];
                                index++;
                            } 

                        }  

                        this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
                        // Repeats the sizing from initTheForm with the same formula.
                        this.ClientSize = new System.Drawing.Size(907, topMargin + squareSize + (Class_Globals.Vars.board_Rows * squareSize));
                        ShowBoats();
                    }
                }
                else
                {
                    SqlCommand myCommand = new SqlCommand("select * from BTB_Player_1_Boards where P1_ID_UserName = @P1_ID" +
                                                                                " and P1_P2_UserName = @P2_ID" +
                                                                                " and P1_Type = 'VEH'", myConnection);
                    myCommand.Parameters.AddWithValue("@P1_ID", Class_Globals.Vars.sg_P1_ID ?? "");
                    myCommand.Parameters.AddWithValue("@P2_ID", Class_Globals.Vars.sg_P2_ID ?? "");
                    myReader = myCommand.ExecuteReader();
                    while (myReader.Read())
                    {
                        bOceanFound = true;

                        string sFound = myReader["P1_StringArray"].ToString();                        
                        string[] sArray = sFound.Split(new char[] { '^' });
                        int index = 0;

                        for (int col = 0; col < Class_Globals.Vars.board_Cols; col++)
                        {
                            for (int row = 0; row < Class_Globals.Vars.board_Rows; row++)
                            {
                                // Same column-by-column mapping as the player-2 branch.
                                sa2d_Board_Veh_Stats[col, row] = sArray[index];
                                index++;
                            }

                        }
                        this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
                        this.ClientSize = new System.Drawing.Size(907, topMargin + squareSize + (Class_Globals.Vars.board_Rows * squareSize));
                        ShowBoats();
                    }

                }
                
            }
            catch (Exception e)
            {
                // The error is shown, and the layout counts as not found. The same text is used no
                // matter which table was read.
                sErrorMsg = "ERROR: Read of BTB_Player_2_Boards: " + e.ToString(); 
                LB_Message.Text = sErrorMsg;
                // Resetting here also clears a found flag set by rows read before the failure.
                bOceanFound = false;
            }
            finally
            {
                // Disposing closes the connection whether the read succeeded or threw.
                myConnection.Dispose();
            }
            

        }
        #region Clean up
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only managed components are released when called from Dispose; the base class
            // handles the rest.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Lays out the header image, size labels, message label and Continue button above y = 200.
        /// initTheForm later replaces the 652 × 337 client size and adds the picture grid below
        /// these controls.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_ViewMyOcean));
            this.LB_Message = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btn_Continue = new System.Windows.Forms.Button();
            this.LB_SizeError = new System.Windows.Forms.Label();
            this.LB_Rows = new System.Windows.Forms.Label();
            this.LB_Cols = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // LB_Message
            // 
            this.LB_Message.AutoSize = true;
            this.LB_Message.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LB_Message.ForeColor = System.Drawing.Color.Red;
            this.LB_Message.Location = new System.Drawing.Point(56, 176);
            this.LB_Message.Name = "LB_Message";
            this.LB_Message.Size = new System.Drawing.Size(45, 16);
            this.LB_Message.TabIndex = 22;
            this.LB_Message.Text = "label1";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btn_Continue);
            this.panel1.Controls.Add(this.LB_SizeError);
            this.panel1.Controls.Add(this.LB_Rows);
            this.panel1.Controls.Add(this.LB_Cols);
            this.panel1.Location = new System.Drawing.Point(21, 102);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(607, 69);
            this.panel1.TabIndex = 21;
            // 
            // btn_Continue
            // 
            this.btn_Continue.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_Continue.Location = new System.Drawing.Point(256, 15);
            this.btn_Continue.Name = "btn_Continue";
            this.btn_Continue.Size = new System.Drawing.Size(187, 35);
            this.btn_Continue.TabIndex = 19;
            this.btn_Continue.Text = "Return to Game";
            this.btn_Continue.UseVisualStyleBackColor = true;
            this.btn_Continue.Click += new System.EventHandler(this.btn_Continue_Click);
            // 
            // LB_SizeError
            // 
            this.LB_SizeError.AutoSize = true;
            this.LB_SizeError.Location = new System.Drawing.Point(116, 81);
            this.LB_SizeError.Name = "LB_SizeError";
            this.LB_SizeError.Size = new System.Drawing.Size(0, 13);
            this.LB_SizeError.TabIndex = 14;
            // 
            // LB_Rows
            // 
            this.LB_Rows.AutoSize = true;
            this.LB_Rows.Location = new System.Drawing.Point(35, 37);
            this.LB_Rows.Name = "LB_Rows";
            this.LB_Rows.Size = new System.Drawing.Size(56, 13);
            this.LB_Rows.TabIndex = 9;
            this.LB_Rows.Text = "# of Rows";
            // 
            // LB_Cols
            // 
            this.LB_Cols.AutoSize = true;
            this.LB_Cols.Location = new System.Drawing.Point(35, 15);
            this.LB_Cols.Name = "LB_Cols";
            this.LB_Cols.Size = new System.Drawing.Size(69, 13);
            this.LB_Cols.TabIndex = 8;
            this.LB_Cols.Text = "# of Columns";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(21, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(606, 84);
            this.pictureBox1.TabIndex = 20;
            this.pictureBox1.TabStop = false;
            // 
            // Form_ViewMyOcean
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(652, 337);
            this.Controls.Add(this.LB_Message);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pictureBox1);
            this.Name = "Form_ViewMyOcean";
            this.Text = "View My Ocean";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
