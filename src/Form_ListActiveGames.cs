/*
 * Shows the signed-in player's BombBoats games from the Games_Control table and lets them request
 * a new game, delete one, or continue into a selected one. The selection handler copies the chosen
 * row into the shared Class_Globals.Vars fields (player IDs, statuses, board size). Continue and
 * Delete then read those globals rather than the list itself. The bListViewSelected flag locks in
 * the first selected row until the Clear button, a new request or an account edit resets it. Each
 * database method builds and opens its own SqlConnection from Class_GetConnectInfo and disposes it
 * before returning. Errors are reported through LB_Message, and several methods check that label's
 * text to decide whether to go on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace BombTheBoats
{
    /// <summary>
    /// Its methods are event handlers wired in InitializeComponent, plus GetList, which refills the
    /// list and is called after any change to the game table.
    /// </summary>
    public class Form_ListActiveGames : Form
    {
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label LB_Message;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btn_RequestPlayer;
        private System.Windows.Forms.Button btn_Continue;
        private System.Windows.Forms.Button btn_DeleteGame;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ListView LV_PlayerGames;
        private System.Windows.Forms.ColumnHeader CH_P1;
        private System.Windows.Forms.ColumnHeader CH_P1_Status;
        private System.Windows.Forms.ColumnHeader CH_P2_ID;
        private System.Windows.Forms.ColumnHeader CH_P2_Status;
        private System.Windows.Forms.ColumnHeader CH_Cols;
        private System.Windows.Forms.ColumnHeader CH_Rows;
        private System.Windows.Forms.Button btn_ClearSelection;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem editMyAccountToolStripMenuItem;

        /// <summary>
        /// Backing store for ReturnUserName; the queries in this form use
        /// Class_Globals.Vars.sg_PlayerUserName instead.
        /// </summary>
        private string UN;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Set as the ListView's item sorter in the constructor; LV_PlayerGames_ColumnClick changes
        /// its SortColumn and Order before each Sort call.
        /// </summary>
        Class_ListViewColumnSorter lvwColumnSorter;

        /// <summary>
        /// Once true, LV_PlayerGames_SelectedIndexChanged ignores every later change, so the
        /// globals keep the first row picked until a handler sets this back to false.
        /// </summary>
        bool bListViewSelected = false;

        // This line of code gets called when the Form object is disposed.
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null and only the base
            // disposal runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Continue, Delete and Clear start hidden and are shown only once a row is selected. The
        /// six column headers are added in the same order that GetList writes sub-items and the
        /// selection handler reads them by index 0 to 5.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_ListActiveGames));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.LB_Message = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btn_RequestPlayer = new System.Windows.Forms.Button();
            this.btn_Continue = new System.Windows.Forms.Button();
            this.btn_DeleteGame = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.LV_PlayerGames = new System.Windows.Forms.ListView();
            this.CH_P1 = new System.Windows.Forms.ColumnHeader();
            this.CH_P1_Status = new System.Windows.Forms.ColumnHeader();
            this.CH_P2_ID = new System.Windows.Forms.ColumnHeader();
            this.CH_P2_Status = new System.Windows.Forms.ColumnHeader();
            this.CH_Cols = new System.Windows.Forms.ColumnHeader();
            this.CH_Rows = new System.Windows.Forms.ColumnHeader();
            this.btn_ClearSelection = new System.Windows.Forms.Button();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.editMyAccountToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(68, 27);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(606, 84);
            this.pictureBox1.TabIndex = 7;
            this.pictureBox1.TabStop = false;
            // 
            // LB_Message
            // 
            this.LB_Message.AutoSize = true;
            this.LB_Message.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LB_Message.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.LB_Message.Location = new System.Drawing.Point(12, 297);
            this.LB_Message.Name = "LB_Message";
            this.LB_Message.Size = new System.Drawing.Size(63, 16);
            this.LB_Message.TabIndex = 9;
            this.LB_Message.Text = "messag";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(41, 330);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(141, 13);
            this.label1.TabIndex = 13;
            this.label1.Text = "Request a new game/player";
            // 
            // btn_RequestPlayer
            // 
            this.btn_RequestPlayer.Location = new System.Drawing.Point(44, 346);
            this.btn_RequestPlayer.Name = "btn_RequestPlayer";
            this.btn_RequestPlayer.Size = new System.Drawing.Size(171, 23);
            this.btn_RequestPlayer.TabIndex = 14;
            this.btn_RequestPlayer.Text = "Open New Game Request";
            this.btn_RequestPlayer.UseVisualStyleBackColor = true;
            this.btn_RequestPlayer.Click += new System.EventHandler(this.btn_RequestPlayer_Click);
            // 
            // btn_Continue
            // 
            this.btn_Continue.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_Continue.Location = new System.Drawing.Point(245, 349);
            this.btn_Continue.Name = "btn_Continue";
            this.btn_Continue.Size = new System.Drawing.Size(226, 41);
            this.btn_Continue.TabIndex = 15;
            this.btn_Continue.Text = "Continue to Game Board";
            this.btn_Continue.UseVisualStyleBackColor = true;
            this.btn_Continue.Visible = false;
            this.btn_Continue.Click += new System.EventHandler(this.btn_Continue_Click);
            // 
            // btn_DeleteGame
            // 
            this.btn_DeleteGame.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btn_DeleteGame.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_DeleteGame.ForeColor = System.Drawing.Color.White;
            this.btn_DeleteGame.Location = new System.Drawing.Point(553, 366);
            this.btn_DeleteGame.Name = "btn_DeleteGame";
            this.btn_DeleteGame.Size = new System.Drawing.Size(156, 23);
            this.btn_DeleteGame.TabIndex = 16;
            this.btn_DeleteGame.Text = "Delete Selected Game";
            this.btn_DeleteGame.UseVisualStyleBackColor = false;
            this.btn_DeleteGame.Visible = false;
            this.btn_DeleteGame.Click += new System.EventHandler(this.btn_DeleteGame_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(319, 84);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(148, 20);
            this.label2.TabIndex = 18;
            this.label2.Text = "Select Player Below";
            // 
            // LV_PlayerGames
            // 
            this.LV_PlayerGames.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.LV_PlayerGames.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.CH_P1,
            this.CH_P1_Status,
            this.CH_P2_ID,
            this.CH_P2_Status,
            this.CH_Cols,
            this.CH_Rows});
            this.LV_PlayerGames.FullRowSelect = true;
            this.LV_PlayerGames.Location = new System.Drawing.Point(12, 113);
            this.LV_PlayerGames.MultiSelect = false;
            this.LV_PlayerGames.Name = "LV_PlayerGames";
            this.LV_PlayerGames.Size = new System.Drawing.Size(717, 183);
            this.LV_PlayerGames.TabIndex = 19;
            this.LV_PlayerGames.UseCompatibleStateImageBehavior = false;
            this.LV_PlayerGames.SelectedIndexChanged += new System.EventHandler(this.LV_PlayerGames_SelectedIndexChanged);
            // 
            // CH_P1
            // 
            this.CH_P1.Text = "Player 1 ID";
            this.CH_P1.Width = 150;
            // 
            // CH_P1_Status
            // 
            this.CH_P1_Status.Text = "Player 1 Status";
            this.CH_P1_Status.Width = 90;
            // 
            // CH_P2_ID
            // 
            this.CH_P2_ID.Text = "Player 2 ID";
            this.CH_P2_ID.Width = 150;
            // 
            // CH_P2_Status
            // 
            this.CH_P2_Status.Text = "Player 2 Status";
            this.CH_P2_Status.Width = 90;
            // 
            // CH_Cols
            // 
            this.CH_Cols.Text = "Board Cols";
            this.CH_Cols.Width = 70;
            // 
            // CH_Rows
            // 
            this.CH_Rows.Text = "Board Rows";
            this.CH_Rows.Width = 80;
            // 
            // btn_ClearSelection
            // 
            this.btn_ClearSelection.Location = new System.Drawing.Point(245, 321);
            this.btn_ClearSelection.Name = "btn_ClearSelection";
            this.btn_ClearSelection.Size = new System.Drawing.Size(134, 23);
            this.btn_ClearSelection.TabIndex = 20;
            this.btn_ClearSelection.Text = "Clear The Selection";
            this.btn_ClearSelection.UseVisualStyleBackColor = true;
            this.btn_ClearSelection.Visible = false;
            this.btn_ClearSelection.Click += new System.EventHandler(this.btn_ClearSelection_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editMyAccountToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(749, 24);
            this.menuStrip1.TabIndex = 21;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // editMyAccountToolStripMenuItem
            // 
            this.editMyAccountToolStripMenuItem.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.editMyAccountToolStripMenuItem.Name = "editMyAccountToolStripMenuItem";
            this.editMyAccountToolStripMenuItem.Size = new System.Drawing.Size(125, 20);
            this.editMyAccountToolStripMenuItem.Text = "Edit My Account";
            this.editMyAccountToolStripMenuItem.Click += new System.EventHandler(this.editMyAccountToolStripMenuItem_Click);
            // 
            // Form_ListActiveGames
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(749, 396);
            this.Controls.Add(this.btn_ClearSelection);
            this.Controls.Add(this.LV_PlayerGames);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btn_DeleteGame);
            this.Controls.Add(this.btn_Continue);
            this.Controls.Add(this.btn_RequestPlayer);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.LB_Message);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form_ListActiveGames";
            this.Text = "Active Games List";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Stores a user name for the caller; nothing else in this form reads it.
        /// </summary>
        public string ReturnUserName
        {
            get { return UN; }
            set { UN = value; }
        }

        /// <summary>
        /// InitializeComponent must run first so LV_PlayerGames exists before the sorter is
        /// attached. GetList runs right away, so sg_PlayerUserName must already be set before this
        /// form is built.
        /// </summary>
        public Form_ListActiveGames()
        {
            InitializeComponent();
            lvwColumnSorter = new Class_ListViewColumnSorter();
            LV_PlayerGames.ListViewItemSorter = lvwColumnSorter;
            GetList();
        }

        /// <summary>
        /// A null value is sent as an empty string, so the parameter always has a value; a null
        /// sg_P2_ID, for example, matches rows whose column is ''. The SQL type is inferred from
        /// the value's .NET type (DateTime, int or string).
        /// </summary>
        private static void AddParam(SqlCommand cmd, string name, object value)
        {
            cmd.Parameters.AddWithValue(name, value ?? string.Empty);
        }


        /// <summary>
        /// Opens the player-request dialog and, on OK, inserts a new Games_Control row for
        /// sg_PlayerUserName against sg_P2_ID, using the board size and version held in the globals
        /// after the dialog returns. Any other result only shows a message.
        /// </summary>
        private void btn_RequestPlayer_Click(object sender, EventArgs e)
        {
           
            using (Form_RequestGamePlayer myForm = new Form_RequestGamePlayer())
            {
                myForm.ReturnUserName = Class_Globals.Vars.sg_PlayerUserName;
                DialogResult resultSelectPlayer = myForm.ShowDialog();
                if (resultSelectPlayer == DialogResult.OK)

                {
                    //Insert Record for ths game
                    // insert into games control

                    Class_GetConnectInfo myConnectInfo = new Class_GetConnectInfo();
                    myConnectInfo.Get_Vars();
                    // Every method in this form builds the connection string the same way from the
                    // Class_GetConnectInfo fields.
                    SqlConnection sourceConnection = new SqlConnection("user id=" + myConnectInfo.My_SQL_AdminUserID + "; password=" + myConnectInfo.My_SQL_Password + "; server=" + myConnectInfo.My_SQL_Server + ";Trusted_Connection=" + myConnectInfo.My_SQL_Trusted + "; database=" + myConnectInfo.My_SQL_DataBaseName + "; connection timeout=" + myConnectInfo.My_SQL_TimeOut);

                    try
                    {
                        sourceConnection.Open();
                    }
                    catch (Exception ex)
                    {
                        LB_Message.Text = "Read Error: " + ex.ToString();
                        // Leaving here skips the insert; the using block still disposes the
                        // dialog.
                        return;
                    }

                    SqlCommand myCommand = new SqlCommand();
                    myCommand.Connection = sourceConnection;
                    myCommand.CommandType = CommandType.Text;

                    // DateTime.Now is already local time, so ToLocalTime returns the same value.
                    DateTime myDateEntry = System.DateTime.Now.ToLocalTime();

                    // Matches the pair in either direction, so an A-to-B request and a B-to-A
                    // request count as the same game. The game ID is not filtered here.
                    string querystring = "SELECT * FROM Games_Control where (GC_UserName = @PlayerUserName and GC_Player_2 = @P2_ID" +
                        ") or (GC_UserName = @P2_ID and GC_Player_2 = @PlayerUserName" +
                        ")";
                    SqlCommand command = new SqlCommand(querystring, sourceConnection);
                    AddParam(command, "@PlayerUserName", Class_Globals.Vars.sg_PlayerUserName);
                    AddParam(command, "@P2_ID", Class_Globals.Vars.sg_P2_ID);

                    try
                    {
                        SqlDataReader reader = command.ExecuteReader();
                        try
                        {
                            if (reader.HasRows == false)
                            {
                                // The reader has to be closed before myCommand runs on the same
                                // connection, because the connection string does not enable
                                // multiple active result sets.
                                reader.Close();
                                reader.Dispose();
                                // A new row starts with player 1 'Requested', player 2
                                // 'ResponseNeeded' and game ID 'BombBoats'.
                                myCommand.CommandText = "insert into Games_Control (GC_UserName,  GC_P1_Status,  GC_Game_ID,  GC_Player_2,  GC_Create_Date,  GC_P2_Status,  GC_Cols,  GC_Rows,  GC_GameVersion) values(@PlayerUserName" +
                                    ",'Requested','BombBoats',@P2_ID,@CreateDate,'ResponseNeeded', @Cols, @Rows, @Version)";
                                AddParam(myCommand, "@PlayerUserName", Class_Globals.Vars.sg_PlayerUserName);
                                AddParam(myCommand, "@P2_ID", Class_Globals.Vars.sg_P2_ID);
                                AddParam(myCommand, "@CreateDate", myDateEntry);
                                AddParam(myCommand, "@Cols", Class_Globals.Vars.board_Cols);
                                AddParam(myCommand, "@Rows", Class_Globals.Vars.board_Rows);
                                AddParam(myCommand, "@Version", Class_Globals.Vars.sg_Version);
                                myCommand.ExecuteNonQuery();
                                Class_Globals.Vars.sg_P1_GameStatus = Class_Globals.Vars.sg_StatusLit_Requested;
                                Class_Globals.Vars.sg_P2_GameStatus = Class_Globals.Vars.sg_StatusLit_ResponseNeeded;
                                // Reloads the list and resets the selection lock, so the new row
                                // can be picked straight away.
                                GetList();
                                bListViewSelected = false;
                                btn_Continue.Visible = false;
                                btn_DeleteGame.Visible = false;
                                btn_ClearSelection.Visible = false;
                               
                            }
                            else
                            {
                                // Shown when a row already exists for the pair in either order;
                                // nothing is inserted.
                                LB_Message.Text = "Game/Player entry:  " + Class_Globals.Vars.sg_PlayerUserName + "/" + Class_Globals.Vars.sg_P2_ID + " is already in table list";

                            }
                        }
                        finally
                        {
                            reader.Dispose();
                        }


                    }

                    finally
                    {
                        command.Dispose();
                        myCommand.Dispose();
                        sourceConnection.Dispose();
                    }

                }
                else
                {
                    myForm.Close();
                    myForm.Dispose();
                    LB_Message.Text = "Player Not Selected. ";
                    LB_Message.Refresh();
                }



            }
        }

        /// <summary>
        /// Rebuilds the list from Games_Control rows for BombBoats where the signed-in user is
        /// either player 1 or player 2. Each row becomes one item with six columns.
        /// </summary>
        public void GetList()
        {
            LV_PlayerGames.Items.Clear();
            LV_PlayerGames.View = System.Windows.Forms.View.Details;
            // Removing the handler before adding it keeps exactly one ColumnClick handler, however
            // many times GetList runs.
            LV_PlayerGames.ColumnClick -= new ColumnClickEventHandler(LV_PlayerGames_ColumnClick);
            LV_PlayerGames.ColumnClick += new ColumnClickEventHandler(LV_PlayerGames_ColumnClick);

            Class_GetConnectInfo myConnectInfo = new Class_GetConnectInfo();
            myConnectInfo.Get_Vars();
            SqlConnection sourceConnection = new SqlConnection("user id=" + myConnectInfo.My_SQL_AdminUserID + "; password=" + myConnectInfo.My_SQL_Password + "; server=" + myConnectInfo.My_SQL_Server + ";Trusted_Connection=" + myConnectInfo.My_SQL_Trusted + "; database=" + myConnectInfo.My_SQL_DataBaseName + "; connection timeout=" + myConnectInfo.My_SQL_TimeOut);


            try
            {
                sourceConnection.Open();
            }
            catch (Exception ex)
            {
                // An open failure is only written to the console. ExecuteReader then throws on the
                // closed connection, and the outer catch shows the failure in LB_Message.
                Console.WriteLine(ex.ToString());
            }

            try
            {
                // Each reload clears any earlier message, for example after a successful new-game
                // insert.
                LB_Message.Text = "";

                string querystring = "SELECT * FROM Games_Control " +
                " where  GC_Game_ID = 'BombBoats' " +
                " and (GC_UserName = @PlayerUserName " +
                " or  GC_Player_2 = @PlayerUserName )";

                SqlCommand command = new SqlCommand(querystring, sourceConnection);
                AddParam(command, "@PlayerUserName", Class_Globals.Vars.sg_PlayerUserName);
                try
                {
                    SqlDataReader reader = command.ExecuteReader();

                    try
                    {
                        while (reader.Read())
                        {
                            string P1ID = reader["GC_UserName"].ToString();
                            string P2ID = reader["GC_Player_2"].ToString();
                            string P1Status = reader["GC_P1_Status"].ToString();
                            string P2Status = reader["GC_P2_Status"].ToString();
                            // DBNull values turn into empty strings through ToString, so a NULL
                            // column shows as a blank cell.
                            LV_PlayerGames.Items.Add(new ListViewItem(new string[] { P1ID, P1Status, P2ID, P2Status, reader["GC_Cols"].ToString(), reader["GC_Rows"].ToString() }));

                        }

                    }
                    finally
                    {
                        reader.Close();
                    }
                }
                finally
                {
                    command.Dispose();
                }
            }
            catch (Exception ex)
            {

                LB_Message.Text = "Read Game Control Failure. Application Locked!... " + ex.ToString();
                LB_Message.Refresh();

            }
            finally
            {
                sourceConnection.Dispose();
            }

        }

        /// <summary>
        /// Uses LB_Message.Text being empty as its "no error yet" flag, which is why the label is
        /// cleared first. If player 2 has not yet been emailed about this game, it sends the notice
        /// and flags the row. It closes with OK only when no error text has been set.
        /// </summary>
        private void btn_Continue_Click(object sender, EventArgs e)
        {
            string P1ID = "";
            string P2EmailAddress = "";
            LB_Message.Text = "";


            Class_GetConnectInfo myConnectInfo = new Class_GetConnectInfo();
            myConnectInfo.Get_Vars();
            SqlConnection sourceConnection = new SqlConnection("user id=" + myConnectInfo.My_SQL_AdminUserID + "; password=" + myConnectInfo.My_SQL_Password + "; server=" + myConnectInfo.My_SQL_Server + ";Trusted_Connection=" + myConnectInfo.My_SQL_Trusted + "; database=" + myConnectInfo.My_SQL_DataBaseName + "; connection timeout=" + myConnectInfo.My_SQL_TimeOut);

            try
            {
                sourceConnection.Open();
            }
            catch (Exception ex)
            {
                LB_Message.Text = "Read Error: " + ex.ToString();
            }
            if (LB_Message.Text == "")
            {

                // The inner join on Players supplies player 2's email address. A game whose
                // GC_Player_2 has no Players row returns nothing, so no email is attempted.
                string querystring = "SELECT * FROM Games_Control " +
                     " INNER JOIN Players " +
                     " ON Games_Control.GC_Player_2 = Players.PL_UserName " +
                     " where  GC_Game_ID = 'BombBoats' " +
                     " and (GC_UserName = @P1_ID " +
                     "     and  GC_Player_2 = @P2_ID" +
                     "    and (GC_EmailHasBeenSent is null or GC_EmailHasBeenSent <> 'True'))";

                bool bEmailNeedsToBeSent = false;

                SqlCommand command = new SqlCommand(querystring, sourceConnection);
                AddParam(command, "@P1_ID", Class_Globals.Vars.sg_P1_ID);
                AddParam(command, "@P2_ID", Class_Globals.Vars.sg_P2_ID);
                try
                {
                    SqlDataReader reader = command.ExecuteReader();

                    try
                    {
                        while (reader.Read())
                        {
                            // With one row per player pair the loop reads a single row; with more
                            // rows, the last one's values are kept.
                            bEmailNeedsToBeSent = true;
                            P1ID = reader["GC_UserName"].ToString();
                            P2EmailAddress = reader["PL_EmailAddr1"].ToString();
                           
                        }
                    }
                    finally
                    {
                        reader.Close();
                    }
                }
                catch (Exception ex)
                {
                    LB_Message.Text = "Read Error: " + ex.ToString();
                }
                finally
                {
                    command.Dispose();
                }

               
                // The connection is closed before the email is sent; FlagAsEmailSent opens its own
                // connection.
                sourceConnection.Close();
                sourceConnection.Dispose();
                if (bEmailNeedsToBeSent)
                {
                    Class_SendAnEmail mySendEmail = new Class_SendAnEmail();
                    mySendEmail.My_fromAddress = "NoReply@games.example";
                    // The notice always goes to the row's player 2, whichever side the signed-in
                    // user is on.
                    mySendEmail.My_toAddress = P2EmailAddress;
                    mySendEmail.My_subject = "BombTheBoats Player Requesting a game!";
                    mySendEmail.My_body = "UserName: " + P1ID + " has requested you to play Bomb The Boats!  Sign In and check for message! ";

                    mySendEmail.Send_It_Now();
                    // An empty My_Result is taken as success; any other text is shown and the row
                    // stays unflagged, so the next Continue tries again.
                    if (mySendEmail.My_Result != "")
                    {
                        LB_Message.Text = "Email Failed: " + mySendEmail.My_Result;
                    }
                    else
                    {
                        FlagAsEmailSent();
                        // FlagAsEmailSent reports errors only through LB_Message, so the label is
                        // checked again before the form is closed.
                        if (LB_Message.Text == "")
                        {
                            // Setting DialogResult closes a form opened with ShowDialog and hands
                            // OK back to the caller.
                            this.DialogResult = DialogResult.OK;

                        }
                    }

                }
                else if (LB_Message.Text == "")
                {
                    this.DialogResult = DialogResult.OK;
                    

                }


            }

        }
        /// <summary>
        /// Sets GC_EmailHasBeenSent to 'True' on the row for sg_P1_ID and sg_P2_ID. The WHERE
        /// clause matches the one in btn_Continue_Click, so only unflagged rows change. It runs
        /// only while LB_Message is empty, so existing error text also skips the update.
        /// </summary>
        void FlagAsEmailSent()
        {
            Class_GetConnectInfo myConnectInfo = new Class_GetConnectInfo();
            myConnectInfo.Get_Vars();
            SqlConnection sourceConnection = new SqlConnection("user id=" + myConnectInfo.My_SQL_AdminUserID + "; password=" + myConnectInfo.My_SQL_Password + "; server=" + myConnectInfo.My_SQL_Server + ";Trusted_Connection=" + myConnectInfo.My_SQL_Trusted + "; database=" + myConnectInfo.My_SQL_DataBaseName + "; connection timeout=" + myConnectInfo.My_SQL_TimeOut);

            try
            {
                sourceConnection.Open();
            }
            catch (Exception ex)
            {
                LB_Message.Text = "Read Error: " + ex.ToString();
            }
            if (LB_Message.Text == "")
            {
                
                try
                {
                    SqlCommand myCommand = new SqlCommand();
                    myCommand.Connection = sourceConnection;
                    myCommand.CommandType = CommandType.Text;

                    string querystring = "UPDATE Games_Control " +  
                             " set GC_EmailHasBeenSent = 'True' " +
                         " where  GC_Game_ID = 'BombBoats' " +
                         " and (GC_UserName = @P1_ID " +
                         "     and  GC_Player_2 = @P2_ID" +
                         "    and (GC_EmailHasBeenSent is null or GC_EmailHasBeenSent <> 'True'))";

                    myCommand.CommandText = querystring;
                    AddParam(myCommand, "@P1_ID", Class_Globals.Vars.sg_P1_ID);
                    AddParam(myCommand, "@P2_ID", Class_Globals.Vars.sg_P2_ID);
                    myCommand.ExecuteNonQuery();
                   

                }
               catch (Exception ex)
                {
                    LB_Message.Text = "Update GamesControl Error: " + ex.ToString();
                }

                sourceConnection.Close();
                sourceConnection.Dispose();
            }

        }

        /// <summary>
        /// Deletes both players' board rows and the Games_Control row for sg_P1_ID and sg_P2_ID in
        /// one transaction, then reloads the list. The order is player 1 boards, player 2 boards,
        /// then the control row.
        /// </summary>
        private void btn_DeleteGame_Click(object sender, EventArgs e)
        {
            LB_Message.Text = "";

            Class_GetConnectInfo myConnectInfo = new Class_GetConnectInfo();
            myConnectInfo.Get_Vars();
            SqlConnection sourceConnection = new SqlConnection("user id=" + myConnectInfo.My_SQL_AdminUserID + "; password=" + myConnectInfo.My_SQL_Password + "; server=" + myConnectInfo.My_SQL_Server + ";Trusted_Connection=" + myConnectInfo.My_SQL_Trusted + "; database=" + myConnectInfo.My_SQL_DataBaseName + "; connection timeout=" + myConnectInfo.My_SQL_TimeOut);
            
            try
            {
                sourceConnection.Open();
            }
            catch (Exception ex)
            {
                // The raw exception text fills the label, and that non-empty text skips the
                // delete.
                LB_Message.Text = ex.ToString();
            }

            if (LB_Message.Text == "")
            {



                try
                {
                    SqlCommand cmd = sourceConnection.CreateCommand();

                    // The named transaction must be started before any command runs, so that all
                    // three deletes commit or fail together.
                    SqlTransaction transaction = sourceConnection.BeginTransaction("Game_Transaction");

                    // Must assign both transaction object and connection 
                    // to Command object for a pending local transaction
                    cmd.Connection = sourceConnection;
                    cmd.Transaction = transaction;

                   LB_Message.Text = "";

                    // The parameters are added once and reused by all three statements, since only
                    // CommandText changes between them.
                    AddParam(cmd, "@P1_ID", Class_Globals.Vars.sg_P1_ID);
                    AddParam(cmd, "@P2_ID", Class_Globals.Vars.sg_P2_ID);
               
                    // The player 1 board table keys on P1_ID_UserName with P1_P2_UserName as the
                    // opponent. The player 2 table below keys the other way round, so @P2_ID and
                    // @P1_ID swap columns.
                    cmd.CommandText = "DELETE FROM BTB_Player_1_Boards where (P1_ID_UserName = @P1_ID" +
                        "   and  P1_P2_UserName = @P2_ID" + 
                        "    and P1_Game_ID = 'BombBoats')";
                    cmd.ExecuteNonQuery();


                    cmd.CommandText = "DELETE FROM BTB_Player_2_Boards where (P2_ID_UserName = @P2_ID" +
                       "   and  P2_P1_UserName = @P1_ID" +
                       "    and P2_Game_ID = 'BombBoats')";
                    cmd.ExecuteNonQuery();
                    //--delete from games control

                    cmd.CommandText = "DELETE FROM Games_Control where (GC_UserName = @P1_ID" +
                                               "   and GC_Player_2 = @P2_ID" +
                                               "    and GC_Game_ID = 'BombBoats')";
                    cmd.ExecuteNonQuery();


                    // Commit the transaction.
                    transaction.Commit();
                    // Reached only after Commit, so the list shows the game as removed only when
                    // all three deletes succeeded.
                    GetList();

                }
                catch (Exception deleteException)
                {

                    LB_Message.Text = "Delete Game Control Failure. Application Locked!... " + deleteException.ToString();
                    LB_Message.Refresh();

                }
                finally
                {
                    // closing the connection rolls back the transaction when a delete failed
                    sourceConnection.Dispose();
                }
            }
            // bListViewSelected stays true and Clear stays visible here, so a new row choice takes
            // effect only after Clear The Selection is clicked.
            btn_Continue.Visible = false;
            btn_DeleteGame.Visible = false;
        }

        /// <summary>
        /// Clicking the current sort column flips the order; a different column starts ascending.
        /// For example, clicking column 2 twice sorts ascending, then descending.
        /// </summary>
        private void LV_PlayerGames_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (e.Column == lvwColumnSorter.SortColumn)
            {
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
                lvwColumnSorter.SortColumn = e.Column;
                lvwColumnSorter.Order = System.Windows.Forms.SortOrder.Ascending;
            }


            LV_PlayerGames.Sort();
            LV_PlayerGames.FullRowSelect = true;


        }

        /// <summary>
        /// With MultiSelect off, the loop sees at most one item. Its six sub-items, in header
        /// order, are copied into the globals that Continue and Delete use.
        /// </summary>
        private void LV_PlayerGames_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (bListViewSelected == false)
            {
                bListViewSelected = true;
                btn_ClearSelection.Visible = true;
                ListView.SelectedListViewItemCollection lvc = LV_PlayerGames.SelectedItems;
                string P1ID = "";
                string P1Stat = "";
                string P2ID = "";
                string P2Stat = "";
                string sCols = "";
                string sRows = "";

                foreach (ListViewItem lv in lvc)
                {
                    P1ID = lv.SubItems[0].Text;
                    P1Stat = lv.SubItems[1].Text;
                    P2ID = lv.SubItems[2].Text;
                    P2Stat = lv.SubItems[3].Text;
                    sCols = lv.SubItems[4].Text;
                    sRows = lv.SubItems[5].Text;

                }

                // IDs are trimmed on the right only and statuses on both sides, so "alice   "
                // becomes "alice" and then compares equal to sg_PlayerUserName below.
                Class_Globals.Vars.sg_P1_ID = P1ID.TrimEnd();
                Class_Globals.Vars.sg_P1_GameStatus = P1Stat.Trim();
                Class_Globals.Vars.sg_P2_ID = P2ID.TrimEnd();
                Class_Globals.Vars.sg_P2_GameStatus = P2Stat.Trim();
                // The column text must parse as an integer, for example "10" gives 10;
                // Convert.ToInt32 throws a FormatException on empty text.
                Class_Globals.Vars.board_Cols = Convert.ToInt32(sCols);
                Class_Globals.Vars.board_Rows = Convert.ToInt32(sRows);
                // if P1 status is 'played' and p2 status is 'response needed', no play is available, just tell the user that the
                ///other player has played and is waiting......
                if (Class_Globals.Vars.sg_P1_ID == Class_Globals.Vars.sg_PlayerUserName)
                {
                    if (Class_Globals.Vars.sg_P1_GameStatus == Class_Globals.Vars.sg_StatusLit_Played
                        && Class_Globals.Vars.sg_P2_GameStatus == Class_Globals.Vars.sg_StatusLit_ResponseNeeded)
                    {
                        LB_Message.Text = "Status: Waiting for Player '" + Class_Globals.Vars.sg_P2_ID + "' to respond!";

                    }
                }
                if (Class_Globals.Vars.sg_P2_ID == Class_Globals.Vars.sg_PlayerUserName)
                {
                    if (Class_Globals.Vars.sg_P2_GameStatus == Class_Globals.Vars.sg_StatusLit_Played
                        && Class_Globals.Vars.sg_P1_GameStatus == Class_Globals.Vars.sg_StatusLit_ResponseNeeded)
                    {
                        LB_Message.Text = "Status: Waiting for Player '" + Class_Globals.Vars.sg_P1_ID + "' to respond!";

                    }
                }

                // turn on/off buttons?
                btn_Continue.Visible = true;
                btn_DeleteGame.Visible = true;





            }
        }

        /// <summary>
        /// GetList runs before the flag is reset, so any selection-change event raised while the
        /// items are cleared finds the flag still true and returns.
        /// </summary>
        private void btn_ClearSelection_Click(object sender, EventArgs e)
        {
            GetList();
            bListViewSelected = false;
            btn_Continue.Visible = false;
            btn_DeleteGame.Visible = false;
            btn_ClearSelection.Visible = false;
        }

        /// <summary>
        /// The dialog's result is ignored; the list is reloaded and the selection reset whatever it
        /// returns.
        /// </summary>
        private void editMyAccountToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (Form_EDitMyAccount myForm = new Form_EDitMyAccount())
            {
                DialogResult resultSelectPlayer = myForm.ShowDialog();
                if (resultSelectPlayer == DialogResult.OK)

                {

                }
            }

            GetList();
            bListViewSelected = false;
            btn_Continue.Visible = false;
            btn_DeleteGame.Visible = false;
            btn_ClearSelection.Visible = false;
        }
    }
}
