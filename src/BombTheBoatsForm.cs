/*
 * Runs a Windows Forms game of bombing hidden boats on a grid of clickable squares, either against
 * boats placed at random on this machine or against another player through a SQL Server database.
 * The constructor signs the player in and picks the mode, then initTheForm builds and fills the
 * boards. Each click goes through SetTheSquareToMissOrHit, which updates the grid of cell codes,
 * the counters and the pictures; online, SendMyPlayToOpponent then writes the board and both
 * players' statuses in one transaction. A one-second timer keeps the clock and plays sonar, and
 * online it polls the game row until the opponent moves or a winner appears.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;
using System.IO;
using System.Media;
using System.Data.SqlClient;
using System.Net;
using System.Management;

namespace BombTheBoats
{
    /// <summary>
    /// One form holds everything: the board the player bombs, the player's own ocean in online
    /// games, the player status panels, the sponsor pictures and the Main entry point. Most state
    /// lives in fields of this form and in the static Class_Globals.Vars, which the sign-in and
    /// game-list dialogs fill before the boards are built.
    /// </summary>
    public class BombTheBoatsForm : Form
    {
        /// <summary>
        /// Holds components that need disposal, such as timer_Clock, which is created with this
        /// container; Dispose releases them.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Shows the end-of-game text; the resize handlers reset its text and colour when a new
        /// board is drawn.
        /// </summary>
        private System.Windows.Forms.Label LB_Results;
        private System.Windows.Forms.Label LB_RoundsLeft;
        private System.Windows.Forms.Label LB_TorpedoesNeeded;
        private System.Windows.Forms.Label Label3;
        private System.Windows.Forms.TextBox TB_Rows;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox TB_Cols;
        private System.Windows.Forms.Button btn_Resize;
        /// <summary>
        /// Shows "Invalid Size" when the custom board size is out of range; it is cleared on every
        /// accepted redraw.
        /// </summary>
        private System.Windows.Forms.Label LB_SizeError;
        private System.Windows.Forms.Label LB_Rows_MinMax;
        private System.Windows.Forms.Label LB_Cols_MinMax;
        private System.Windows.Forms.Button btn_setMax;
        private System.Windows.Forms.Button btn_SetToMin;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.CheckBox cb_ShowHitBoats;
        private System.Windows.Forms.CheckBox cb_TurnOffSound;
        private System.Windows.Forms.Label LB_Calculate;
        private System.Windows.Forms.Timer timer_Clock;
        private System.Windows.Forms.Label LB_Clock;
        private System.Windows.Forms.Label LB_Elapsed;
        /// <summary>
        /// The three jet pictures on the right; each one is switched to a parachute picture when
        /// the matching jet is lost, both during play and when a stored board is reloaded.
        /// </summary>
        private System.Windows.Forms.PictureBox PB_Jet_1;
        private System.Windows.Forms.PictureBox PB_Jet_2;
        private System.Windows.Forms.PictureBox PB_Jet_3;
        /// <summary>
        /// Besides showing errors and game results, this label acts as a lock: while its text is
        /// not empty, clicks are ignored and initTheForm skips building the online boards.
        /// </summary>
        private System.Windows.Forms.Label LB_PW_Failure;
        private System.Windows.Forms.Panel panel_Players;
        private System.Windows.Forms.Label LB_ScreenName2;
        private System.Windows.Forms.Label LB_P2_Title;
        private System.Windows.Forms.Label LB_ScreenName1;
        private System.Windows.Forms.Label LB_P1_Title;
        private System.Windows.Forms.Label LB_P2_Status;
        private System.Windows.Forms.Label LB_P1_Status;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// Shows the message loaded with the opponent ocean; as soon as the player edits it,
        /// TB_ScreenMessage_TextChanged hides it and shows TB_MessageToOpp in its place.
        /// </summary>
        private System.Windows.Forms.TextBox TB_ScreenMessage;
        private System.Windows.Forms.Label LB_MessageIsTo;
        /// <summary>
        /// The reply box, laid out almost exactly over TB_ScreenMessage and hidden at first;
        /// SendMyPlayToOpponent writes its text into the board row.
        /// </summary>
        private System.Windows.Forms.TextBox TB_MessageToOpp;
        private System.Windows.Forms.Panel panel_Player_2;
        /// <summary>
        /// Shows "Waiting Opponent: n" while CheckForResponse polls; it is hidden again when the
        /// opponent's move or a timeout arrives.
        /// </summary>
        private System.Windows.Forms.Label LB_WaitCount;
        private System.Windows.Forms.Label LB_OceanView;
        private System.Windows.Forms.Label LB_OceanView_MO;
        private System.Windows.Forms.PictureBox pb_winLose;
        /// <summary>
        /// The "Drop Bomb When Ready!" prompt sits at nearly the same spot as LB_PW_Failure, so the
        /// code shows one and hides or blanks the other when the turn changes.
        /// </summary>
        private System.Windows.Forms.Label LB_ReadyDrop;
        /// <summary>
        /// The radar picture is made visible again at every turn change and game end.
        /// </summary>
        private System.Windows.Forms.PictureBox pb_RadarScreen;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem startANewGameToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem listTopWinnersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewMyOceanToolStripMenuItem;
        private System.Windows.Forms.PictureBox pb_Sponsor01;
        private System.Windows.Forms.PictureBox pb_Sponsor02;
        private System.Windows.Forms.PictureBox pb_Sponsor03;
        private System.Windows.Forms.LinkLabel LL_Sponsor01;
        private System.Windows.Forms.LinkLabel LL_Sponsor02;
        private System.Windows.Forms.LinkLabel LL_Sponsor03;

        /// <summary>
        /// Squares of the board the player bombs, indexed [column, row] like sa2d_Board_Veh_Stats;
        /// BuildThePicBoard creates them and the resize handlers dispose of them.
        /// </summary>
        PictureBox[,]       pb2d_BoardPics;
        /// <summary>
        /// One code per cell, indexed [column, row]: null or "" is open water, FL/MD/FR are the
        /// left end, middle and right end of a horizontal boat, FU/MD/FD the top, middle and bottom
        /// of a vertical one, "_H" appended marks a hit, "MIS" a miss and J1 to J3 a lost jet.
        /// </summary>
        string[,]           sa2d_Board_Veh_Stats;
        /// <summary>
        /// Squares of the player's own ocean in online games, drawn to the right of the playing
        /// board and kept disabled.
        /// </summary>
        PictureBox[,]       pb2d_BoardPics_MO;
        /// <summary>
        /// Cell codes of the player's own ocean, in the same format as sa2d_Board_Veh_Stats, loaded
        /// from the opponent's board row.
        /// </summary>
        string[,]           sa2d_Board_Veh_Stats_MO;
        /// <summary>
        /// Copied from the globals after sign-in; an empty value selects the game against the
        /// computer.
        /// </summary>
        string              sPlayerUserName;
        string              sPlayerFirstName;
        /// <summary>
        /// Set together with bPlayingComputer in SetupUpTheGame; exactly one of the two is true
        /// after a successful sign-in.
        /// </summary>
        bool                bPlayingOnline;
        bool                bPlayingComputer;
        /// <summary>
        /// "Hit" or "Missed" from the last shot, put in front of "... Waiting Response!"; it stays
        /// null until the first shot, and concatenating null adds nothing to the text.
        /// </summary>
        string              sHoldClickResult;

        /// <summary>
        /// When true, every place that computes roundsLeft replaces the result with testModeBombs.
        /// </summary>
        bool                testMode = false;
        int                 testModeBombs = 5;
        int                 iCountInquiryDoNow = 3;   // this is the local countdown
        int                 iCountInquiry = 0;   // this is the count to tell us when to inquire - 0 means do it
        int                 iCountInquirysPerformed = 0;    // this is the number of inquiry times 3 seconds (via timer)
        /// <summary>
        /// Compared with iCountInquirysPerformed using &gt;, so the timeout comes on the 101st
        /// poll, about 303 seconds at one poll every three one-second ticks.
        /// </summary>
        int                 iCountInquirysStop = 100;   // this is the number of inquiry times 3 seconds (via timer)

        /// <summary>
        /// Jets left: set to 3 by initTheForm, lowered by a miss next to certain boat ends;
        /// reaching 0 ends the game.
        /// </summary>
        int                 jetCounter;
        /// <summary>
        /// The client size in pixels that every board build and every row loaded from the database
        /// restores.
        /// </summary>
        int                 iTotalFormWidth = 1020;
        int                 iTotalFormHeight = 740;
        /// <summary>
        /// Width and height of one square in pixels, also the grid step; the click handler divides
        /// by it to turn a square's position back into a column and row.
        /// </summary>
        int                 squareSize = 30;
        /// <summary>
        /// Y of row 0 on both boards; a square in row j sits at topMargin + j × squareSize.
        /// </summary>
        int                 topMargin = 330;
        int                 leftMargin = 10;
        /// <summary>
        /// X offset of the player's own ocean; BuildThePicBoard_MO adds one more squareSize, so its
        /// column 0 starts at 437.
        /// </summary>
        int                 leftMargin_MO = 407;

        // used to automatically calculate the rounds needed
        int                 torpedoesNeeded = 0;
        /// <summary>
        /// Counts every square created by BuildThePicBoard and BuildThePicBoard_MO since
        /// initTheForm zeroed it; half of it goes into the bomb budget, so online it holds twice
        /// the cell count.
        /// </summary>
        int                 positionsCreated = 0;
        /// <summary>
        /// Bombs left; each miss lowers it by one, hits do not, and reaching 0 with boat cells
        /// still standing loses the game.
        /// </summary>
        int                 roundsLeft = 0;
        /// <summary>
        /// Counts timer ticks toward the next sonar ping; hits and lost jets reset it so the ping
        /// waits three more ticks after their sound.
        /// </summary>
        int                 iSonarCnt = 0;
        /// <summary>
        /// Counts successful boat placements in one placement loop; overlapping attempts leave it
        /// unchanged, so initTheForm's loops retry until three boats fit.
        /// </summary>
        int                 vehicleSetupCnt = 0;

        // stopwatch
        int                 countSecond = 0;

        // sound
        SoundPlayer         player = new SoundPlayer();

        /// <summary>
        /// Set by the two ocean loaders when their query returns at least one row; callers clear it
        /// first and test it afterwards.
        /// </summary>
        bool                bOceanFound = false;
        /// <summary>
        /// Stays false until LookForOceanLayout has put the opponent's message into
        /// TB_ScreenMessage, so that first assignment does not trigger the swap to the reply box.
        /// </summary>
        bool                bTB_ScreenMessageLoaded = false;
        /// <summary>
        /// While true, the timer skips the whole online polling block; it is set once a winner
        /// status has been seen and while the timeout message box is open.
        /// </summary>
        bool                bStopChecking = false;   // whenever we hit with bomb, we stop checking
        bool                bTimeToStopClock = false;   // turn off the timer
        bool                bPlayPing = true;


        /// <summary>
        /// The order is fixed: the controls must exist before anything sets their text, and
        /// SetupUpTheGame must decide the mode and board size before initTheForm builds the boards
        /// from them.
        /// </summary>
        public BombTheBoatsForm()
        {
            InitializeComponent();
            // The link labels are emptied before getVersion runs, so only those that receive an
            // advert from the database show any text.
            LL_Sponsor01.Text = "";
            LL_Sponsor02.Text = "";
            LL_Sponsor03.Text = "";
            SetupUpTheGame();
            initTheForm();
        }

        /// <summary>
        /// Disposes the container of components such as the timer when the form is disposed
        /// explicitly, then lets the base class dispose the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Resets the counters and clock, then builds the boards for the current mode. Against the
        /// computer it places three horizontal and then three vertical boats at random, draws the
        /// board and counts the boat cells. Online, unless LB_PW_Failure already holds text, it
        /// draws and loads the player's own ocean first and then the board to bomb, whose stored
        /// row supplies the boat layout and earlier shots. The resize handlers call it again after
        /// disposing of the old squares.
        /// </summary>
        public void initTheForm()
        {
            LB_RoundsLeft.Visible = true;
            LB_Calculate.Visible = true;
            // Refresh paints the label at once, since the UI thread stays busy until the boards
            // are built.
            LB_Calculate.Refresh();

            jetCounter = 3;
            countSecond = 0;
            // The timer keeps running across redraws; calling Start again on a running timer
            // leaves it running.
            timer_Clock.Start();

            // The size boxes show the size in force, which may have come from the game-list dialog
            // in online games.
            TB_Cols.Text        = Class_Globals.Vars.board_Cols.ToString();
            TB_Rows.Text        = Class_Globals.Vars.board_Rows.ToString();
            LB_Cols_MinMax.Text = "Range: " + Class_Globals.Vars.board_Cols_Min.ToString() + " - " + Class_Globals.Vars.board_Cols_Max.ToString();
            LB_Rows_MinMax.Text = "Range: " + Class_Globals.Vars.board_Rows_Min.ToString() + " - " + Class_Globals.Vars.board_Rows_Max.ToString();

            // The counters go back to zero because CountTorpsNeeded and the build methods add to
            // them instead of assigning.
            torpedoesNeeded     = 0;
            positionsCreated    = 0;
            roundsLeft          = 0;

            LB_Calculate.Visible = true;
            LB_Calculate.Refresh();
            // Set up the Game Boards
            sa2d_Board_Veh_Stats = new string[Class_Globals.Vars.board_Cols, Class_Globals.Vars.board_Rows];
            // The grid array must be new and empty here, because the placement methods treat any
            // non-null cell as taken.
            if (bPlayingComputer)
            {
                LB_MessageIsTo.Visible = false;
                TB_ScreenMessage.Visible = false;
                // Set up the computer random start
                vehicleSetupCnt = 0;
                // Placements that overlap leave vehicleSetupCnt unchanged, so the loop keeps
                // trying until three boats have been placed.
                while (vehicleSetupCnt < 3)
                {
                    RandomlyPlaceHorVehicles();
                }
                // Vertical boats are placed after the horizontal ones and are checked against
                // them, so no two boats share a cell.
                vehicleSetupCnt = 0;
                while (vehicleSetupCnt < 3)
                {
                    RandomlyPlaceVerVehicles();
                }
                // BuildThePicBoard sets roundsLeft before CountTorpsNeeded runs, so
                // torpedoesNeeded is still 0 then; on a 24 × 12 board the first game starts with
                // 288 / 2 = 144 bombs.
                BuildThePicBoard();
                CountTorpsNeeded();

            }
            else
            {
                // Set up My Ocean with ships -- East Side of board--grabing from the databse
                sa2d_Board_Veh_Stats_MO = new string[Class_Globals.Vars.board_Cols, Class_Globals.Vars.board_Rows];
                // Any text already in LB_PW_Failure, for example from a failed ship setup, skips
                // building both online boards.
                if (LB_PW_Failure.Text == "")
                {
                    bOceanFound = false;
                    // The squares must exist before loading, because LookForOceanLayout_MO updates
                    // their pictures as it reads each cell.
                    BuildThePicBoard_MO();

                    // Loads the other player's board row, which holds this player's boats and the
                    // shots fired at them.
                    LookForOceanLayout_MO();
                    if (!bOceanFound)
                    {
                        LB_PW_Failure.Text = "My Ocean Not Setup!...yikes";
                    }
                    else
                    {
                        ShowBoats_MO();
                    }

                    // Set up the playing board (not created) with the ships
                    bOceanFound = false;
                    // Built after the own ocean, so positionsCreated counts both boards here; on
                    // 24 × 12 the bomb budget becomes 576 / 2 + 0 = 288.
                    BuildThePicBoard();
                    // Loads this player's own board row, which holds the opponent's boats and the
                    // shots this player has fired; LookForOceanLayout clears LB_PW_Failure first,
                    // which also removes any "My Ocean Not Setup" text set just above.
                    LookForOceanLayout();
                    if (!bOceanFound)
                    {
                        // need to initialize it
                        LB_PW_Failure.Text = "Opponent Ocean Not Setup! Opponent should be creating their ocean!";

                    }
                    else
                    {
                        // Counting only after the load is needed because the boat codes come from
                        // the database row.
                        CountTorpsNeeded();
                    }
                    LB_OceanView.Text = "Opponent Ocean";
                    LB_OceanView_MO.Text = "My Ocean   & My Boats";
                }
            }
        }
        /// <summary>
        /// Tries once to place a horizontal boat of random length in an empty row segment. It draws
        /// a length of 2 to 5 and a starting column chosen so the boat fits, rejects the attempt if
        /// any target cell is taken, and otherwise writes FL, MD and FR codes and raises
        /// vehicleSetupCnt. A rejected attempt changes nothing, which is why the caller loops.
        /// </summary>
        public void RandomlyPlaceHorVehicles()
        {
            Random random = new Random();
            // Random.Next excludes its upper bound, so the length is 2, 3, 4 or 5.
            int rnd_Type = random.Next(2, 6);
            // The upper bound leaves room for the whole boat: with 24 columns and length 5 the
            // start is 0 to 19, and the last cell lands at most on column 23.
            int rnd_Col = random.Next(0, Class_Globals.Vars.board_Cols + 1 - rnd_Type);
            int rnd_Row = random.Next(0, Class_Globals.Vars.board_Rows);

            int[] int2d_Vehicle_Start_Horiz_xyCell = new int[] { 
                rnd_Col,
                rnd_Row
            };

            // Check for overlap
            bool isOverlap = false;
            // Scans every cell the boat would cover; one occupied cell rejects the whole attempt.
            for (int i = 0; i < rnd_Type; i++)
            {
                if (sa2d_Board_Veh_Stats[int2d_Vehicle_Start_Horiz_xyCell[0] + i, int2d_Vehicle_Start_Horiz_xyCell[1]] != null)
                {
                    isOverlap = true;
                }
            }

            if (!isOverlap)
            {
                // Place the boat
                for (int i = 0; i < rnd_Type; i++)
                {
                    // The first cell gets FL, the last FR and any cells between MD; a boat of
                    // length 4 starting at column 3, row 7 writes FL at (3,7), MD at (4,7) and
                    // (5,7), and FR at (6,7).
                    if (i == 0)
                    {
                        sa2d_Board_Veh_Stats[int2d_Vehicle_Start_Horiz_xyCell[0] + i, int2d_Vehicle_Start_Horiz_xyCell[1]] = "FL";
                    }
                    else
                    {
                        if (i + 1 == rnd_Type)
                        {
                            sa2d_Board_Veh_Stats[int2d_Vehicle_Start_Horiz_xyCell[0] + i, int2d_Vehicle_Start_Horiz_xyCell[1]] = "FR";
                        }
                        else
                        {
                            sa2d_Board_Veh_Stats[int2d_Vehicle_Start_Horiz_xyCell[0] + i, int2d_Vehicle_Start_Horiz_xyCell[1]] = "MD";
                        }
                    }
                }
                // Only a successful placement counts toward the three boats the caller waits for.
                vehicleSetupCnt++;
            }
        }

        /// <summary>
        /// The vertical counterpart of RandomlyPlaceHorVehicles: it picks a column freely and a
        /// starting row that leaves room for the boat, checks the cells downward for overlap, and
        /// writes FU at the top, FD at the bottom and MD between. Only a successful placement
        /// raises vehicleSetupCnt.
        /// </summary>
        public void RandomlyPlaceVerVehicles()
        {
            Random random = new Random();
            int rnd_Type = random.Next(2, 6);
            int rnd_Col = random.Next(0, Class_Globals.Vars.board_Cols);
            // With 12 rows and length 5 the start row is 0 to 7, so the bottom cell lands at most
            // on row 11.
            int rnd_Row = random.Next(0, Class_Globals.Vars.board_Rows + 1 - rnd_Type);

            int[] int2d_Vehicle_Start_Ver_xyCell = new int[] { 
                rnd_Col,
                rnd_Row
            };

            // Check for overlap
            bool isOverlap = false;
            for (int i = 0; i < rnd_Type; i++)
            {
                if (sa2d_Board_Veh_Stats[int2d_Vehicle_Start_Ver_xyCell[0], int2d_Vehicle_Start_Ver_xyCell[1] + i] != null)
                {
                    isOverlap = true;
                }
            }

            if (!isOverlap)
            {
                // Place the boat
                for (int i = 0; i < rnd_Type; i++)
                {
                    if (i == 0)
                    {
                        sa2d_Board_Veh_Stats[int2d_Vehicle_Start_Ver_xyCell[0], int2d_Vehicle_Start_Ver_xyCell[1] + i] = "FU";
                    }
                    else
                    {
                        if (i + 1 == rnd_Type)
                        {
                            sa2d_Board_Veh_Stats[int2d_Vehicle_Start_Ver_xyCell[0], int2d_Vehicle_Start_Ver_xyCell[1] + i] = "FD";
                        }
                        else
                        {
                            sa2d_Board_Veh_Stats[int2d_Vehicle_Start_Ver_xyCell[0], int2d_Vehicle_Start_Ver_xyCell[1] + i] = "MD";
                        }
                    }

                }
                vehicleSetupCnt++;
            }

        }
        /// <summary>
        /// Windows Forms needs the single-threaded apartment on the UI thread, for example for
        /// dialogs and drag and drop.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.Run(new BombTheBoatsForm());
        }

        /// <summary>
        /// Has no body; BuildThePicBoard and BuildThePicBoard_MO subscribe it to Load again on
        /// every build.
        /// </summary>
        private void MainBoardForm_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Click handler for every square; it turns the clicked square's position back into grid
        /// indexes and fires on that cell. Squares of the own ocean are wired to it too, but they
        /// are created disabled, and disabled controls raise no Click.
        /// </summary>
        private void pb_Click_GetSquareLocation(object sender, EventArgs e)
        {
            if (LB_PW_Failure.Text == "")
            {
                LB_ReadyDrop.Visible = false;
                //Set up click selection
                PictureBox pb = sender as PictureBox;
                // A square at X = 10 + 4 × 30 = 130 gives (130 − 10) / 30 = column 4; integer
                // division maps every pixel of a square to the same column.
                int i = (pb.Location.X - leftMargin) / squareSize;
                int j = (pb.Location.Y - topMargin) / squareSize;
                SetTheSquareToMissOrHit(i, j);
            }
        }
        /// <summary>
        /// Resolves one shot at column i, row j of the board being bombed. A boat cell becomes a
        /// hit and may win the game; empty water becomes a miss, costs a bomb, and may down a jet
        /// when the cell touches the top or left end of a boat. The square is then disabled, the
        /// bomb budget checked, and online the result is sent to the database, while offline the
        /// drop prompt comes back.
        /// </summary>
        public void SetTheSquareToMissOrHit(int i, int j)
        {
            // Text in LB_PW_Failure, such as a game-over message, makes every further click do
            // nothing.
            if (LB_PW_Failure.Text == "")
            {

                // The statuses are switched to Played for this player and ResponseNeeded for the
                // other before the shot is resolved; a win or loss below overwrites them, and
                // SendMyPlayToOpponent writes whatever stands at the end.
                if (bPlayingOnline)
                {
                    if (Class_Globals.Vars.sg_P1_ID == Class_Globals.Vars.sg_PlayerUserName)
                    {  // this is my Status
                        Class_Globals.Vars.sg_P1_GameStatus = Class_Globals.Vars.sg_StatusLit_Played;
                        Class_Globals.Vars.sg_P2_GameStatus = Class_Globals.Vars.sg_StatusLit_ResponseNeeded;
                    }
                    else
                    {
                        Class_Globals.Vars.sg_P2_GameStatus = Class_Globals.Vars.sg_StatusLit_Played;
                        Class_Globals.Vars.sg_P1_GameStatus = Class_Globals.Vars.sg_StatusLit_ResponseNeeded;
                    }
                }



                // checkFor_Vehicles counts any non-empty code as a boat; that only works because
                // missed, hit and jet squares are disabled and can't be clicked again.
                bool hitIt = checkFor_Vehicles(i, j);
                if (hitIt)
                {
                    // Resetting the sonar counter keeps the timer's ping at least three ticks away
                    // from the explosion sound.
                    iSonarCnt = 0;
                    sHoldClickResult = "Hit";
                    // Each boat cell counts once, so the game is won when this reaches 0 after the
                    // last boat cell is hit.
                    torpedoesNeeded--;
                    if (!cb_TurnOffSound.Checked)
                    {
                        try
                        {
                            // A failure to play the sound is written to LB_PW_Failure, and that
                            // text then blocks all further clicks.
                            Stream stream = Properties.Resources.BombsAway;
                            SoundPlayer wavPlayer = new SoundPlayer(stream);
                            wavPlayer.Play();

                        }
                        catch (Exception ex)
                        {
                            LB_PW_Failure.Text = "Error: Play wav " + ex.ToString();
                        }
                    }

                    // The plain hit picture is shown first; when cb_ShowHitBoats is ticked it is
                    // replaced below by the picture of the boat part.
                    pb2d_BoardPics[i, j].Image = Properties.Resources.SquareHit;
                    // Appending "_H" keeps the part of the boat, so ShowBoats and ReBuildBoardPics
                    // can still tell which hit picture to draw.
                    switch (sa2d_Board_Veh_Stats[i, j])
                    {
                        case "MD": { sa2d_Board_Veh_Stats[i, j] = "MD_H"; break; }
                        case "FU": { sa2d_Board_Veh_Stats[i, j] = "FU_H"; break; }
                        case "FD": { sa2d_Board_Veh_Stats[i, j] = "FD_H"; break; }
                        case "FL": { sa2d_Board_Veh_Stats[i, j] = "FL_H"; break; }
                        case "FR": { sa2d_Board_Veh_Stats[i, j] = "FR_H"; break; }
                    }
                    // The switch here reads the code just written above, so it must stay after the
                    // marking switch.
                    if (cb_ShowHitBoats.Checked)
                    {
                        switch (sa2d_Board_Veh_Stats[i, j])
                        {
                            case "MD_H": { pb2d_BoardPics[i, j].Image = Properties.Resources.SquareShipMHit; break; }
                            case "FU_H": { pb2d_BoardPics[i, j].Image = Properties.Resources.SquareShipF_UHit; break; }
                            case "FD_H": { pb2d_BoardPics[i, j].Image = Properties.Resources.SquareShipF_DHit; break; }
                            case "FL_H": { pb2d_BoardPics[i, j].Image = Properties.Resources.SquareShipF_LHit; break; }
                            case "FR_H": { pb2d_BoardPics[i, j].Image = Properties.Resources.SquareShipF_RHit; break; }
                        }
                    }

                    LB_TorpedoesNeeded.Text = torpedoesNeeded.ToString();
                    // check for Game Over, winner
                    if (torpedoesNeeded == 0)
                    {
                        // All boat cells are hit: the game-over display is set up, and the
                        // game-over text in LB_PW_Failure also locks the board.
                        LB_RoundsLeft.Text = "";
                        LB_Results.BackColor = Color.YellowGreen;
                        LB_Results.ForeColor = Color.Black;
                        LB_Results.Text = "You have destroyed all targets -- Game Over!";
                        LB_Clock.BackColor = Color.IndianRed;
                        LB_PW_Failure.Text = "GAME OVER! You Won!   ";
                        LB_ReadyDrop.Visible = false;
                        TB_ScreenMessage.Enabled = false;
                        TB_MessageToOpp.Enabled  = false;
                        pb_RadarScreen.Visible   = true;
                        pb_winLose.BackgroundImage = Properties.Resources.SmileyHappy;
                        pb_winLose.Visible = true;
                        // Reveals the rest of the board, including boats that were never hit.
                        ShowBoats();

                        // Against the computer the clock stops; online the statuses are set to
                        // Winner and LoserDestroyed so that SendMyPlayToOpponent below records the
                        // result.
                        if (bPlayingComputer)
                        {
                            timer_Clock.Stop();
                        }
                        else
                        {
                            // Comparing player 1's name with the signed-in name tells which status
                            // belongs to this player.
                            if (Class_Globals.Vars.sg_P1_ID == Class_Globals.Vars.sg_PlayerUserName)
                            {  // this is my Status
                                Class_Globals.Vars.sg_P1_GameStatus = Class_Globals.Vars.sg_StatusLit_Winner;
                                Class_Globals.Vars.sg_P2_GameStatus = Class_Globals.Vars.sg_StatusLit_LoserDestroyed;
                            }
                            else
                            {
                                Class_Globals.Vars.sg_P2_GameStatus = Class_Globals.Vars.sg_StatusLit_Winner;
                                Class_Globals.Vars.sg_P1_GameStatus = Class_Globals.Vars.sg_StatusLit_LoserDestroyed;

                            }
                        }
                    }

                }
                else
                {
                    // A miss costs one bomb; the square is marked "MIS" before the jet rules run,
                    // and those may replace the code with J1 to J3.
                    sHoldClickResult = "Missed";
                    pb2d_BoardPics[i, j].Image = Properties.Resources.SquareMissed;
                    sa2d_Board_Veh_Stats[i, j] = "MIS";
                    roundsLeft--;
                    LB_RoundsLeft.Text = roundsLeft.ToString();

                    // did we hit a jet
                    if (i != 0 && j < Class_Globals.Vars.board_Rows - 1)
                    {
                        // Jet rule one: the missed cell lies directly above the top end of a
                        // vertical boat, in any column but the first; the second test also keeps j
                        // + 1 inside the grid.
                        if (sa2d_Board_Veh_Stats[i, j + 1] == "FU")
                        {
                            // shot a jet
                            if (jetCounter == 1)
                            {
                                // last one
                                iSonarCnt = 0;
                                // The last jet is gone: the code becomes J1 and the loss is shown
                                // like the other game endings.
                                jetCounter = 0;
                                sa2d_Board_Veh_Stats[i, j] = "J1";
                                Stream wavStream = Properties.Resources.JetDown;
                                SoundPlayer player = new SoundPlayer(wavStream);
                                player.Play();

                                PB_Jet_1.Image = Properties.Resources.FighterJet_F22_Parachute;
                                PB_Jet_1.Refresh();
                                pb2d_BoardPics[i, j].Image = Properties.Resources.SquareMasterJetDown;
                                LB_RoundsLeft.Text = "";
                                LB_RoundsLeft.Visible = false;
                                LB_Results.BackColor = Color.Red;
                                LB_Results.ForeColor = Color.Black;
                                LB_Results.Text = "You are out of Jets  -- Game Over!";
                                LB_Clock.BackColor = Color.IndianRed;
                                LB_PW_Failure.Text = "GAME OVER!  You Lost!   ";
                                LB_ReadyDrop.Visible = false;
                                TB_ScreenMessage.Enabled = false;
                                TB_MessageToOpp.Enabled  = false;
                                pb_RadarScreen.Visible   = true;
                                pb_winLose.BackgroundImage = Properties.Resources.SmileySad;
                                pb_winLose.Visible = true;
                                ShowBoats();
                                // Unlike the other endings, this one writes the loser and winner
                                // statuses in both modes, not only online.
                                if (Class_Globals.Vars.sg_P1_ID == Class_Globals.Vars.sg_PlayerUserName)
                                {  // this is my Status
                                    Class_Globals.Vars.sg_P2_GameStatus = Class_Globals.Vars.sg_StatusLit_Winner;
                                    Class_Globals.Vars.sg_P1_GameStatus = Class_Globals.Vars.sg_StatusLit_LoserNoJets;

                                }
                                else
                                {
                                    Class_Globals.Vars.sg_P1_GameStatus = Class_Globals.Vars.sg_StatusLit_Winner;
                                    Class_Globals.Vars.sg_P2_GameStatus = Class_Globals.Vars.sg_StatusLit_LoserNoJets;
                                }

                                // Only the game against the computer stops the clock here.
                                if (bPlayingComputer)
                                {
                                    timer_Clock.Stop();
                                }

                            }

                            // The tests run in the order 1, 2, 3 and each branch lowers
                            // jetCounter, so one miss takes a single step: starting at 3, only the
                            // last test matches and leaves 2.
                            if (jetCounter == 2)
                            {
                                iSonarCnt = 0;
                                jetCounter--;
                                sa2d_Board_Veh_Stats[i, j] = "J2";
                                Stream wavStream = Properties.Resources.JetDown;
                                SoundPlayer player = new SoundPlayer(wavStream);
                                player.Play();
                                PB_Jet_2.Image = Properties.Resources.FighterJet_F22_Parachute;
                                PB_Jet_2.Refresh();
                                pb2d_BoardPics[i, j].Image = Properties.Resources.SquareMasterJetDown;
                            }
                            if (jetCounter == 3)
                            {
                                iSonarCnt = 0;
                                jetCounter--;
                                sa2d_Board_Veh_Stats[i, j] = "J3";
                                Stream wavStream = Properties.Resources.JetDown;
                                SoundPlayer player = new SoundPlayer(wavStream);
                                player.Play();
                                PB_Jet_3.Image = Properties.Resources.FighterJet_F22_Parachute;
                                PB_Jet_3.Refresh();
                                pb2d_BoardPics[i, j].Image = Properties.Resources.SquareMasterJetDown;
                            }

                        }
                    }
                    // Jet rule two: the missed cell lies directly left of the left end of a
                    // horizontal boat, in any row but the first; a miss that meets both rules
                    // passes through both blocks and costs two jets.
                    if (j != 0 && i < Class_Globals.Vars.board_Cols - 1)
                    {
                        if (sa2d_Board_Veh_Stats[i + 1, j] == "FL")
                        {
                            if (jetCounter == 1)
                            {
                                // last one
                                iSonarCnt = 0;
                                sa2d_Board_Veh_Stats[i, j] = "J1";
                                Stream wavStream = Properties.Resources.JetDown;
                                SoundPlayer player = new SoundPlayer(wavStream);
                                player.Play();
                                PB_Jet_1.Image = Properties.Resources.FighterJet_F22_Parachute;
                                PB_Jet_1.Refresh();
                                pb2d_BoardPics[i, j].Image = Properties.Resources.SquareMasterJetDown;
                                jetCounter = 0;
                                LB_RoundsLeft.Text = "";
                                LB_RoundsLeft.Visible = false;
                                LB_Results.BackColor = Color.Red;
                                LB_Results.ForeColor = Color.Black;
                                LB_Results.Text = "You are out of Jets  -- Game Over!";
                                LB_Clock.BackColor = Color.IndianRed;
                                LB_PW_Failure.Text = "GAME OVER!  You Lost!   ";
                                LB_ReadyDrop.Visible = false;
                                TB_ScreenMessage.Enabled = false;
                                TB_MessageToOpp.Enabled  = false;
                                pb_RadarScreen.Visible   = true;
                                pb_winLose.BackgroundImage = Properties.Resources.SmileySad;
                                pb_winLose.Visible = true;
                                ShowBoats();
                                if (Class_Globals.Vars.sg_P1_ID == Class_Globals.Vars.sg_PlayerUserName)
                                {  // this is my Status
                                    Class_Globals.Vars.sg_P2_GameStatus = Class_Globals.Vars.sg_StatusLit_Winner;
                                    Class_Globals.Vars.sg_P1_GameStatus = Class_Globals.Vars.sg_StatusLit_LoserNoJets;
                                }
                                else
                                {
                                    Class_Globals.Vars.sg_P1_GameStatus = Class_Globals.Vars.sg_StatusLit_Winner;
                                    Class_Globals.Vars.sg_P2_GameStatus = Class_Globals.Vars.sg_StatusLit_LoserNoJets;
                                }

                                if (bPlayingComputer)
                                {
                                    timer_Clock.Stop();
                                }

                            }
                            // Same stepping as the first rule, with jetCounter lowered at the end
                            // of each branch; the order 1, 2, 3 again keeps a single check from
                            // running twice.
                            if (jetCounter == 2)
                            {
                                iSonarCnt = 0;
                                sa2d_Board_Veh_Stats[i, j] = "J2";
                                Stream wavStream = Properties.Resources.JetDown;
                                SoundPlayer player = new SoundPlayer(wavStream);
                                player.Play();
                                PB_Jet_2.Image = Properties.Resources.FighterJet_F22_Parachute;
                                PB_Jet_2.Refresh();
                                pb2d_BoardPics[i, j].Image = Properties.Resources.SquareMasterJetDown;
                                jetCounter--;
                            }
                            if (jetCounter == 3)
                            {
                                iSonarCnt = 0;
                                sa2d_Board_Veh_Stats[i, j] = "J3";
                                Stream wavStream = Properties.Resources.JetDown;
                                SoundPlayer player = new SoundPlayer(wavStream);
                                player.Play();
                                PB_Jet_3.Image = Properties.Resources.FighterJet_F22_Parachute;
                                PB_Jet_3.Refresh();
                                pb2d_BoardPics[i, j].Image = Properties.Resources.SquareMasterJetDown;
                                jetCounter--;
                            }

                        }
                    }

                }
                // Disabling the square stops the same cell from being fired on twice.
                pb2d_BoardPics[i, j].Enabled = false;

                // Need to check if they lost the game
                if (roundsLeft == 0 && torpedoesNeeded > 0 && jetCounter>0)
                {
                    // The player is out of bombs with boat cells still standing; the jetCounter >
                    // 0 test keeps this from running again after a jet loss has already ended the
                    // game.
                    LB_RoundsLeft.Text = "";
                    LB_RoundsLeft.Visible = false;
                    LB_Results.BackColor = Color.Red;
                    LB_Results.ForeColor = Color.Black;
                    LB_Results.Text = "You are out of Bombs  -- Game Over!";
                    LB_Clock.BackColor = Color.IndianRed;
                    LB_PW_Failure.Text = "GAME OVER!  You Lost!   ";
                    LB_ReadyDrop.Visible = false;
                    TB_ScreenMessage.Enabled = false;
                    TB_MessageToOpp.Enabled  = false;
                    pb_RadarScreen.Visible   = true;
                    pb_winLose.BackgroundImage = Properties.Resources.SmileySad;
                    pb_winLose.Visible = true;
                    ShowBoats();
                    if (bPlayingComputer)
                    {
                        timer_Clock.Stop();
                    }
                    else
                    {
                        if (Class_Globals.Vars.sg_P1_ID == Class_Globals.Vars.sg_PlayerUserName)
                        {  // this is my Status
                            Class_Globals.Vars.sg_P2_GameStatus = Class_Globals.Vars.sg_StatusLit_Winner;
                            Class_Globals.Vars.sg_P1_GameStatus = Class_Globals.Vars.sg_StatusLit_LoserNoBombs;
                        }
                        else
                        {
                            Class_Globals.Vars.sg_P1_GameStatus = Class_Globals.Vars.sg_StatusLit_Winner;
                            Class_Globals.Vars.sg_P2_GameStatus = Class_Globals.Vars.sg_StatusLit_LoserNoBombs;
                        }
                    }
                }
                // Now set it up for my opponent to move
                if (bPlayingOnline)
                {
                    // Writes the board, the message and the statuses set above; the other player
                    // sees them on their next poll.
                    SendMyPlayToOpponent();
                }
                else
                {
                    // Offline the turn passes straight back to the player, so the drop prompt
                    // returns at once.
                    LB_ReadyDrop.Visible = true;
                    pb_RadarScreen.Visible = true;
                }

            }


        }

        /// <summary>
        /// Tells whether a cell holds a code: null and "" are water, any other string counts as a
        /// boat. Cells loaded from the database are "" rather than null, because
        /// SendMyPlayToOpponent stores a null cell as an empty field.
        /// </summary>
        public bool checkFor_Vehicles(int x, int y)
        {
            // this is a boat
            if (sa2d_Board_Veh_Stats[x, y] == null || sa2d_Board_Veh_Stats[x, y] == "")
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Creates and lays out the controls and wires their events: the clock timer ticks every
        /// 1000 ms, the size boxes accept at most two characters so a size can't exceed 99, and the
        /// resize buttons, menu items and two of the sponsor links get their handlers.
        /// TB_MessageToOpp starts hidden on top of TB_ScreenMessage, and LB_ReadyDrop overlaps
        /// LB_PW_Failure.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BombTheBoatsForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.LB_Results = new System.Windows.Forms.Label();
            this.LB_Calculate = new System.Windows.Forms.Label();
            this.LB_SizeError = new System.Windows.Forms.Label();
            this.LB_MessageIsTo = new System.Windows.Forms.Label();
            this.LB_TorpedoesNeeded = new System.Windows.Forms.Label();
            this.Label3 = new System.Windows.Forms.Label();
            this.LB_RoundsLeft = new System.Windows.Forms.Label();
            this.pb_RadarScreen = new System.Windows.Forms.PictureBox();
            this.btn_setMax = new System.Windows.Forms.Button();
            this.btn_SetToMin = new System.Windows.Forms.Button();
            this.LB_Rows_MinMax = new System.Windows.Forms.Label();
            this.LB_Cols_MinMax = new System.Windows.Forms.Label();
            this.btn_Resize = new System.Windows.Forms.Button();
            this.TB_Rows = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.TB_Cols = new System.Windows.Forms.TextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.cb_ShowHitBoats = new System.Windows.Forms.CheckBox();
            this.cb_TurnOffSound = new System.Windows.Forms.CheckBox();
            this.timer_Clock = new System.Windows.Forms.Timer(this.components);
            this.LB_Clock = new System.Windows.Forms.Label();
            this.LB_Elapsed = new System.Windows.Forms.Label();
            this.PB_Jet_1 = new System.Windows.Forms.PictureBox();
            this.PB_Jet_2 = new System.Windows.Forms.PictureBox();
            this.PB_Jet_3 = new System.Windows.Forms.PictureBox();
            this.LB_PW_Failure = new System.Windows.Forms.Label();
            this.panel_Players = new System.Windows.Forms.Panel();
            this.LB_P1_Status = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.LB_ScreenName1 = new System.Windows.Forms.Label();
            this.LB_P1_Title = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.LB_ScreenName2 = new System.Windows.Forms.Label();
            this.LB_P2_Title = new System.Windows.Forms.Label();
            this.LB_P2_Status = new System.Windows.Forms.Label();
            this.TB_ScreenMessage = new System.Windows.Forms.TextBox();
            this.TB_MessageToOpp = new System.Windows.Forms.TextBox();
            this.panel_Player_2 = new System.Windows.Forms.Panel();
            this.LB_WaitCount = new System.Windows.Forms.Label();
            this.LB_OceanView = new System.Windows.Forms.Label();
            this.LB_OceanView_MO = new System.Windows.Forms.Label();
            this.pb_winLose = new System.Windows.Forms.PictureBox();
            this.LB_ReadyDrop = new System.Windows.Forms.Label();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.startANewGameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.listTopWinnersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewMyOceanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pb_Sponsor01 = new System.Windows.Forms.PictureBox();
            this.pb_Sponsor02 = new System.Windows.Forms.PictureBox();
            this.pb_Sponsor03 = new System.Windows.Forms.PictureBox();
            this.LL_Sponsor01 = new System.Windows.Forms.LinkLabel();
            this.LL_Sponsor02 = new System.Windows.Forms.LinkLabel();
            this.LL_Sponsor03 = new System.Windows.Forms.LinkLabel();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_RadarScreen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PB_Jet_1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PB_Jet_2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PB_Jet_3)).BeginInit();
            this.panel_Players.SuspendLayout();
            this.panel_Player_2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_winLose)).BeginInit();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Sponsor01)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Sponsor02)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Sponsor03)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.LB_Results);
            this.panel1.Controls.Add(this.LB_Calculate);
            this.panel1.Controls.Add(this.LB_SizeError);
            this.panel1.Controls.Add(this.LB_MessageIsTo);
            this.panel1.Controls.Add(this.LB_TorpedoesNeeded);
            this.panel1.Controls.Add(this.Label3);
            this.panel1.Controls.Add(this.LB_RoundsLeft);
            this.panel1.Location = new System.Drawing.Point(189, 112);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(607, 105);
            this.panel1.TabIndex = 1;
            // 
            // LB_Results
            // 
            this.LB_Results.AutoSize = true;
            this.LB_Results.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LB_Results.Location = new System.Drawing.Point(41, 42);
            this.LB_Results.Name = "LB_Results";
            this.LB_Results.Size = new System.Drawing.Size(93, 20);
            this.LB_Results.TabIndex = 3;
            this.LB_Results.Text = "Bombs left: ";
            // 
            // LB_Calculate
            // 
            this.LB_Calculate.AutoSize = true;
            this.LB_Calculate.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LB_Calculate.ForeColor = System.Drawing.Color.Red;
            this.LB_Calculate.Location = new System.Drawing.Point(10, 69);
            this.LB_Calculate.Name = "LB_Calculate";
            this.LB_Calculate.Size = new System.Drawing.Size(138, 20);
            this.LB_Calculate.TabIndex = 17;
            this.LB_Calculate.Text = "Calculating Size";
            // 
            // LB_SizeError
            // 
            this.LB_SizeError.AutoSize = true;
            this.LB_SizeError.Location = new System.Drawing.Point(116, 81);
            this.LB_SizeError.Name = "LB_SizeError";
            this.LB_SizeError.Size = new System.Drawing.Size(0, 13);
            this.LB_SizeError.TabIndex = 14;
            // 
            // LB_MessageIsTo
            // 
            this.LB_MessageIsTo.AutoSize = true;
            this.LB_MessageIsTo.Location = new System.Drawing.Point(3, 91);
            this.LB_MessageIsTo.Name = "LB_MessageIsTo";
            this.LB_MessageIsTo.Size = new System.Drawing.Size(35, 13);
            this.LB_MessageIsTo.TabIndex = 25;
            this.LB_MessageIsTo.Text = "label7";
            // 
            // LB_TorpedoesNeeded
            // 
            this.LB_TorpedoesNeeded.AutoSize = true;
            this.LB_TorpedoesNeeded.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.LB_TorpedoesNeeded.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.LB_TorpedoesNeeded.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LB_TorpedoesNeeded.ForeColor = System.Drawing.Color.Green;
            this.LB_TorpedoesNeeded.Location = new System.Drawing.Point(147, 11);
            this.LB_TorpedoesNeeded.Name = "LB_TorpedoesNeeded";
            this.LB_TorpedoesNeeded.Size = new System.Drawing.Size(21, 22);
            this.LB_TorpedoesNeeded.TabIndex = 6;
            this.LB_TorpedoesNeeded.Text = "0";
            // 
            // Label3
            // 
            this.Label3.AutoSize = true;
            this.Label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label3.Location = new System.Drawing.Point(9, 12);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(127, 20);
            this.Label3.TabIndex = 5;
            this.Label3.Text = "Bombs Needed: ";
            // 
            // LB_RoundsLeft
            // 
            this.LB_RoundsLeft.AutoSize = true;
            this.LB_RoundsLeft.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.LB_RoundsLeft.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.LB_RoundsLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LB_RoundsLeft.ForeColor = System.Drawing.Color.DarkOliveGreen;
            this.LB_RoundsLeft.Location = new System.Drawing.Point(147, 40);
            this.LB_RoundsLeft.Name = "LB_RoundsLeft";
            this.LB_RoundsLeft.Size = new System.Drawing.Size(21, 22);
            this.LB_RoundsLeft.TabIndex = 4;
            this.LB_RoundsLeft.Text = "0";
            // 
            // pb_RadarScreen
            // 
            this.pb_RadarScreen.Image = global::BombTheBoats.Properties.Resources.RadarScreen;
            this.pb_RadarScreen.Location = new System.Drawing.Point(562, 103);
            this.pb_RadarScreen.Name = "pb_RadarScreen";
            this.pb_RadarScreen.Size = new System.Drawing.Size(220, 123);
            this.pb_RadarScreen.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pb_RadarScreen.TabIndex = 33;
            this.pb_RadarScreen.TabStop = false;
            // 
            // btn_setMax
            // 
            this.btn_setMax.Location = new System.Drawing.Point(729, 78);
            this.btn_setMax.Name = "btn_setMax";
            this.btn_setMax.Size = new System.Drawing.Size(67, 23);
            this.btn_setMax.TabIndex = 16;
            this.btn_setMax.Text = "Draw Max";
            this.btn_setMax.UseVisualStyleBackColor = true;
            this.btn_setMax.Click += new System.EventHandler(this.btn_setMax_Click);
            // 
            // btn_SetToMin
            // 
            this.btn_SetToMin.Location = new System.Drawing.Point(661, 78);
            this.btn_SetToMin.Name = "btn_SetToMin";
            this.btn_SetToMin.Size = new System.Drawing.Size(62, 23);
            this.btn_SetToMin.TabIndex = 15;
            this.btn_SetToMin.Text = "Draw Min";
            this.btn_SetToMin.UseVisualStyleBackColor = true;
            this.btn_SetToMin.Click += new System.EventHandler(this.btn_SetToMin_Click);
            // 
            // LB_Rows_MinMax
            // 
            this.LB_Rows_MinMax.AutoSize = true;
            this.LB_Rows_MinMax.Location = new System.Drawing.Point(687, 58);
            this.LB_Rows_MinMax.Name = "LB_Rows_MinMax";
            this.LB_Rows_MinMax.Size = new System.Drawing.Size(62, 13);
            this.LB_Rows_MinMax.TabIndex = 13;
            this.LB_Rows_MinMax.Text = "set min max";
            // 
            // LB_Cols_MinMax
            // 
            this.LB_Cols_MinMax.AutoSize = true;
            this.LB_Cols_MinMax.Location = new System.Drawing.Point(687, 37);
            this.LB_Cols_MinMax.Name = "LB_Cols_MinMax";
            this.LB_Cols_MinMax.Size = new System.Drawing.Size(62, 13);
            this.LB_Cols_MinMax.TabIndex = 12;
            this.LB_Cols_MinMax.Text = "set min max";
            // 
            // btn_Resize
            // 
            this.btn_Resize.Location = new System.Drawing.Point(562, 78);
            this.btn_Resize.Name = "btn_Resize";
            this.btn_Resize.Size = new System.Drawing.Size(85, 23);
            this.btn_Resize.TabIndex = 11;
            this.btn_Resize.Text = "Custom Draw";
            this.btn_Resize.UseVisualStyleBackColor = true;
            this.btn_Resize.Click += new System.EventHandler(this.btn_Resize_Click);
            // 
            // TB_Rows
            // 
            this.TB_Rows.Location = new System.Drawing.Point(649, 55);
            this.TB_Rows.MaxLength = 2;
            this.TB_Rows.Name = "TB_Rows";
            this.TB_Rows.Size = new System.Drawing.Size(32, 20);
            this.TB_Rows.TabIndex = 10;
            this.TB_Rows.Text = "12";
            this.TB_Rows.TextChanged += new System.EventHandler(this.TB_Rows_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(568, 58);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 13);
            this.label2.TabIndex = 9;
            this.label2.Text = "# of Rows";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(568, 39);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "# of Columns";
            // 
            // TB_Cols
            // 
            this.TB_Cols.Location = new System.Drawing.Point(649, 34);
            this.TB_Cols.MaxLength = 2;
            this.TB_Cols.Name = "TB_Cols";
            this.TB_Cols.Size = new System.Drawing.Size(32, 20);
            this.TB_Cols.TabIndex = 7;
            this.TB_Cols.Text = "24";
            this.TB_Cols.TextChanged += new System.EventHandler(this.TB_Cols_TextChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::BombTheBoats.Properties.Resources.BombTheBoats;
            this.pictureBox1.Location = new System.Drawing.Point(190, 26);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(606, 84);
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            // 
            // cb_ShowHitBoats
            // 
            this.cb_ShowHitBoats.AutoSize = true;
            this.cb_ShowHitBoats.Location = new System.Drawing.Point(13, 37);
            this.cb_ShowHitBoats.Name = "cb_ShowHitBoats";
            this.cb_ShowHitBoats.Size = new System.Drawing.Size(123, 17);
            this.cb_ShowHitBoats.TabIndex = 3;
            this.cb_ShowHitBoats.Text = "Show Boat when Hit";
            this.cb_ShowHitBoats.UseVisualStyleBackColor = true;
            // 
            // cb_TurnOffSound
            // 
            this.cb_TurnOffSound.AutoSize = true;
            this.cb_TurnOffSound.Location = new System.Drawing.Point(13, 58);
            this.cb_TurnOffSound.Name = "cb_TurnOffSound";
            this.cb_TurnOffSound.Size = new System.Drawing.Size(104, 17);
            this.cb_TurnOffSound.TabIndex = 4;
            this.cb_TurnOffSound.Text = "Turn Off Sounds";
            this.cb_TurnOffSound.UseVisualStyleBackColor = true;
            // 
            // timer_Clock
            // 
            this.timer_Clock.Interval = 1000;
            this.timer_Clock.Tick += new System.EventHandler(this.timer_Clock_Tick);
            // 
            // LB_Clock
            // 
            this.LB_Clock.AutoSize = true;
            this.LB_Clock.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.LB_Clock.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.LB_Clock.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LB_Clock.ForeColor = System.Drawing.Color.DarkOliveGreen;
            this.LB_Clock.Location = new System.Drawing.Point(46, 119);
            this.LB_Clock.Name = "LB_Clock";
            this.LB_Clock.Size = new System.Drawing.Size(72, 27);
            this.LB_Clock.TabIndex = 5;
            this.LB_Clock.Text = "label4";
            // 
            // LB_Elapsed
            // 
            this.LB_Elapsed.AutoSize = true;
            this.LB_Elapsed.Location = new System.Drawing.Point(43, 93);
            this.LB_Elapsed.Name = "LB_Elapsed";
            this.LB_Elapsed.Size = new System.Drawing.Size(88, 13);
            this.LB_Elapsed.TabIndex = 6;
            this.LB_Elapsed.Text = "Elapsed seconds";
            // 
            // PB_Jet_1
            // 
            this.PB_Jet_1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("PB_Jet_1.BackgroundImage")));
            this.PB_Jet_1.Location = new System.Drawing.Point(802, 28);
            this.PB_Jet_1.Name = "PB_Jet_1";
            this.PB_Jet_1.Size = new System.Drawing.Size(51, 62);
            this.PB_Jet_1.TabIndex = 7;
            this.PB_Jet_1.TabStop = false;
            // 
            // PB_Jet_2
            // 
            this.PB_Jet_2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("PB_Jet_2.BackgroundImage")));
            this.PB_Jet_2.Location = new System.Drawing.Point(802, 93);
            this.PB_Jet_2.Name = "PB_Jet_2";
            this.PB_Jet_2.Size = new System.Drawing.Size(51, 62);
            this.PB_Jet_2.TabIndex = 8;
            this.PB_Jet_2.TabStop = false;
            // 
            // PB_Jet_3
            // 
            this.PB_Jet_3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("PB_Jet_3.BackgroundImage")));
            this.PB_Jet_3.Location = new System.Drawing.Point(802, 158);
            this.PB_Jet_3.Name = "PB_Jet_3";
            this.PB_Jet_3.Size = new System.Drawing.Size(51, 62);
            this.PB_Jet_3.TabIndex = 9;
            this.PB_Jet_3.TabStop = false;
            // 
            // LB_PW_Failure
            // 
            this.LB_PW_Failure.AutoSize = true;
            this.LB_PW_Failure.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.LB_PW_Failure.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LB_PW_Failure.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LB_PW_Failure.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.LB_PW_Failure.Location = new System.Drawing.Point(104, 275);
            this.LB_PW_Failure.Name = "LB_PW_Failure";
            this.LB_PW_Failure.Size = new System.Drawing.Size(68, 26);
            this.LB_PW_Failure.TabIndex = 18;
            this.LB_PW_Failure.Text = "label5";
            // 
            // panel_Players
            // 
            this.panel_Players.BackColor = System.Drawing.Color.Gainsboro;
            this.panel_Players.Controls.Add(this.LB_P1_Status);
            this.panel_Players.Controls.Add(this.label4);
            this.panel_Players.Controls.Add(this.LB_ScreenName1);
            this.panel_Players.Controls.Add(this.LB_P1_Title);
            this.panel_Players.Location = new System.Drawing.Point(5, 82);
            this.panel_Players.Name = "panel_Players";
            this.panel_Players.Size = new System.Drawing.Size(181, 78);
            this.panel_Players.TabIndex = 23;
            // 
            // LB_P1_Status
            // 
            this.LB_P1_Status.AutoSize = true;
            this.LB_P1_Status.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LB_P1_Status.ForeColor = System.Drawing.Color.Black;
            this.LB_P1_Status.Location = new System.Drawing.Point(38, 45);
            this.LB_P1_Status.Name = "LB_P1_Status";
            this.LB_P1_Status.Size = new System.Drawing.Size(41, 13);
            this.LB_P1_Status.TabIndex = 6;
            this.LB_P1_Status.Text = "label7";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(3, 45);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(37, 13);
            this.label4.TabIndex = 4;
            this.label4.Text = "Status";
            // 
            // LB_ScreenName1
            // 
            this.LB_ScreenName1.AutoSize = true;
            this.LB_ScreenName1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LB_ScreenName1.ForeColor = System.Drawing.Color.Black;
            this.LB_ScreenName1.Location = new System.Drawing.Point(3, 28);
            this.LB_ScreenName1.Name = "LB_ScreenName1";
            this.LB_ScreenName1.Size = new System.Drawing.Size(88, 13);
            this.LB_ScreenName1.TabIndex = 1;
            this.LB_ScreenName1.Text = "Name player 1";
            // 
            // LB_P1_Title
            // 
            this.LB_P1_Title.AutoSize = true;
            this.LB_P1_Title.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LB_P1_Title.ForeColor = System.Drawing.Color.Black;
            this.LB_P1_Title.Location = new System.Drawing.Point(4, 6);
            this.LB_P1_Title.Name = "LB_P1_Title";
            this.LB_P1_Title.Size = new System.Drawing.Size(126, 15);
            this.LB_P1_Title.TabIndex = 0;
            this.LB_P1_Title.Text = "Player 1  (Initiator)";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(3, 48);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(37, 13);
            this.label5.TabIndex = 5;
            this.label5.Text = "Status";
            // 
            // LB_ScreenName2
            // 
            this.LB_ScreenName2.AutoSize = true;
            this.LB_ScreenName2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LB_ScreenName2.ForeColor = System.Drawing.Color.Black;
            this.LB_ScreenName2.Location = new System.Drawing.Point(4, 28);
            this.LB_ScreenName2.Name = "LB_ScreenName2";
            this.LB_ScreenName2.Size = new System.Drawing.Size(88, 13);
            this.LB_ScreenName2.TabIndex = 3;
            this.LB_ScreenName2.Text = "Name player 2";
            // 
            // LB_P2_Title
            // 
            this.LB_P2_Title.AutoSize = true;
            this.LB_P2_Title.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LB_P2_Title.ForeColor = System.Drawing.Color.Black;
            this.LB_P2_Title.Location = new System.Drawing.Point(5, 6);
            this.LB_P2_Title.Name = "LB_P2_Title";
            this.LB_P2_Title.Size = new System.Drawing.Size(59, 15);
            this.LB_P2_Title.TabIndex = 2;
            this.LB_P2_Title.Text = "Player 2";
            // 
            // LB_P2_Status
            // 
            this.LB_P2_Status.AutoSize = true;
            this.LB_P2_Status.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LB_P2_Status.ForeColor = System.Drawing.Color.Black;
            this.LB_P2_Status.Location = new System.Drawing.Point(38, 48);
            this.LB_P2_Status.Name = "LB_P2_Status";
            this.LB_P2_Status.Size = new System.Drawing.Size(41, 13);
            this.LB_P2_Status.TabIndex = 7;
            this.LB_P2_Status.Text = "label7";
            // 
            // TB_ScreenMessage
            // 
            this.TB_ScreenMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TB_ScreenMessage.Location = new System.Drawing.Point(214, 227);
            this.TB_ScreenMessage.Multiline = true;
            this.TB_ScreenMessage.Name = "TB_ScreenMessage";
            this.TB_ScreenMessage.Size = new System.Drawing.Size(277, 20);
            this.TB_ScreenMessage.TabIndex = 24;
            this.TB_ScreenMessage.TextChanged += new System.EventHandler(this.TB_ScreenMessage_TextChanged);
            // 
            // TB_MessageToOpp
            // 
            this.TB_MessageToOpp.Location = new System.Drawing.Point(216, 228);
            this.TB_MessageToOpp.Multiline = true;
            this.TB_MessageToOpp.Name = "TB_MessageToOpp";
            this.TB_MessageToOpp.Size = new System.Drawing.Size(250, 19);
            this.TB_MessageToOpp.TabIndex = 26;
            this.TB_MessageToOpp.Visible = false;
            // 
            // panel_Player_2
            // 
            this.panel_Player_2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.panel_Player_2.Controls.Add(this.LB_P2_Title);
            this.panel_Player_2.Controls.Add(this.LB_P2_Status);
            this.panel_Player_2.Controls.Add(this.LB_ScreenName2);
            this.panel_Player_2.Controls.Add(this.label5);
            this.panel_Player_2.Location = new System.Drawing.Point(5, 161);
            this.panel_Player_2.Name = "panel_Player_2";
            this.panel_Player_2.Size = new System.Drawing.Size(181, 69);
            this.panel_Player_2.TabIndex = 27;
            // 
            // LB_WaitCount
            // 
            this.LB_WaitCount.AutoSize = true;
            this.LB_WaitCount.BackColor = System.Drawing.Color.Black;
            this.LB_WaitCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LB_WaitCount.ForeColor = System.Drawing.Color.Yellow;
            this.LB_WaitCount.Location = new System.Drawing.Point(684, 306);
            this.LB_WaitCount.Name = "LB_WaitCount";
            this.LB_WaitCount.Size = new System.Drawing.Size(51, 20);
            this.LB_WaitCount.TabIndex = 28;
            this.LB_WaitCount.Text = "label6";
            this.LB_WaitCount.Visible = false;
            // 
            // LB_OceanView
            // 
            this.LB_OceanView.AutoSize = true;
            this.LB_OceanView.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LB_OceanView.ForeColor = System.Drawing.Color.Cyan;
            this.LB_OceanView.Location = new System.Drawing.Point(104, 303);
            this.LB_OceanView.Name = "LB_OceanView";
            this.LB_OceanView.Size = new System.Drawing.Size(60, 24);
            this.LB_OceanView.TabIndex = 8;
            this.LB_OceanView.Text = "label6";
            // 
            // LB_OceanView_MO
            // 
            this.LB_OceanView_MO.AutoSize = true;
            this.LB_OceanView_MO.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LB_OceanView_MO.ForeColor = System.Drawing.Color.Cyan;
            this.LB_OceanView_MO.Location = new System.Drawing.Point(474, 303);
            this.LB_OceanView_MO.Name = "LB_OceanView_MO";
            this.LB_OceanView_MO.Size = new System.Drawing.Size(142, 24);
            this.LB_OceanView_MO.TabIndex = 29;
            this.LB_OceanView_MO.Text = "My Ocean label";
            // 
            // pb_winLose
            // 
            this.pb_winLose.Location = new System.Drawing.Point(7, 232);
            this.pb_winLose.Name = "pb_winLose";
            this.pb_winLose.Size = new System.Drawing.Size(90, 90);
            this.pb_winLose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pb_winLose.TabIndex = 30;
            this.pb_winLose.TabStop = false;
            this.pb_winLose.Visible = false;
            // 
            // LB_ReadyDrop
            // 
            this.LB_ReadyDrop.AutoSize = true;
            this.LB_ReadyDrop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.LB_ReadyDrop.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LB_ReadyDrop.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LB_ReadyDrop.ForeColor = System.Drawing.Color.Yellow;
            this.LB_ReadyDrop.Location = new System.Drawing.Point(103, 275);
            this.LB_ReadyDrop.Name = "LB_ReadyDrop";
            this.LB_ReadyDrop.Size = new System.Drawing.Size(228, 26);
            this.LB_ReadyDrop.TabIndex = 31;
            this.LB_ReadyDrop.Text = "Drop Bomb When Ready!";
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.startANewGameToolStripMenuItem,
            this.listTopWinnersToolStripMenuItem,
            this.viewMyOceanToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1011, 24);
            this.menuStrip1.TabIndex = 34;
            this.menuStrip1.Text = "menuStrip_Main";
            // 
            // startANewGameToolStripMenuItem
            // 
            this.startANewGameToolStripMenuItem.Name = "startANewGameToolStripMenuItem";
            this.startANewGameToolStripMenuItem.Size = new System.Drawing.Size(106, 20);
            this.startANewGameToolStripMenuItem.Text = "Start a New Game";
            this.startANewGameToolStripMenuItem.Click += new System.EventHandler(this.startANewGameToolStripMenuItem_Click);
            // 
            // listTopWinnersToolStripMenuItem
            // 
            this.listTopWinnersToolStripMenuItem.Name = "listTopWinnersToolStripMenuItem";
            this.listTopWinnersToolStripMenuItem.Size = new System.Drawing.Size(98, 20);
            this.listTopWinnersToolStripMenuItem.Text = "List Top Winners";
            this.listTopWinnersToolStripMenuItem.Click += new System.EventHandler(this.listTopWinnersToolStripMenuItem_Click);
            // 
            // viewMyOceanToolStripMenuItem
            // 
            this.viewMyOceanToolStripMenuItem.Name = "viewMyOceanToolStripMenuItem";
            this.viewMyOceanToolStripMenuItem.Size = new System.Drawing.Size(95, 20);
            this.viewMyOceanToolStripMenuItem.Text = "View My Ocean";
            this.viewMyOceanToolStripMenuItem.Click += new System.EventHandler(this.viewMyOceanToolStripMenuItem_Click);
            // 
            // pb_Sponsor01
            // 
            this.pb_Sponsor01.Location = new System.Drawing.Point(859, 27);
            this.pb_Sponsor01.Name = "pb_Sponsor01";
            this.pb_Sponsor01.Size = new System.Drawing.Size(150, 220);
            this.pb_Sponsor01.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pb_Sponsor01.TabIndex = 35;
            this.pb_Sponsor01.TabStop = false;
            // 
            // pb_Sponsor02
            // 
            this.pb_Sponsor02.Location = new System.Drawing.Point(861, 270);
            this.pb_Sponsor02.Name = "pb_Sponsor02";
            this.pb_Sponsor02.Size = new System.Drawing.Size(150, 220);
            this.pb_Sponsor02.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pb_Sponsor02.TabIndex = 36;
            this.pb_Sponsor02.TabStop = false;
            // 
            // pb_Sponsor03
            // 
            this.pb_Sponsor03.Location = new System.Drawing.Point(861, 516);
            this.pb_Sponsor03.Name = "pb_Sponsor03";
            this.pb_Sponsor03.Size = new System.Drawing.Size(150, 220);
            this.pb_Sponsor03.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pb_Sponsor03.TabIndex = 37;
            this.pb_Sponsor03.TabStop = false;
            // 
            // LL_Sponsor01
            // 
            this.LL_Sponsor01.AutoSize = true;
            this.LL_Sponsor01.DisabledLinkColor = System.Drawing.Color.Black;
            this.LL_Sponsor01.Location = new System.Drawing.Point(858, 250);
            this.LL_Sponsor01.Name = "LL_Sponsor01";
            this.LL_Sponsor01.Size = new System.Drawing.Size(55, 13);
            this.LL_Sponsor01.TabIndex = 38;
            this.LL_Sponsor01.TabStop = true;
            this.LL_Sponsor01.Text = "linkLabel1";
            this.LL_Sponsor01.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LL_Sponsor01_LinkClicked);
            // 
            // LL_Sponsor02
            // 
            this.LL_Sponsor02.AutoSize = true;
            this.LL_Sponsor02.Location = new System.Drawing.Point(858, 493);
            this.LL_Sponsor02.Name = "LL_Sponsor02";
            this.LL_Sponsor02.Size = new System.Drawing.Size(55, 13);
            this.LL_Sponsor02.TabIndex = 39;
            this.LL_Sponsor02.TabStop = true;
            this.LL_Sponsor02.Text = "linkLabel1";
            // 
            // LL_Sponsor03
            // 
            this.LL_Sponsor03.AutoSize = true;
            this.LL_Sponsor03.Location = new System.Drawing.Point(856, 739);
            this.LL_Sponsor03.Name = "LL_Sponsor03";
            this.LL_Sponsor03.Size = new System.Drawing.Size(55, 13);
            this.LL_Sponsor03.TabIndex = 40;
            this.LL_Sponsor03.TabStop = true;
            this.LL_Sponsor03.Text = "linkLabel1";
            this.LL_Sponsor03.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LL_Sponsor03_LinkClicked);
            // 
            // BombTheBoatsForm
            // 
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(1011, 748);
            this.Controls.Add(this.LL_Sponsor01);
            this.Controls.Add(this.LL_Sponsor03);
            this.Controls.Add(this.LL_Sponsor02);
            this.Controls.Add(this.pb_Sponsor03);
            this.Controls.Add(this.pb_Sponsor02);
            this.Controls.Add(this.pb_Sponsor01);
            this.Controls.Add(this.LB_WaitCount);
            this.Controls.Add(this.LB_PW_Failure);
            this.Controls.Add(this.pb_RadarScreen);
            this.Controls.Add(this.LB_ReadyDrop);
            this.Controls.Add(this.btn_setMax);
            this.Controls.Add(this.btn_SetToMin);
            this.Controls.Add(this.pb_winLose);
            this.Controls.Add(this.LB_OceanView_MO);
            this.Controls.Add(this.LB_Rows_MinMax);
            this.Controls.Add(this.LB_OceanView);
            this.Controls.Add(this.LB_Cols_MinMax);
            this.Controls.Add(this.btn_Resize);
            this.Controls.Add(this.panel_Player_2);
            this.Controls.Add(this.TB_Rows);
            this.Controls.Add(this.TB_MessageToOpp);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.TB_ScreenMessage);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel_Players);
            this.Controls.Add(this.TB_Cols);
            this.Controls.Add(this.PB_Jet_3);
            this.Controls.Add(this.PB_Jet_2);
            this.Controls.Add(this.PB_Jet_1);
            this.Controls.Add(this.LB_Elapsed);
            this.Controls.Add(this.LB_Clock);
            this.Controls.Add(this.cb_TurnOffSound);
            this.Controls.Add(this.cb_ShowHitBoats);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.menuStrip1);
            this.ForeColor = System.Drawing.Color.Lime;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "BombTheBoatsForm";
            this.Text = "Bomb The Boats v:2.8 by SOLRENEX";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_RadarScreen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PB_Jet_1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PB_Jet_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PB_Jet_3)).EndInit();
            this.panel_Players.ResumeLayout(false);
            this.panel_Players.PerformLayout();
            this.panel_Player_2.ResumeLayout(false);
            this.panel_Player_2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_winLose)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Sponsor01)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Sponsor02)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Sponsor03)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Has no body; the size is read from the text only when the resize button is clicked.
        /// </summary>
        private void TB_Cols_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Has no body; rows are read together with the columns in btn_Resize_Click.
        /// </summary>
        private void TB_Rows_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Redraws the board at the size typed in the two boxes. It disposes of the old squares
        /// using the size in force, parses the new size into the globals, and either refuses it or
        /// rebuilds everything through initTheForm and recomputes the bomb budget. Only the visible
        /// controls for resizing call it, and SetupUpTheGame hides those in online games.
        /// </summary>
        private void btn_Resize_Click(object sender, EventArgs e)
        {
            // destroy the board 
            for (int i = 0; i < Class_Globals.Vars.board_Cols; i++)
            {
                for (int j = 0; j < Class_Globals.Vars.board_Rows; j++)
                {
                    // Disposing a control also removes it from the form's Controls, so the old
                    // squares leave the screen.
                    pb2d_BoardPics[i, j].Dispose();
                }
            }
            // a size that is no number reads as 0, and is refused below
            int.TryParse(TB_Cols.Text, out Class_Globals.Vars.board_Cols);
            int.TryParse(TB_Rows.Text, out Class_Globals.Vars.board_Rows);
            if (Class_Globals.Vars.board_Cols < Class_Globals.Vars.board_Cols_Min ||
                Class_Globals.Vars.board_Cols > Class_Globals.Vars.board_Cols_Max ||
                Class_Globals.Vars.board_Rows < Class_Globals.Vars.board_Rows_Min ||
                Class_Globals.Vars.board_Rows > Class_Globals.Vars.board_Rows_Max)
            {
                // The globals are put back below so the size in force stays the one that matches
                // the array.
                LB_SizeError.Text = "Invalid Size";
                LB_SizeError.BackColor = Color.Red;
                // keep the size of the squares just taken down, which the next draw takes down again
                Class_Globals.Vars.board_Cols = pb2d_BoardPics.GetLength(0);
                Class_Globals.Vars.board_Rows = pb2d_BoardPics.GetLength(1);
            }
            else
            {
                LB_SizeError.Text = "";
                LB_Results.Text = "Keeping shooting!  Bombs left: ";
                LB_Results.BackColor = SystemColors.Control;
                
                // Rebuilds the boats, the squares and the counters for the new size.
                initTheForm();

                LB_TorpedoesNeeded.Text = torpedoesNeeded.ToString();
                // Recomputed here because initTheForm built the squares before counting the boats;
                // a 10 × 10 board with 20 boat cells gets 100 / 2 + 20 = 70 bombs.
                roundsLeft = (positionsCreated / 2) + torpedoesNeeded;
                if (testMode)
                {
                    roundsLeft = testModeBombs;
                }

                LB_RoundsLeft.Text = roundsLeft.ToString();

            }
            // Hidden in both cases, since initTheForm showed it again.
            LB_Calculate.Visible = false;
        }

        /// <summary>
        /// Redraws at the smallest allowed size, following the same dispose, rebuild and recount
        /// steps as btn_Resize_Click but without parsing or range checks.
        /// </summary>
        private void btn_SetToMin_Click(object sender, EventArgs e)
        {
            // destory the old
            for (int i = 0; i < Class_Globals.Vars.board_Cols; i++)
            {
                for (int j = 0; j < Class_Globals.Vars.board_Rows; j++)
                {
                    pb2d_BoardPics[i, j].Dispose();
                }
            }

            // The global size must change before initTheForm, which builds the arrays from it, and
            // after the disposal loop, which needs the old size.
            Class_Globals.Vars.board_Cols = Class_Globals.Vars.board_Cols_Min;
            Class_Globals.Vars.board_Rows = Class_Globals.Vars.board_Rows_Min;
            LB_SizeError.Text = "";
            LB_Results.Text = "Keeping shooting!  Rounds left: ";
            LB_Results.BackColor = SystemColors.Control;
            initTheForm();

            LB_TorpedoesNeeded.Text = torpedoesNeeded.ToString();
            // Same budget formula as in btn_Resize_Click: half the squares plus one bomb per boat
            // cell, unless test mode overrides it.
            roundsLeft = (positionsCreated / 2) + torpedoesNeeded;
            if (testMode)
            {
                roundsLeft = testModeBombs;
            }
            LB_RoundsLeft.Text = roundsLeft.ToString();
            LB_Calculate.Visible = false;
        }

        /// <summary>
        /// Redraws at the largest allowed size with the same steps as btn_SetToMin_Click.
        /// </summary>
        private void btn_setMax_Click(object sender, EventArgs e)
        {
            // destory the old
            for (int i = 0; i < Class_Globals.Vars.board_Cols; i++)
            {
                for (int j = 0; j < Class_Globals.Vars.board_Rows; j++)
                {
                    pb2d_BoardPics[i, j].Dispose();
                }
            }

            Class_Globals.Vars.board_Cols = Class_Globals.Vars.board_Cols_Max;
            Class_Globals.Vars.board_Rows = Class_Globals.Vars.board_Rows_Max;
            LB_SizeError.Text = "";
            LB_Results.Text = "Keeping shooting!  Rounds left: ";
            LB_Results.BackColor = SystemColors.Control;
            initTheForm();

            LB_TorpedoesNeeded.Text = torpedoesNeeded.ToString();
            // With the largest board the budget grows with the square count, at half a bomb per
            // square plus one per boat cell.
            roundsLeft = (positionsCreated / 2) + torpedoesNeeded;
            if (testMode)
            {
                roundsLeft = testModeBombs;
            }
            LB_RoundsLeft.Text = roundsLeft.ToString();
            LB_Calculate.Visible = false;
        }
        /// <summary>
        /// Reveals the board being bombed at game end by walking every cell once. Untouched boat
        /// parts, misses and jets get a background picture; hit parts get the hit picture in front,
        /// which hides the background, so for squares already showing a miss or jet picture only
        /// the background changes.
        /// </summary>
        private void ShowBoats()
        {
            for (int i = 0; i < Class_Globals.Vars.board_Cols; i++)
            {
                for (int j = 0; j < Class_Globals.Vars.board_Rows; j++)
                {
                    switch (sa2d_Board_Veh_Stats[i, j])
                    {
                        case "MIS": { pb2d_BoardPics[i, j].BackgroundImage = Properties.Resources.SquareMissed; break; }
                        case "J1": { pb2d_BoardPics[i, j].BackgroundImage = Properties.Resources.SquareMasterJetDown; break; }
                        case "J2": { pb2d_BoardPics[i, j].BackgroundImage = Properties.Resources.SquareMasterJetDown; break; }
                        case "J3": { pb2d_BoardPics[i, j].BackgroundImage = Properties.Resources.SquareMasterJetDown; break; }
                        case "MD": { pb2d_BoardPics[i, j].BackgroundImage = Properties.Resources.SquareShipMid; break; }
                        case "FU": { pb2d_BoardPics[i, j].BackgroundImage = Properties.Resources.SquareShipF_Up; break; }
                        case "FD": { pb2d_BoardPics[i, j].BackgroundImage = Properties.Resources.SquareShipF_Down; break; }
                        case "FL": { pb2d_BoardPics[i, j].BackgroundImage = Properties.Resources.SquareShipF_Left; break; }
                        case "FR": { pb2d_BoardPics[i, j].BackgroundImage = Properties.Resources.SquareShipF_Right; break; }
                    }

                    // A separate switch because hit codes set the front image while the codes
                    // above set the background.
                    switch (sa2d_Board_Veh_Stats[i, j])
                    {
                        case "MD_H": { pb2d_BoardPics[i, j].Image = Properties.Resources.SquareShipMHit; break; }
                        case "FU_H": { pb2d_BoardPics[i, j].Image = Properties.Resources.SquareShipF_UHit; break; }
                        case "FD_H": { pb2d_BoardPics[i, j].Image = Properties.Resources.SquareShipF_DHit; break; }
                        case "FL_H": { pb2d_BoardPics[i, j].Image = Properties.Resources.SquareShipF_LHit; break; }
                        case "FR_H": { pb2d_BoardPics[i, j].Image = Properties.Resources.SquareShipF_RHit; break; }
                    }
                }
            }

        }
        /// <summary>
        /// Draws the player's own ocean from sa2d_Board_Veh_Stats_MO: boats and water codes go to
        /// the background, hits to the front. Its squares are disabled, so this view never takes
        /// clicks.
        /// </summary>
        private void ShowBoats_MO()
        {
            for (int i = 0; i < Class_Globals.Vars.board_Cols; i++)
            {
                for (int j = 0; j < Class_Globals.Vars.board_Rows; j++)
                {
                    switch (sa2d_Board_Veh_Stats_MO[i, j])
                    {
                        case "MIS": { pb2d_BoardPics_MO[i, j].BackgroundImage = Properties.Resources.SquareMissed; break; }
                        case "J1": { pb2d_BoardPics_MO[i, j].BackgroundImage = Properties.Resources.SquareMasterJetDown; break; }
                        case "J2": { pb2d_BoardPics_MO[i, j].BackgroundImage = Properties.Resources.SquareMasterJetDown; break; }
                        case "J3": { pb2d_BoardPics_MO[i, j].BackgroundImage = Properties.Resources.SquareMasterJetDown; break; }
                        case "MD": { pb2d_BoardPics_MO[i, j].BackgroundImage = Properties.Resources.SquareShipMid; break; }
                        case "FU": { pb2d_BoardPics_MO[i, j].BackgroundImage = Properties.Resources.SquareShipF_Up; break; }
                        case "FD": { pb2d_BoardPics_MO[i, j].BackgroundImage = Properties.Resources.SquareShipF_Down; break; }
                        case "FL": { pb2d_BoardPics_MO[i, j].BackgroundImage = Properties.Resources.SquareShipF_Left; break; }
                        case "FR": { pb2d_BoardPics_MO[i, j].BackgroundImage = Properties.Resources.SquareShipF_Right; break; }
                    }

                    switch (sa2d_Board_Veh_Stats_MO[i, j])
                    {
                        case "MD_H": { pb2d_BoardPics_MO[i, j].Image = Properties.Resources.SquareShipMHit; break; }
                        case "FU_H": { pb2d_BoardPics_MO[i, j].Image = Properties.Resources.SquareShipF_UHit; break; }
                        case "FD_H": { pb2d_BoardPics_MO[i, j].Image = Properties.Resources.SquareShipF_DHit; break; }
                        case "FL_H": { pb2d_BoardPics_MO[i, j].Image = Properties.Resources.SquareShipF_LHit; break; }
                        case "FR_H": { pb2d_BoardPics_MO[i, j].Image = Properties.Resources.SquareShipF_RHit; break; }
                    }
                }
            }

        }
        /// <summary>
        /// Runs once a second. It updates the clock and, online, watches the shared statuses: a
        /// Winner status ends polling and shows the result; while this player waits for the
        /// opponent it polls the database every third tick and hands the turn back when the
        /// statuses flip. Last it plays a sonar ping every third tick unless sound is off.
        /// </summary>
        private void timer_Clock_Tick(object sender, EventArgs e)
        {
            // The clock counts ticks, so it shows whole seconds since initTheForm last reset it.
            countSecond++;
            LB_Clock.Text = countSecond.ToString();

            // Nothing in this block runs against the computer, so the offline game never polls the
            // database.
            if (bPlayingOnline)
            {
                // we create a local counter that gets triggered to check the database... ie. every 3 seconds check database
                if (!bStopChecking)
                {
                    // time to stop checking
                    if (iCountInquirysPerformed > iCountInquirysStop)
                    {
                        // Took too long
                        LB_PW_Failure.Text = "Time elapsed no longer playing game, please close!";
                        // Polling and pinging are switched off while the modal box is open, since
                        // the box's message loop can still deliver timer ticks.
                        LB_WaitCount.Visible = false;
                        bStopChecking = true;
                        bPlayPing = false;

                        MessageBox.Show("Click to Continue Waiting!");

                        // Clearing the count gives the player another full timeout of waiting
                        // after the box is closed.
                        iCountInquirysPerformed = 0;
                        LB_PW_Failure.Text = "Waiting Continued...          ";
                        LB_WaitCount.Visible = true;
                        TB_ScreenMessage.Enabled = false;
                        TB_MessageToOpp.Enabled  = false;

                        bStopChecking = false;
                        bPlayPing = true;
                    }

                    // did we Lose
                    if (Class_Globals.Vars.sg_P1_GameStatus == Class_Globals.Vars.sg_StatusLit_Winner ||
                        Class_Globals.Vars.sg_P2_GameStatus == Class_Globals.Vars.sg_StatusLit_Winner)
                    {
                            // A winner status of either player means the game has ended; this
                            // player's own ocean is reloaded to show the opponent's last shots
                            // before the result.
                            LookForOceanLayout_MO();
                            if (!bOceanFound)
                            {
                                // need to initialize it
                                LB_PW_Failure.Text = "My Ocean Not Setup!...yikes";

                            }
                            else
                            {
                                ShowBoats_MO();
                                LB_ReadyDrop.Visible = true;
                                LB_WaitCount.Visible = false;
                                iCountInquirysPerformed = 0;
                                LB_PW_Failure.Text = "";
                                TB_ScreenMessage.Enabled = true;
                               pb_RadarScreen.Visible = true;

                               // Stops all further polling; the winner statuses would otherwise
                               // match again on every tick.
                               bStopChecking = true;

                                // This player won only when the winning status belongs to the slot
                                // whose name matches the signed-in name; every other case below is
                                // treated as a loss.
                                if (Class_Globals.Vars.sg_P1_GameStatus == Class_Globals.Vars.sg_StatusLit_Winner && Class_Globals.Vars.sg_P1_ID == Class_Globals.Vars.sg_PlayerUserName)
                                {
                                    TB_ScreenMessage.Enabled = false;
                                    ShowBoats();
                                    LB_PW_Failure.Text = "GAME OVER!  You Won!   ";
                                    LB_ReadyDrop.Visible = false;
                                    pb_winLose.BackgroundImage = Properties.Resources.SmileyHappy;
                                    pb_winLose.Visible = true;
                                    TB_ScreenMessage.Enabled = false;
                                    TB_MessageToOpp.Enabled  = false;
                                    pb_RadarScreen.Visible   = true;
                                }
                                else
                                {
                                    if (Class_Globals.Vars.sg_P2_GameStatus == Class_Globals.Vars.sg_StatusLit_Winner && Class_Globals.Vars.sg_P2_ID == Class_Globals.Vars.sg_PlayerUserName)
                                    {
                                        TB_ScreenMessage.Enabled = false;
                                        ShowBoats();
                                        LB_PW_Failure.Text = "GAME OVER!  You Won!   ";
                                        LB_ReadyDrop.Visible = false;
                                        pb_winLose.BackgroundImage = Properties.Resources.SmileyHappy;
                                        pb_winLose.Visible = true;
                                        TB_ScreenMessage.Enabled = false;
                                        TB_MessageToOpp.Enabled  = false;
                                        pb_RadarScreen.Visible   = true;
                                    }
                                    else
                                    {
                                        // The opponent holds the winning status, so the board is
                                        // revealed and the loss shown.
                                        TB_ScreenMessage.Enabled = false;
                                        ShowBoats();
                                        LB_PW_Failure.Text = "GAME OVER - You Lost!";
                                        pb_winLose.BackgroundImage = Properties.Resources.SmileySad;
                                        pb_winLose.Visible = true;
                                        TB_ScreenMessage.Enabled = false;
                                        TB_MessageToOpp.Enabled = false;
                                        pb_RadarScreen.Visible = true;
                                    }
                                }
                            }

                    }
                    // Are we waiting on an opponents response
                    if (Class_Globals.Vars.sg_P1_ID == Class_Globals.Vars.sg_PlayerUserName)
                    {
                        // Opponents boats get read
                        if (
                            (
                                Class_Globals.Vars.sg_P1_GameStatus == Class_Globals.Vars.sg_StatusLit_Played ||
                                Class_Globals.Vars.sg_P1_GameStatus == Class_Globals.Vars.sg_StatusLit_Requested)
                            &&
                            Class_Globals.Vars.sg_P2_GameStatus == Class_Globals.Vars.sg_StatusLit_ResponseNeeded)
                        {
                            // Counts ticks while this player, as player 1, waits; the database is
                            // polled on every third tick.
                            iCountInquiry++;
                            if (iCountInquiry >= iCountInquiryDoNow)
                            {
                                // its time to check
                                CheckForResponse();
                                // Reset after each poll, so the next poll again comes three ticks
                                // later.
                                iCountInquiry = 0;   // reset this

                                // The statuses have flipped to this player's turn: the opponent
                                // has fired, so the own ocean is reloaded to show that shot and
                                // the drop prompt returns.
                                if (Class_Globals.Vars.sg_P1_GameStatus == Class_Globals.Vars.sg_StatusLit_ResponseNeeded &&
                                    Class_Globals.Vars.sg_P2_GameStatus == Class_Globals.Vars.sg_StatusLit_Played)
                                {
                                    LookForOceanLayout_MO();
                                    if (!bOceanFound)
                                    {
                                        // need to initialize it
                                        LB_PW_Failure.Text = "My Ocean Not Setup!...yikes";

                                    }
                                    else
                                    {
                                        ShowBoats_MO();
                                        LB_ReadyDrop.Visible = true;
                                        LB_WaitCount.Visible = false;
                                        iCountInquirysPerformed = 0;
                                        LB_PW_Failure.Text = "";
                                        TB_ScreenMessage.Enabled = true;
                                       pb_RadarScreen.Visible = true;
                                        // These short pauses block the UI thread for 100 ms on
                                        // each side of the sound.
                                        System.Threading.Thread.Sleep(100);
                                        Stream wavStream = Properties.Resources.ChamberingARound;
                                        SoundPlayer player1 = new SoundPlayer(wavStream);
                                        player1.Play();
                                        System.Threading.Thread.Sleep(100);
                                    }
                                }
                            }
                        }
                    }
                    // Same waiting logic for player 2, with the two statuses swapped.
                    if (Class_Globals.Vars.sg_P2_ID == Class_Globals.Vars.sg_PlayerUserName)
                    {  // Im player 2

                        if ((Class_Globals.Vars.sg_P2_GameStatus == Class_Globals.Vars.sg_StatusLit_Played ||
                            Class_Globals.Vars.sg_P2_GameStatus == Class_Globals.Vars.sg_StatusLit_Requested) &&
                            Class_Globals.Vars.sg_P1_GameStatus == Class_Globals.Vars.sg_StatusLit_ResponseNeeded)
                        {
                            iCountInquiry++;
                            if (iCountInquiry >= iCountInquiryDoNow)
                            {
                                // its time to check
                                CheckForResponse();
                                iCountInquiry = 0;   // reset this

                                if (Class_Globals.Vars.sg_P2_GameStatus == Class_Globals.Vars.sg_StatusLit_ResponseNeeded &&
                                    Class_Globals.Vars.sg_P1_GameStatus == Class_Globals.Vars.sg_StatusLit_Played)
                                {
                                    LookForOceanLayout_MO();
                                    if (!bOceanFound)
                                    {
                                        // need to initialize it
                                        LB_PW_Failure.Text = "My Ocean Not Setup!...yikes";

                                    }
                                    else
                                    {
                                        ShowBoats_MO();
                                        LB_ReadyDrop.Visible = true;
                                        LB_WaitCount.Visible = false;
                                        iCountInquirysPerformed = 0;
                                        LB_PW_Failure.Text = "";
                                        TB_ScreenMessage.Enabled = true;
                                        pb_RadarScreen.Visible = true;
                                        System.Threading.Thread.Sleep(100);
                                        Stream wavStream = Properties.Resources.ChamberingARound;
                                        SoundPlayer player1 = new SoundPlayer(wavStream);
                                        player1.Play();
                                        System.Threading.Thread.Sleep(100);
                                    }
                                }
                            }
                        }

                    }
                }
            }
            // do some sonar here
            if (bPlayPing)
            {
                // The ping counter only runs while sound is on, so ticking the box also pauses the
                // sonar rhythm.
                if (!cb_TurnOffSound.Checked)
                {
                   
                    iSonarCnt++;
                    // Fires on every third tick: the counter goes 1, 2, 3 and then back to 0.
                    if (iSonarCnt > 2)
                    {
                        iSonarCnt = 0;
                        try
                        {
                            Stream stream = Properties.Resources.Sonar4;
                            SoundPlayer wavPlayer = new SoundPlayer(stream);
                            wavPlayer.Play();
                        }

                        catch (Exception ex)
                        {
                            LB_PW_Failure.Text = "Error: Play wav " + ex.ToString();
                        }
                    }

                }

            }
            // Stops the clock once the flag is set; the flag only changes here in its declaration.
            if (bTimeToStopClock)
            {
                timer_Clock.Stop();
            }

        }
        /// <summary>
        /// Loads this player's own board row into the board being bombed. Player 1 reads
        /// BTB_Player_1_Boards and player 2 reads BTB_Player_2_Boards, keyed by both user names and
        /// type 'VEH'. Each row supplies the opponent's message and a '^' separated list of cell
        /// codes, which rebuilds the grid and the pictures of shots already fired. A failure at any
        /// step ends up as text in LB_PW_Failure.
        /// </summary>
        private void LookForOceanLayout()
        {
            // Clearing first lets the checks below use empty text to mean that the connection
            // opened.
            LB_PW_Failure.Text = "";
            Class_GetConnectInfo myConnectInfo = new Class_GetConnectInfo();
            myConnectInfo.Get_Vars();
            // The connection settings come from Class_GetConnectInfo, read fresh on each call.
            SqlConnection conn = new SqlConnection(@"user id=" + myConnectInfo.My_SQL_AdminUserID
                                                  + @"; password=" + myConnectInfo.My_SQL_Password
                                                  + @"; server=" + myConnectInfo.My_SQL_Server
                                                  + @";Trusted_Connection=" + myConnectInfo.My_SQL_Trusted
                                                  + @"; database=" + myConnectInfo.My_SQL_DataBaseName
                                                  + @"; connection timeout=" + myConnectInfo.My_SQL_TimeOut);

            try
            {
                conn.Open();
            }
            catch (Exception ex)
            {
                LB_PW_Failure.Text = "Error: Open BTB " + ex.ToString();

            }
            if (LB_PW_Failure.Text == "")
            {
                try
                {
                    SqlDataReader myReader = null;
                    SqlCommand myCommand;
                    // Each player's own row holds the ocean that player bombs, so the table
                    // follows this player's slot.
                    if (Class_Globals.Vars.sg_P1_ID == Class_Globals.Vars.sg_PlayerUserName)
                    {
                        string sqlCommand = "select * from BTB_Player_1_Boards where P1_ID_UserName = @P1_ID" +
                            " and P1_P2_UserName = @P2_ID and P1_Type = 'VEH'";
                        myCommand = new SqlCommand(sqlCommand, conn);
                        // A null value would leave the SQL parameter without a value, so a missing
                        // name is sent as an empty string.
                        myCommand.Parameters.AddWithValue("@P1_ID", Class_Globals.Vars.sg_P1_ID ?? "");
                        myCommand.Parameters.AddWithValue("@P2_ID", Class_Globals.Vars.sg_P2_ID ?? "");

                        myReader = myCommand.ExecuteReader();
                        // More than one matching row would be loaded one after another, and the
                        // last one wins.
                        while (myReader.Read())
                        {
                            bOceanFound = true;
                            LB_MessageIsTo.Text = "Message From " + Class_Globals.Vars.sg_P2_ID;
                            TB_ScreenMessage.Text = myReader["P1_Message"].ToString();
                            TB_ScreenMessage.Size = new Size(580, 58);
                            TB_ScreenMessage.Visible = true;
                            TB_ScreenMessage.Enabled  = true;
                            // Set only after the text is assigned, so that assignment's
                            // TextChanged event leaves the message box in place.
                            bTB_ScreenMessageLoaded = true;
                            string sa = myReader["P1_StringArray"].ToString();
                            // SendMyPlayToOpponent ends every cell with '^', so the split gives
                            // one empty element more than there are cells.
                            string[] words = sa.Split('^');
                            int i2 = 0;
                            for (int i = 0; i < Class_Globals.Vars.board_Cols; i++)
                            {
                                for (int j = 0; j < Class_Globals.Vars.board_Rows; j++)
                                {

                                    // Cells are read column by column: with 12 rows, cell (2,5) is
                                    // element 2 × 12 + 5 = 29. A list with fewer elements than
                                    // cells throws inside this loop and lands in the catch below.
                                    sa2d_Board_Veh_Stats[i, j] = words[i2];
                                    i2++;
                                    // Water cells keep the default square picture; only cells with
                                    // a code need redrawing.
                                    if (sa2d_Board_Veh_Stats[i, j] != "" && sa2d_Board_Veh_Stats[i, j] != null)
                                    {
                                        ReBuildBoardPics(i, j);
                                    }
                                }
                            }
                            // This player has already fired and is waiting, so the message boxes
                            // are locked and the last shot result is shown.
                            if (Class_Globals.Vars.sg_P1_GameStatus == Class_Globals.Vars.sg_StatusLit_Played)
                            {

                                if (LB_PW_Failure.Text == "")
                                {
                                    LB_PW_Failure.Text = sHoldClickResult + "... Waiting Response!       ";
                                    TB_ScreenMessage.Enabled = false;
                                    TB_MessageToOpp.Enabled = false;
                                     pb_RadarScreen.Visible = true;
                                }
                            }

                            // The window size is set back to the fixed game size after each row is
                            // applied.
                            AutoScaleBaseSize = new Size(5, 13);
                            ClientSize = new Size(iTotalFormWidth, iTotalFormHeight);
                        }


                    }
                    else
                    {
                        // Player 2 reads its own table with the parameters in the matching
                        // columns.
                        string sqlCommand = "select * from BTB_Player_2_Boards where P2_ID_UserName = @P2_ID" +
                            " and P2_P1_UserName = @P1_ID and P2_Type = 'VEH'";
                        myCommand = new SqlCommand(sqlCommand, conn);
                        myCommand.Parameters.AddWithValue("@P2_ID", Class_Globals.Vars.sg_P2_ID ?? "");
                        myCommand.Parameters.AddWithValue("@P1_ID", Class_Globals.Vars.sg_P1_ID ?? "");

                        myReader = myCommand.ExecuteReader();
                        while (myReader.Read())
                        {
                            bOceanFound = true;
                            LB_MessageIsTo.Text = "Message From " + Class_Globals.Vars.sg_P1_ID;
                            TB_ScreenMessage.Text = myReader["P2_Message"].ToString();
                            TB_ScreenMessage.Size = new Size(580, 58);
                            TB_ScreenMessage.Visible = true;
                            TB_ScreenMessage.Enabled  = true;
                            bTB_ScreenMessageLoaded = true;
                            string sa = myReader["P2_StringArray"].ToString();
                            string[] words = sa.Split('^');
                            int i2 = 0;
                            for (int i = 0; i < Class_Globals.Vars.board_Cols; i++)
                            {
                                for (int j = 0; j < Class_Globals.Vars.board_Rows; j++)
                                {

                                    sa2d_Board_Veh_Stats[i, j] = words[i2];
                                    i2++;
                                    if (sa2d_Board_Veh_Stats[i, j] != "" && sa2d_Board_Veh_Stats[i, j] != null)
                                    {
                                        ReBuildBoardPics(i, j);
                                    }
                                }
                            }
                            if (Class_Globals.Vars.sg_P2_GameStatus == Class_Globals.Vars.sg_StatusLit_Played)
                            {

                                if (LB_PW_Failure.Text == "")
                                {
                                    LB_PW_Failure.Text = sHoldClickResult + "... Waiting Response!     ";
                                    TB_ScreenMessage.Enabled = false;
                                    TB_MessageToOpp.Enabled  = false;
                                    pb_RadarScreen.Visible   = true;
                                }
                            }

                            AutoScaleBaseSize = new Size(5, 13);
                            ClientSize = new Size(iTotalFormWidth, iTotalFormHeight);
                        }


                    }
                }
                catch (Exception ex)
                {
                    // Any read or parse failure lands here and locks play through LB_PW_Failure.
                    LB_PW_Failure.Text = "ERROR: (LookForOceanLayout) Read of BTB_Player_..." + Class_Globals.Vars.sg_PlayerUserName + ": " + ex.ToString();
                }
                finally
                {
                    // Disposing closes the connection and the open reader's session with it.
                    conn.Dispose();
                }
            }
        }
        /// <summary>
        /// Loads the player's own ocean from the other player's board row: a player-2 session reads
        /// BTB_Player_1_Boards and a player-1 session reads BTB_Player_2_Boards, since that row
        /// holds the shots fired at this player. The '^' list is parsed in the same
        /// column-by-column order as in LookForOceanLayout, and ReBuildBoardPics_MO draws the shot
        /// squares. Unlike LookForOceanLayout it leaves messages and statuses untouched.
        /// </summary>
        private void LookForOceanLayout_MO()
        {
            LB_PW_Failure.Text = "";
            Class_GetConnectInfo myConnectInfo = new Class_GetConnectInfo();
            myConnectInfo.Get_Vars();
            SqlConnection conn = new SqlConnection(@"user id=" + myConnectInfo.My_SQL_AdminUserID
                                                  + @"; password=" + myConnectInfo.My_SQL_Password
                                                  + @"; server=" + myConnectInfo.My_SQL_Server
                                                  + @";Trusted_Connection=" + myConnectInfo.My_SQL_Trusted
                                                  + @"; database=" + myConnectInfo.My_SQL_DataBaseName
                                                  + @"; connection timeout=" + myConnectInfo.My_SQL_TimeOut);

            try
            {
                conn.Open();
            }
            catch (Exception ex)
            {
                LB_PW_Failure.Text = "Error: Open BTB " + ex.ToString();

            }
            if (LB_PW_Failure.Text == "")
            {
                try
                {
                    SqlDataReader myReader = null;
                    SqlCommand myCommand;
                    // The branch is the reverse of LookForOceanLayout's, so each session reads the
                    // row the opponent writes.
                    if (Class_Globals.Vars.sg_P2_ID == Class_Globals.Vars.sg_PlayerUserName)
                    {
                        string sqlCommand = "select * from BTB_Player_1_Boards where P1_ID_UserName = @P1_ID" +
                            " and P1_P2_UserName = @P2_ID and P1_Type = 'VEH'";
                        myCommand = new SqlCommand(sqlCommand, conn);
                        myCommand.Parameters.AddWithValue("@P1_ID", Class_Globals.Vars.sg_P1_ID ?? "");
                        myCommand.Parameters.AddWithValue("@P2_ID", Class_Globals.Vars.sg_P2_ID ?? "");

                        myReader = myCommand.ExecuteReader();
                        while (myReader.Read())
                        {
                            bOceanFound = true;
                            string sa = myReader["P1_StringArray"].ToString();

                            string[] words = sa.Split('^');
                            int i2 = 0;
                            for (int i = 0; i < Class_Globals.Vars.board_Cols; i++)
                            {
                                for (int j = 0; j < Class_Globals.Vars.board_Rows; j++)
                                {
                                    sa2d_Board_Veh_Stats_MO[i, j] = words[i2];
                                    i2++;
                                    if (sa2d_Board_Veh_Stats_MO[i, j] != "" && sa2d_Board_Veh_Stats_MO[i, j] != null)
                                    {
                                        // Only shot codes change the picture here; ShowBoats_MO
                                        // draws the boats afterwards.
                                        ReBuildBoardPics_MO(i, j);
                                    }
                                }
                            }

                            AutoScaleBaseSize = new Size(5, 13);
                            ClientSize = new Size(iTotalFormWidth, iTotalFormHeight);
                        }


                    }
                    else
                    {
                        string sqlCommand = "select * from BTB_Player_2_Boards where P2_ID_UserName = @P2_ID" +
                            " and P2_P1_UserName = @P1_ID and P2_Type = 'VEH'";
                        myCommand = new SqlCommand(sqlCommand, conn);
                        myCommand.Parameters.AddWithValue("@P2_ID", Class_Globals.Vars.sg_P2_ID ?? "");
                        myCommand.Parameters.AddWithValue("@P1_ID", Class_Globals.Vars.sg_P1_ID ?? "");

                        myReader = myCommand.ExecuteReader();
                        while (myReader.Read())
                        {
                            bOceanFound = true;
                            string sa = myReader["P2_StringArray"].ToString();

                            string[] words = sa.Split('^');
                            int i2 = 0;
                            for (int i = 0; i < Class_Globals.Vars.board_Cols; i++)
                            {
                                for (int j = 0; j < Class_Globals.Vars.board_Rows; j++)
                                {
                                    sa2d_Board_Veh_Stats_MO[i, j] = words[i2];
                                    i2++;
                                    if (sa2d_Board_Veh_Stats_MO[i, j] != "" && sa2d_Board_Veh_Stats_MO[i, j] != null)
                                    {
                                        ReBuildBoardPics_MO(i, j);
                                    }
                                }
                            }

                            AutoScaleBaseSize = new Size(5, 13);
                            ClientSize = new Size(iTotalFormWidth, iTotalFormHeight);
                        }


                    }
                }
                catch (Exception ex)
                {
                    LB_PW_Failure.Text = "ERROR: (LookForOceanLayout) Read of BTB_Player_..." + Class_Globals.Vars.sg_PlayerUserName + ": " + ex.ToString();
                }
                finally
                {
                    conn.Dispose();
                }
            }
        }
        /// <summary>
        /// Adds one to torpedoesNeeded for every boat cell not yet hit and shows the total. It adds
        /// to the current value, so callers zero it first, as initTheForm does. Boats of lengths 2,
        /// 3 and 5 across and 4, 4 and 2 down give 20.
        /// </summary>
        private void CountTorpsNeeded()
        {
            for (int i = 0; i < Class_Globals.Vars.board_Cols; i++)
            {
                for (int j = 0; j < Class_Globals.Vars.board_Rows; j++)
                {
                    if (
                        sa2d_Board_Veh_Stats[i, j] == "FU" ||
                        sa2d_Board_Veh_Stats[i, j] == "MD" ||
                        sa2d_Board_Veh_Stats[i, j] == "FD" ||
                        sa2d_Board_Veh_Stats[i, j] == "FL" ||
                        sa2d_Board_Veh_Stats[i, j] == "FR"
                        )
                    {
                        // Hit cells carry the "_H" suffix and don't match, so a reloaded board
                        // counts only the boat cells still standing.
                        torpedoesNeeded++;
                    }
                }
            }
            LB_TorpedoesNeeded.Text = torpedoesNeeded.ToString();
        }

        /// <summary>
        /// Once the opponent's message has been loaded, the first edit the player makes swaps the
        /// read-only view for the reply box, which gets the same larger size.
        /// </summary>
        private void TB_ScreenMessage_TextChanged(object sender, EventArgs e)
        {
            if (bTB_ScreenMessageLoaded)
            {
                TB_MessageToOpp.Visible  = true;
                TB_ScreenMessage.Visible = false;
                TB_MessageToOpp.Size = new System.Drawing.Size(580, 58);
                LB_MessageIsTo.Visible = false;
            }
        }

        /// <summary>
        /// Sends this player's move to the database. It writes the grid as a '^' list, the reply
        /// message and the time into this player's board row, records a win and a loss in
        /// Games_Statistics when this player's status is Winner, and writes both statuses to
        /// Games_Control. All writes share one transaction that is committed only when nothing
        /// failed, so the other player never sees the board without the statuses. The timer's
        /// polling then watches for the answer.
        /// </summary>
        private void SendMyPlayToOpponent()
        {
            bool openIt = true;

            // Cells are written column by column with a '^' after each, and null cells become
            // empty fields: a 2 × 2 board with FU at (0,0) and FD at (0,1) gives "FU^FD^^^".
            string aString = "";
            for (int i = 0; i < Class_Globals.Vars.board_Cols; i++)
            {
                for (int i2 = 0; i2 < Class_Globals.Vars.board_Rows; i2++)
                {
                    aString = aString + sa2d_Board_Veh_Stats[i, i2] + '^';
                }
            }

            // The main connection carries the transaction; a second one below runs the plain
            // reads.
            Class_GetConnectInfo myConnectInfo = new Class_GetConnectInfo();
            myConnectInfo.Get_Vars();
            SqlConnection conn = new SqlConnection(@"user id=" + myConnectInfo.My_SQL_AdminUserID
                                                  + @"; password=" + myConnectInfo.My_SQL_Password
                                                  + @"; server=" + myConnectInfo.My_SQL_Server
                                                  + @";Trusted_Connection=" + myConnectInfo.My_SQL_Trusted
                                                  + @"; database=" + myConnectInfo.My_SQL_DataBaseName
                                                  + @"; connection timeout=" + myConnectInfo.My_SQL_TimeOut);

            if (openIt)
            {
                // Open the UPDATE db
                SqlConnection conn_Update = new SqlConnection(@"user id=" + myConnectInfo.My_SQL_AdminUserID
                                                    + @"; password=" + myConnectInfo.My_SQL_Password
                                                    + @"; server=" + myConnectInfo.My_SQL_Server
                                                    + @";Trusted_Connection=" + myConnectInfo.My_SQL_Trusted
                                                    + @"; database=" + myConnectInfo.My_SQL_DataBaseName
                                                    + @"; connection timeout=" + myConnectInfo.My_SQL_TimeOut);
                // Both connections must open; a failure skips every write and leaves the error in
                // LB_PW_Failure.
                try
                {
                    conn.Open();
                    conn_Update.Open();
                }
                catch (Exception ex)
                {
                    LB_PW_Failure.Text = "Error: " + ex.ToString();
                    openIt = false;
                }
                // closing the connections rolls back a transaction that was not committed
                using (conn)
                using (conn_Update)
                if (openIt)
                {
                    // Records whether player 1, not necessarily this player, already has a
                    // statistics row, which decides between update and insert later.
                    bool didIWinStats = false;
                    string sqlCommand = "select Stats_UserName from Games_Statistics  where " +
                                        "(Stats_UserName = @UserName  and "
                                              + "Stats_Game_ID = 'BombBoats')";

                    SqlCommand myCommand = new SqlCommand(sqlCommand, conn_Update);
                    myCommand.Parameters.AddWithValue("@UserName", Class_Globals.Vars.sg_P1_ID ?? "");
                    // Only the presence of a row matters, so the reader is closed right after
                    // HasRows is checked.
                    using (SqlDataReader myReader = myCommand.ExecuteReader())
                    {
                        if (myReader.HasRows)
                        {
                            didIWinStats = true;
                            myReader.Close();
                            myReader.Dispose();
                        }
                        else
                        {
                            didIWinStats = false;
                            myReader.Close();
                            myReader.Dispose();
                        }
                    }
                    // The same check for player 2.
                    bool didOppWinStats = false;
                    sqlCommand = "select Stats_UserName from Games_Statistics  where " +
                                        "(Stats_UserName = @UserName  and "
                                              + "Stats_Game_ID = 'BombBoats')";

                    myCommand = new SqlCommand(sqlCommand, conn_Update);
                    myCommand.Parameters.AddWithValue("@UserName", Class_Globals.Vars.sg_P2_ID ?? "");
                    using (SqlDataReader myReader = myCommand.ExecuteReader())
                    {
                        if (myReader.HasRows)
                        {
                            didOppWinStats = true;
                            myReader.Close();
                            myReader.Dispose();
                        }
                        else
                        {
                            didOppWinStats = false;
                            myReader.Close();
                            myReader.Dispose();
                        }
                    }

                    try
                    {
                        SqlCommand command = conn.CreateCommand();
                        // Every write below joins this transaction, so the board, the statistics
                        // and the statuses are committed together or not at all.
                        SqlTransaction transaction = conn.BeginTransaction("Game_Transaction");
                        command.Connection = conn;
                        command.Transaction = transaction;

                        DateTime now = System.DateTime.Now.ToLocalTime();

                        // An empty reply box takes the text currently shown, so the message column
                        // is not overwritten with nothing.
                        if (TB_MessageToOpp.Text.Length == 0)
                        {
                            TB_MessageToOpp.Text = TB_ScreenMessage.Text;
                        }
                        // Player 1 writes its own board row; the WHERE clause matches on both
                        // names and type 'VEH'.
                        if (Class_Globals.Vars.sg_P1_ID == Class_Globals.Vars.sg_PlayerUserName)
                        {  // This is player 1
                            command.Parameters.Clear();
                            command.CommandText =
                           "UPDATE BTB_Player_1_Boards Set P1_Message = @Message" +
                           ", P1_StringArray = @StringArray" +
                           ", P1_Last_UpDt = @Now" +
                           "  where (P1_ID_UserName = @P1_ID" +
                           " and P1_P2_UserName = @P2_ID" +
                           " and P1_Type = 'VEH')";
                            command.Parameters.AddWithValue("@Message", TB_MessageToOpp.Text);
                            command.Parameters.AddWithValue("@StringArray", aString);
                            command.Parameters.AddWithValue("@Now", now);
                            command.Parameters.AddWithValue("@P1_ID", Class_Globals.Vars.sg_P1_ID ?? "");
                            command.Parameters.AddWithValue("@P2_ID", Class_Globals.Vars.sg_P2_ID ?? "");
                            command.ExecuteNonQuery();

                            // This player won, so player 1 gets a win and player 2 a loss; a row
                            // that doesn't exist yet is inserted with that single result.
                            if (Class_Globals.Vars.sg_P1_GameStatus == Class_Globals.Vars.sg_StatusLit_Winner)
                            {
                                try
                                {
                                    command.Parameters.Clear();
                                    // didIWinStats came from the read on the other connection,
                                    // before this transaction began.
                                    if (didIWinStats)
                                    {
                                        command.CommandText =
                                            " UPDATE Games_Statistics Set Stats_GamesWon = Stats_GamesWon + 1, " +
                                                "Stats_LastUpDt_Date = @Now" +
                                            "  where (Stats_UserName = @UserName" +
                                            " and Stats_Game_ID = 'BombBoats')";
                                    }
                                    else
                                    {
                                        command.CommandText =
                                            "insert into Games_Statistics (Stats_Game_ID,Stats_UserName,Stats_GamesWon," +
                                            "Stats_GamesLost, Stats_Create_Date, Stats_LastUpDt_Date) " +
                                            "values('BombBoats', " +
                                            "@UserName,  1,  0, @Now, @Now) ";
                                    }
                                    command.Parameters.AddWithValue("@UserName", Class_Globals.Vars.sg_P1_ID ?? "");
                                    command.Parameters.AddWithValue("@Now", now);
                                    command.ExecuteNonQuery();

                                    command.Parameters.Clear();
                                    if (didOppWinStats)
                                    {
                                        command.CommandText =
                                            "UPDATE Games_Statistics Set Stats_GamesLost = Stats_GamesLost + 1, " +
                                            "Stats_LastUpDt_Date = @Now" +
                                            "  where (Stats_UserName = @UserName" +
                                            "  and Stats_Game_ID = 'BombBoats')";
                                    }
                                    else
                                    {
                                        command.CommandText =
                                        "insert into Games_Statistics (Stats_Game_ID,Stats_UserName,Stats_GamesWon," +
                                        "Stats_GamesLost, Stats_Create_Date, Stats_LastUpDt_Date) " +
                                        "values('BombBoats', " +
                                        "@UserName,  0,  1, @Now, @Now) ";
                                    }
                                    command.Parameters.AddWithValue("@UserName", Class_Globals.Vars.sg_P2_ID ?? "");
                                    command.Parameters.AddWithValue("@Now", now);
                                    command.ExecuteNonQuery();

                                }
                                catch (Exception ex2)
                                {
                                    LB_PW_Failure.Text = "P1 winner DB Failed. Application Locked! " + ex2.ToString();
                                    LB_PW_Failure.Refresh();
                                    // Clearing openIt blocks the commit below, so a statistics
                                    // failure also drops the board and status writes.
                                    openIt = false;

                                }
                            }
                        }
                        else
                        {   // this is player 2
                            // Player 2 writes its own board row with the same columns under its P2
                            // names.
                            command.Parameters.Clear();
                            command.CommandText =
                                "UPDATE BTB_Player_2_Boards Set P2_Message = @Message" +
                                ", P2_StringArray = @StringArray" +
                                ", P2_Last_UpDt = @Now" +
                                "  where (P2_ID_UserName = @P2_ID" +
                                " and P2_P1_UserName = @P1_ID" +
                                " and P2_Type = 'VEH')";
                            command.Parameters.AddWithValue("@Message", TB_MessageToOpp.Text);
                            command.Parameters.AddWithValue("@StringArray", aString);
                            command.Parameters.AddWithValue("@Now", now);
                            command.Parameters.AddWithValue("@P2_ID", Class_Globals.Vars.sg_P2_ID ?? "");
                            command.Parameters.AddWithValue("@P1_ID", Class_Globals.Vars.sg_P1_ID ?? "");
                            command.ExecuteNonQuery();

                            // Player 2 won, so player 2 gets a win and player 1 a loss, with the
                            // flags read for those two names.
                            if (Class_Globals.Vars.sg_P2_GameStatus == Class_Globals.Vars.sg_StatusLit_Winner)
                            {
                                try
                                {
                                    command.Parameters.Clear();
                                    // didOppWinStats belongs to player 2, the winner in this
                                    // branch.
                                    if (didOppWinStats)
                                    {
                                        command.CommandText =
                                            " UPDATE Games_Statistics Set Stats_GamesWon = Stats_GamesWon + 1, " +
                                                "Stats_LastUpDt_Date = @Now" +
                                            "  where (Stats_UserName = @UserName" +
                                            " and Stats_Game_ID = 'BombBoats')";
                                    }
                                    else
                                    {
                                        command.CommandText =
                                            "insert into Games_Statistics (Stats_Game_ID,Stats_UserName,Stats_GamesWon," +
                                            "Stats_GamesLost, Stats_Create_Date, Stats_LastUpDt_Date) " +
                                            "values('BombBoats', " +
                                            "@UserName,  1,  0, @Now, @Now) ";
                                    }
                                    command.Parameters.AddWithValue("@UserName", Class_Globals.Vars.sg_P2_ID ?? "");
                                    command.Parameters.AddWithValue("@Now", now);
                                    command.ExecuteNonQuery();

                                    command.Parameters.Clear();
                                    // didIWinStats belongs to player 1, the loser in this branch.
                                    if (didIWinStats)
                                    {
                                        command.CommandText =
                                            "UPDATE Games_Statistics Set Stats_GamesLost = Stats_GamesLost + 1, " +
                                            "Stats_LastUpDt_Date = @Now" +
                                            "  where (Stats_UserName = @UserName" +
                                            "  and Stats_Game_ID = 'BombBoats')";
                                    }
                                    else
                                    {
                                        command.CommandText =
                                        "insert into Games_Statistics (Stats_Game_ID,Stats_UserName,Stats_GamesWon," +
                                        "Stats_GamesLost, Stats_Create_Date, Stats_LastUpDt_Date) " +
                                        "values('BombBoats', " +
                                        "@UserName,  0,  1, @Now, @Now) ";
                                    }
                                    command.Parameters.AddWithValue("@UserName", Class_Globals.Vars.sg_P1_ID ?? "");
                                    command.Parameters.AddWithValue("@Now", now);
                                    command.ExecuteNonQuery();

                                }
                                catch (Exception ex2)
                                {
                                    LB_PW_Failure.Text = "Stats DB Failed. Application Locked! " + ex2.ToString();
                                    LB_PW_Failure.Refresh();
                                    openIt = false;

                                }
                            }
                        }
                        // The shared game row gets both statuses; the other player's
                        // CheckForResponse reads this row.
                        command.Parameters.Clear();
                        command.CommandText =
                                "UPDATE Games_Control Set GC_P1_Status = @P1_Status" +
                                ", GC_P2_Status = @P2_Status" +
                                ", GC_LastUpDt_Date = @Now" +
                                "  where (GC_UserName  = @P1_ID" +
                                " and GC_Player_2 = @P2_ID" +
                                " and GC_Game_ID = 'BombBoats')";
                        command.Parameters.AddWithValue("@P1_Status", Class_Globals.Vars.sg_P1_GameStatus ?? "");
                        command.Parameters.AddWithValue("@P2_Status", Class_Globals.Vars.sg_P2_GameStatus ?? "");
                        command.Parameters.AddWithValue("@Now", now);
                        command.Parameters.AddWithValue("@P1_ID", Class_Globals.Vars.sg_P1_ID ?? "");
                        command.Parameters.AddWithValue("@P2_ID", Class_Globals.Vars.sg_P2_ID ?? "");
                        command.ExecuteNonQuery();
                        // The labels are updated before the commit, so they show the new statuses
                        // even if nothing is committed.
                        LB_P1_Status.Text = Class_Globals.Vars.sg_P1_GameStatus;
                        LB_P2_Status.Text = Class_Globals.Vars.sg_P2_GameStatus;

                        // Committed only when every step succeeded; otherwise the transaction is
                        // left open and the connection closes without it.
                        if (openIt)
                        {
                            transaction.Commit();
                            TB_ScreenMessage.Enabled = false;
                            TB_MessageToOpp.Enabled = false;
                            pb_RadarScreen.Visible = true;
                            // Error text already in the label is kept; otherwise the result of the
                            // shot is shown while waiting.
                            if (LB_PW_Failure.Text == "")
                            {
                                LB_PW_Failure.Text = sHoldClickResult + "... Waiting Response!    ";
                            }
                        }

                    }
                    catch (Exception ex2)
                    {
                        // Any failure in the transaction block ends here without a commit, and the
                        // text locks play.
                        LB_PW_Failure.Text = "Stats DB Failed 2. Application Locked! " + ex2.ToString();
                        LB_PW_Failure.Refresh();

                    }

                }
            }
        }
        /// <summary>
        /// Creates one clickable square per cell for the board being bombed, places it on the grid,
        /// wires the click handler and adds it to the form. It also sets the window size and title
        /// and computes the bomb budget from the squares counted so far. It must run before
        /// anything writes pictures into pb2d_BoardPics.
        /// </summary>
        private void BuildThePicBoard()
        {
            // Create playing PictureBox objects
            pb2d_BoardPics = new PictureBox[Class_Globals.Vars.board_Cols, Class_Globals.Vars.board_Rows];
            var myCounter = 0;
            for (int i = 0; i < Class_Globals.Vars.board_Cols; i++)
            {
                for (int j = 0; j < Class_Globals.Vars.board_Rows; j++)
                {
                    pb2d_BoardPics[i, j] = new PictureBox();
                    pb2d_BoardPics[i, j].BackgroundImage = Properties.Resources.SquareTarget;
                    // Cell (2,3) lands at X = 10 + 2 × 30 = 70 and Y = 330 + 3 × 30 = 420; the
                    // click handler reverses this arithmetic.
                    pb2d_BoardPics[i, j].Location = new Point(leftMargin + (i * squareSize), topMargin + (j * squareSize));
                    pb2d_BoardPics[i, j].Name = "pbName_" + i.ToString() + "_" + j.ToString();
                    pb2d_BoardPics[i, j].Size = new Size(squareSize, squareSize);
                    pb2d_BoardPics[i, j].TabIndex = myCounter;
                    myCounter++;
                    // Shared with BuildThePicBoard_MO, so online the count covers both boards.
                    positionsCreated++;
                    pb2d_BoardPics[i, j].TabStop = false;
                    pb2d_BoardPics[i, j].Click += new System.EventHandler(pb_Click_GetSquareLocation);
                    Controls.AddRange(new Control[] { pb2d_BoardPics[i, j] });
                }
            }

            AutoScaleBaseSize = new Size(5, 13);
            ClientSize = new Size(iTotalFormWidth, iTotalFormHeight);

            Name = "BombTheBoats";
            // The title shows the version from the globals, the same value getVersion compares
            // with the database.
            Text = "Bomb The Boats v:" + Class_Globals.Vars.sg_Version + " by SOLRENEX";

            Load += new EventHandler(MainBoardForm_Load);
            LB_Calculate.Visible = false;
            LB_TorpedoesNeeded.Text = torpedoesNeeded.ToString();
            // Half a bomb per square counted so far plus one per boat cell counted so far; callers
            // that count boats afterwards recompute it.
            roundsLeft = (positionsCreated / 2) + torpedoesNeeded;
            if (testMode)
            {
                roundsLeft = testModeBombs;
            }
            LB_RoundsLeft.Text = roundsLeft.ToString();

        }

        /// <summary>
        /// Creates the squares of the player's own ocean to the right of the playing board. They
        /// are disabled, so they only show the state loaded into sa2d_Board_Veh_Stats_MO and never
        /// fire.
        /// </summary>
        private void BuildThePicBoard_MO()
        {
            // Create playing PictureBox objects (first move this to east side)
            pb2d_BoardPics_MO = new PictureBox[Class_Globals.Vars.board_Cols, Class_Globals.Vars.board_Rows];
            var myCounter = 0;
            for (int i = 0; i < Class_Globals.Vars.board_Cols; i++)
            {
                for (int j = 0; j < Class_Globals.Vars.board_Rows; j++)
                {
                    pb2d_BoardPics_MO[i, j] = new PictureBox();
                    pb2d_BoardPics_MO[i, j].BackgroundImage = Properties.Resources.SquareTarget;
                    // Column 0 starts at 407 + 30 = 437, and column i at 437 + 30 × i.
                    pb2d_BoardPics_MO[i, j].Location = new Point(leftMargin_MO + squareSize + (i * squareSize), topMargin + (j * squareSize));
                    pb2d_BoardPics_MO[i, j].Name = "pbName_" + i.ToString() + "_" + j.ToString();
                    pb2d_BoardPics_MO[i, j].Size = new Size(squareSize, squareSize);
                    pb2d_BoardPics_MO[i, j].TabIndex = myCounter;
                    myCounter++;
                    positionsCreated++;
                    pb2d_BoardPics_MO[i, j].TabStop = false;
                    pb2d_BoardPics_MO[i, j].Click += new System.EventHandler(pb_Click_GetSquareLocation);
                    // Disabled squares raise no Click, so the shared click handler never sees
                    // them.
                    pb2d_BoardPics_MO[i, j].Enabled = false;
                    Controls.AddRange(new Control[] { pb2d_BoardPics_MO[i, j] });
                }
            }

            AutoScaleBaseSize = new Size(5, 13);
            ClientSize = new Size(iTotalFormWidth, iTotalFormHeight);

            Load += new EventHandler(MainBoardForm_Load);
        }

        /// <summary>
        /// Redraws one square of the board being bombed from its stored code: misses and hits get
        /// their picture and are disabled, and jet codes also switch the matching jet picture to
        /// the parachute. Boat parts not yet hit and empty cells keep the default picture, so a
        /// reloaded board still hides the opponent's boats.
        /// </summary>
        public void ReBuildBoardPics(int i, int j)
        {
            switch (sa2d_Board_Veh_Stats[i, j])
            {
                case "MIS": { pb2d_BoardPics[i, j].Image = Properties.Resources.SquareMissed; pb2d_BoardPics[i, j].Enabled = false; break; }
                case "MD_H": { pb2d_BoardPics[i, j].Image = Properties.Resources.SquareHit; pb2d_BoardPics[i, j].Enabled = false; break; }
                case "FU_H": { pb2d_BoardPics[i, j].Image = Properties.Resources.SquareHit; pb2d_BoardPics[i, j].Enabled = false; break; }
                case "FD_H": { pb2d_BoardPics[i, j].Image = Properties.Resources.SquareHit; pb2d_BoardPics[i, j].Enabled = false; break; }
                case "FL_H": { pb2d_BoardPics[i, j].Image = Properties.Resources.SquareHit; pb2d_BoardPics[i, j].Enabled = false; break; }
                case "FR_H": { pb2d_BoardPics[i, j].Image = Properties.Resources.SquareHit; pb2d_BoardPics[i, j].Enabled = false; break; }
                // A jet code stored in the row also marks that jet as lost here, so the jet
                // pictures match the reloaded board.
                case "J1": { pb2d_BoardPics[i, j].Image = Properties.Resources.SquareMasterJetDown; PB_Jet_1.Image = Properties.Resources.FighterJet_F22_Parachute; pb2d_BoardPics[i, j].Enabled = false; break; }
                case "J2": { pb2d_BoardPics[i, j].Image = Properties.Resources.SquareMasterJetDown; PB_Jet_2.Image = Properties.Resources.FighterJet_F22_Parachute; pb2d_BoardPics[i, j].Enabled = false; break; }
                case "J3": { pb2d_BoardPics[i, j].Image = Properties.Resources.SquareMasterJetDown; PB_Jet_3.Image = Properties.Resources.FighterJet_F22_Parachute; pb2d_BoardPics[i, j].Enabled = false; break; }
            }
        }
        /// <summary>
        /// The own-ocean counterpart of ReBuildBoardPics: it draws misses, hits and jets but leaves
        /// the jet pictures alone, since those belong to the board being bombed.
        /// </summary>
        public void ReBuildBoardPics_MO(int i, int j)
        {
            switch (sa2d_Board_Veh_Stats_MO[i, j])
            {
                case "MIS": { pb2d_BoardPics_MO[i, j].Image = Properties.Resources.SquareMissed; pb2d_BoardPics_MO[i, j].Enabled = false; break; }
                case "MD_H": { pb2d_BoardPics_MO[i, j].Image = Properties.Resources.SquareHit; pb2d_BoardPics_MO[i, j].Enabled = false; break; }
                case "FU_H": { pb2d_BoardPics_MO[i, j].Image = Properties.Resources.SquareHit; pb2d_BoardPics_MO[i, j].Enabled = false; break; }
                case "FD_H": { pb2d_BoardPics_MO[i, j].Image = Properties.Resources.SquareHit; pb2d_BoardPics_MO[i, j].Enabled = false; break; }
                case "FL_H": { pb2d_BoardPics_MO[i, j].Image = Properties.Resources.SquareHit; pb2d_BoardPics_MO[i, j].Enabled = false; break; }
                case "FR_H": { pb2d_BoardPics_MO[i, j].Image = Properties.Resources.SquareHit; pb2d_BoardPics_MO[i, j].Enabled = false; break; }
                case "J1": { pb2d_BoardPics_MO[i, j].Image = Properties.Resources.SquareMasterJetDown; pb2d_BoardPics_MO[i, j].Enabled = false; break; }
                case "J2": { pb2d_BoardPics_MO[i, j].Image = Properties.Resources.SquareMasterJetDown; pb2d_BoardPics_MO[i, j].Enabled = false; break; }
                case "J3": { pb2d_BoardPics_MO[i, j].Image = Properties.Resources.SquareMasterJetDown; pb2d_BoardPics_MO[i, j].Enabled = false; break; }
            }
        }

        /// <summary>
        /// Polls the shared game row once. It raises the poll count and stops at the limit;
        /// otherwise it shows the count, reads GC_P1_Status and GC_P2_Status for this pair of
        /// players, and copies them into the globals and labels. The timer then compares the new
        /// statuses to see whether the turn has changed.
        /// </summary>
        private void CheckForResponse()
        {
            iCountInquirysPerformed++;
            // After the 101st poll only the timeout text is shown; the timer's own check of the
            // same count offers to keep waiting.
            if (iCountInquirysPerformed > iCountInquirysStop)
            {
                // Took too long
                LB_PW_Failure.Text = "Time elapsed no longer playing game, please close!";
                LB_WaitCount.Visible = false;
            }
            else
            {
                // The count shown is the number of polls so far, one every three seconds.
                LB_WaitCount.Text = "Waiting Opponent: " + iCountInquirysPerformed.ToString();
                LB_WaitCount.Visible = true;

                Class_GetConnectInfo myConnectInfo = new Class_GetConnectInfo();
                myConnectInfo.Get_Vars();
                SqlConnection conn = new SqlConnection(@"user id=" + myConnectInfo.My_SQL_AdminUserID
                                                      + @"; password=" + myConnectInfo.My_SQL_Password
                                                      + @"; server=" + myConnectInfo.My_SQL_Server
                                                      + @";Trusted_Connection=" + myConnectInfo.My_SQL_Trusted
                                                      + @"; database=" + myConnectInfo.My_SQL_DataBaseName
                                                      + @"; connection timeout=" + myConnectInfo.My_SQL_TimeOut);

                try
                {
                    conn.Open();
                }
                catch (Exception ex)
                {
                    // the next poll tries again
                    LB_PW_Failure.Text = "Error: Open BTB " + ex.ToString();
                    return;
                }

                string sqlCommand = "SELECT * FROM Games_Control  where (GC_UserName = @P1_ID" +
                                    " and GC_Player_2 = @P2_ID" +
                                    "   and GC_Game_ID = 'BombBoats')";

                using (conn)
                using (SqlCommand myCommand = new SqlCommand(sqlCommand, conn))
                {
                    myCommand.Parameters.AddWithValue("@P1_ID", Class_Globals.Vars.sg_P1_ID ?? "");
                    myCommand.Parameters.AddWithValue("@P2_ID", Class_Globals.Vars.sg_P2_ID ?? "");
                    using (SqlDataReader myReader = myCommand.ExecuteReader())
                    {
                        if (myReader.HasRows)
                        {
                            try
                            {
                                while (myReader.Read())
                                {
                                    // Only the first row's statuses are taken; the reader is
                                    // closed right after they are read.
                                    string holdP1_Status   = myReader["GC_P1_Status"].ToString();
                                    string holdP2_Status   = myReader["GC_P2_Status"].ToString();
                                    myReader.Close();
                                    myReader.Dispose();
                                    // The globals are what the timer's turn checks read, so this
                                    // assignment hands over the opponent's move.
                                    LB_P1_Status.Text = Class_Globals.Vars.sg_P1_GameStatus = holdP1_Status;
                                    LB_P2_Status.Text = Class_Globals.Vars.sg_P2_GameStatus = holdP2_Status;
                                }

                            }
                            catch (Exception)
                            {

                            }

                        }
                        else
                        {
                            LB_PW_Failure.Text = "Error: Game Row is lost -- crashing! ";
                            int aZero = 0;
                            int aZZ = 1 / aZero;

                        }

                    }
                }
            }
        }
        /// <summary>
        /// Opens the own-ocean dialog modally; its result is not used.
        /// </summary>
        private void OpenMyOceanView()
        {
            using (Form_ViewMyOcean form_ViewMyOcean = new Form_ViewMyOcean())
            {
                DialogResult result = form_ViewMyOcean.ShowDialog();
                if (result == DialogResult.OK)
                {
                }
            }
        }

        /// <summary>
        /// Reads the BombBoats row of Games_AvailableMaster at start-up. It loads up to three
        /// sponsor images and links and compares the stored version with the one in the globals; on
        /// a mismatch it shows the stored message with "#VVV" replaced by the current version and
        /// ends the process.
        /// </summary>
        private void getVersion()
        {
            string holdVersion = "";
            string holdVersionMessage = "";

            Class_GetConnectInfo myConnectInfo = new Class_GetConnectInfo();
            myConnectInfo.Get_Vars();
            SqlConnection conn = new SqlConnection(@"user id=" + myConnectInfo.My_SQL_AdminUserID
                                                  + @"; password=" + myConnectInfo.My_SQL_Password
                                                  + @"; server=" + myConnectInfo.My_SQL_Server
                                                  + @";Trusted_Connection=" + myConnectInfo.My_SQL_Trusted
                                                  + @"; database=" + myConnectInfo.My_SQL_DataBaseName
                                                  + @"; connection timeout=" + myConnectInfo.My_SQL_TimeOut);

            try
            {
                conn.Open();
            }
            catch (Exception ex)
            {
                // An open failure is only written to the console; the reader below then runs on
                // the unopened connection.
                System.Console.WriteLine(ex.ToString());
            }

            string sqlCommand = "SELECT * FROM Games_AvailableMaster  where (GA_ID = 'BombBoats')";

            using (conn)
            using (SqlCommand myCommand = new SqlCommand(sqlCommand, conn))
            using (SqlDataReader myReader = myCommand.ExecuteReader())
            {
                if (myReader.HasRows)
                {
                    try
                    {
                        while (myReader.Read())
                        {
                            holdVersion = myReader["GA_Curr_Version"].ToString();
                            // The "#VVV" placeholder in the stored message is replaced with the
                            // version read from the same row.
                            holdVersionMessage = myReader["GA_Version_Info"].ToString().Replace("#VVV",holdVersion);


                            // A database NULL arrives as DBNull, which the "as" cast turns into
                            // null, so a missing advert leaves its picture empty.
                            Byte[] data = myReader["GA_Advertiser_01"] as Byte[];
                            if (data == null)
                            {
                            }
                            else
                            {
                                // The stream is left open because an Image created from a stream
                                // needs that stream for as long as the image is in use.
                                MemoryStream memoryStream = new MemoryStream(data);
                                pb_Sponsor01.Image = Image.FromStream(memoryStream);
                                LL_Sponsor01.Text = "Click to Visit";
                                // The link spans the whole "Click to Visit" text and carries the
                                // address as LinkData, which LL_Sponsor01_LinkClicked reads.
                                LinkLabel.Link link = new LinkLabel.Link(0, LL_Sponsor01.Text.Length);
                                link.LinkData = myReader["GA_Advertiser_01_Url"].ToString();
                                LL_Sponsor01.Links.Add(link);
                            }
                            data = myReader["GA_Advertiser_02"] as Byte[];
                            if (data == null)
                            {
                            }
                            else
                            {
                                MemoryStream memoryStream = new MemoryStream(data);
                                pb_Sponsor02.Image = Image.FromStream(memoryStream);
                                // The second and third adverts show their address as plain label
                                // text with no link data.
                                LL_Sponsor02.Text = myReader["GA_Advertiser_02_Url"].ToString();
                            }
                            data = myReader["GA_Advertiser_03"] as Byte[];
                            if (data == null)
                            {
                            }
                            else
                            {
                                MemoryStream memoryStream = new MemoryStream(data);
                                pb_Sponsor03.Image = Image.FromStream(memoryStream);
                                LL_Sponsor03.Text = myReader["GA_Advertiser_03_Url"].ToString();
                            }
                        }

                        // Trailing spaces are trimmed from both sides, since a fixed-width column
                        // can pad the stored version.
                        if (holdVersion.TrimEnd() != Class_Globals.Vars.sg_Version.TrimEnd())
                        {
                            System.Windows.Forms.MessageBox.Show(holdVersionMessage);
                            System.Windows.Forms.MessageBox.Show("Game Shutting down!");
                            System.Windows.Forms.Application.Exit();
                            // Environment.Exit ends the process at once, so the constructor never
                            // gets past getVersion.
                            System.Environment.Exit(1);
                        }

                    }
                    catch (Exception ex2)
                    {
                        LB_PW_Failure.Text = "Reader Error: " + ex2.ToString();

                    }

                }
                else
                {
                    LB_PW_Failure.Text = "Error: Game Row is lost -- crashing! ";
                    int aZero = 0;
                    int aZZ = 1 / aZero;

                }

            }
        }
        /// <summary>
        /// Builds an identifier for this machine from the volume serial numbers of drives C: and
        /// D:, read through WMI, and records it with the machine name, the first host address and
        /// the user name in Win_Computers. An existing pair of identifier and user name is updated,
        /// otherwise a row is inserted. Nothing is written when neither serial could be read.
        /// </summary>
        private void Get_The_Disk_ID()
        {
            LB_PW_Failure.Text = "";
            string sdiskargs = "";
            string ipaddr = "";
            string ipnames = "";

            ManagementObject myDisk;
            try
            {
                // Each drive is read in its own try, so a missing D: still leaves the C: serial.
                myDisk = new ManagementObject("win32_logicaldisk.deviceid=\"C:\"");
                myDisk.Get();
                sdiskargs = myDisk["VolumeSerialNumber"].ToString();
            }
            catch { ; }
            try
            {
                myDisk = new ManagementObject("win32_logicaldisk.deviceid=\"D:\"");
                myDisk.Get();
                // The D: serial is added after a "/", giving the form C-serial/D-serial.
                sdiskargs = sdiskargs + "/" + myDisk["VolumeSerialNumber"].ToString();
            }
            catch { ; }
            // trim it
            if (sdiskargs.Length > 50)
            {
                // Cut to 50 characters, the longest identifier stored.
                sdiskargs = sdiskargs.Substring(0, 50);
            }
            try
            {
                ipnames = System.Environment.MachineName;
                if (ipnames.Length > 40)
                {
                    ipaddr = ipnames.Substring(0, 40);
                }
                // Only the first address returned for the machine name is kept.
                ipaddr = Dns.GetHostAddresses(System.Environment.MachineName)[0].ToString();
                if (ipaddr.Length > 60)
                {
                    ipaddr = ipaddr.Substring(0, 60);
                }

            }
            catch { ; }

            // An empty string means no serial was read, and then the database is not touched.
            if (sdiskargs != "")
            {
                Class_GetConnectInfo myConnectInfo = new Class_GetConnectInfo();
                myConnectInfo.Get_Vars();
                SqlConnection conn = new SqlConnection(@"user id=" + myConnectInfo.My_SQL_AdminUserID
                                                      + @"; password=" + myConnectInfo.My_SQL_Password
                                                      + @"; server=" + myConnectInfo.My_SQL_Server
                                                      + @";Trusted_Connection=" + myConnectInfo.My_SQL_Trusted
                                                      + @"; database=" + myConnectInfo.My_SQL_DataBaseName
                                                      + @"; connection timeout=" + myConnectInfo.My_SQL_TimeOut);

                try
                {
                    conn.Open();
                }
                catch (Exception ex)
                {
                    LB_PW_Failure.Text = "Error: " + ex.ToString();
                }
                // Empty text means the connection opened; an open failure leaves its message and
                // skips the writes.
                if (LB_PW_Failure.Text == "")
                {

                    try
                    {
                        SqlCommand command = new SqlCommand();
                        command.Connection = conn;
                        command.CommandType = System.Data.CommandType.Text;
                        DateTime now = System.DateTime.Now.ToLocalTime();
                        // The lookup runs first only to choose between UPDATE and INSERT.
                        string sqlCommand = "select Win_Cmp_ID from Win_Computers where Win_Cmp_ID = @Cmp_ID" +
                                            "   and Win_Cmp_UserName = @UserName ";
                        SqlCommand myCommand = new SqlCommand(sqlCommand, conn);
                        myCommand.Parameters.AddWithValue("@Cmp_ID", sdiskargs);
                        myCommand.Parameters.AddWithValue("@UserName", Class_Globals.Vars.sg_PlayerUserName ?? "");

                        using (SqlDataReader myReader = myCommand.ExecuteReader())
                        {

                            if (myReader.HasRows)
                            {
                                // The reader is closed before the write, since the connection
                                // can't run a second command while a reader on it is open.
                                myReader.Close();
                                myReader.Dispose();
                                command.CommandText =
                                    "UPDATE Win_Computers Set Win_Cmp_Name = @Cmp_Name" +
                                        ", Win_Cmp_IP = @Cmp_IP" +
                                        ", Win_Cmp_LastUpDt_Date = @Now" +
                                        "  where (Win_Cmp_ID = @Cmp_ID" +
                                        " and Win_Cmp_UserName = @UserName)";
                            }
                            else
                            {
                                myReader.Close();
                                myReader.Dispose();
                                command.CommandText =
                                    "insert into Win_Computers (Win_Cmp_ID,Win_Cmp_UserName,Win_Cmp_Name,Win_Cmp_IP," +
                                    "Win_Cmp_Create_Date, Win_Cmp_LastUpDt_Date) " +
                                    "values(" +
                                    "@Cmp_ID, @UserName" +
                                        ", @Cmp_Name, @Cmp_IP, " +
                                        "@Now, @Now) ";

                            }
                        }
                        // Both statements use the same parameter names, so one set of values
                        // serves whichever text was chosen.
                        command.Parameters.AddWithValue("@Cmp_ID", sdiskargs);
                        command.Parameters.AddWithValue("@UserName", Class_Globals.Vars.sg_PlayerUserName ?? "");
                        command.Parameters.AddWithValue("@Cmp_Name", ipnames ?? "");
                        command.Parameters.AddWithValue("@Cmp_IP", ipaddr ?? "");
                        command.Parameters.AddWithValue("@Now", now);
                        command.ExecuteNonQuery();
                    }
                    catch (System.Exception ex)
                    {
                        LB_PW_Failure.Text = "SQL Error: " + ex.Message;
                    }
                    finally
                    {
                        conn.Dispose();
                    }

                }
            }
        }
        /// <summary>
        /// Prepares the session before any board exists. It checks the version, shows the sign-in
        /// dialog and sets the mode from the user name, records the machine, and online checks that
        /// the database opens before the game-list and ship-setup dialogs fill the globals.
        /// Cancelling sign-in, a database failure or cancelling the game list ends the process; a
        /// cancelled ship setup only locks the board through LB_PW_Failure.
        /// </summary>
        private void SetupUpTheGame()
        {
            LB_PW_Failure.Text = ""; 
            LB_OceanView.Text     = "";
            LB_MessageIsTo.Text   = "";
            TB_ScreenMessage.Visible = false;

            // Runs before sign-in, so an outdated copy exits before asking for a name.
            getVersion();
            DialogResult result;
            using (Form_SignIn form_SignIn = new Form_SignIn())
            {
                // The sign-in dialog fills sg_PlayerUserName and sg_PlayerFirstName in the
                // globals.
                result = form_SignIn.ShowDialog();
                if (result == DialogResult.OK)
                {
                    sPlayerUserName = Class_Globals.Vars.sg_PlayerUserName;
                    sPlayerFirstName = Class_Globals.Vars.sg_PlayerFirstName;
                    // An empty user name selects the game against the computer, which hides the
                    // online panels and the own-ocean menu.
                    if (sPlayerUserName == "")
                    {
                        bPlayingComputer = true;
                        bPlayingOnline = false;
                        panel_Players.Visible = false;
                        panel_Player_2.Visible = false;
                        LB_OceanView_MO.Visible = false;
                        // its text stays empty: a shown label of no size breaks the stacking of the controls after it under Mono
                        LB_OceanView.Visible = false;
                        viewMyOceanToolStripMenuItem.Visible = false;
                    }
                    else
                    {
                        // Online the board size comes from the chosen game, so the resize controls
                        // and cb_ShowHitBoats are hidden.
                        bPlayingComputer = false;
                        bPlayingOnline = true;

                        cb_ShowHitBoats.Visible = false;
                        TB_Rows.Enabled = false;
                        TB_Cols.Enabled = false;
                        btn_Resize.Visible = false;
                        btn_setMax.Visible = false;
                        btn_SetToMin.Visible = false;
                        LB_Cols_MinMax.Visible = false;
                        LB_Rows_MinMax.Visible = false;
                    }

                    // now create a system unique identifier

                    Get_The_Disk_ID();

                }
                else
                {
                    form_SignIn.Close();
                    form_SignIn.Dispose();
                    LB_PW_Failure.Text = "Start Up Failure. Application Locked!";
                    LB_PW_Failure.Refresh();
                    MessageBox.Show("Start Up Failure! Game Shutting down!");
                    System.Windows.Forms.Application.Exit();
                    System.Environment.Exit(1);
                }
            }
            // Are we playing Online now?
            if (LB_PW_Failure.Text == "" && bPlayingOnline)
            {
                // The elapsed-seconds clock is not shown online, though the timer still runs for
                // polling.
                LB_Clock.Visible = false;
                LB_Elapsed.Visible = false;
                Class_GetConnectInfo myConnectInfo = new Class_GetConnectInfo();
                myConnectInfo.Get_Vars();
                SqlConnection conn = new SqlConnection(@"user id=" + myConnectInfo.My_SQL_AdminUserID
                                                      + @"; password=" + myConnectInfo.My_SQL_Password
                                                      + @"; server=" + myConnectInfo.My_SQL_Server
                                                      + @";Trusted_Connection=" + myConnectInfo.My_SQL_Trusted
                                                      + @"; database=" + myConnectInfo.My_SQL_DataBaseName
                                                      + @"; connection timeout=" + myConnectInfo.My_SQL_TimeOut);

                // The connection is opened only to prove the database is reachable, then disposed
                // at once.
                try
                {
                    conn.Open();
                }
                catch (Exception ex)
                {
                    LB_PW_Failure.Text = "Open Database Failure. Application Locked! " + ex.ToString();
                    LB_PW_Failure.Refresh();
                    MessageBox.Show("Database Open Failure! Game Shutting down!");
                    System.Windows.Forms.Application.Exit();
                    System.Environment.Exit(1);
                }
                conn.Dispose();

                using (Form_ListActiveGames form_ListActiveGames = new Form_ListActiveGames())
                {
                    // tell it the user sign on
                    form_ListActiveGames.ReturnUserName = sPlayerUserName;
                    // The game-list dialog sets the player IDs, statuses and board size in the
                    // globals.
                    result = form_ListActiveGames.ShowDialog();
                    if (result == DialogResult.OK)
                    {

                        // Get the values from the Globals - they may have changed only if I'm the second player.
                        // but no hurt getting it each time

                        TB_Cols.Text = Class_Globals.Vars.board_Cols.ToString();
                        TB_Rows.Text = Class_Globals.Vars.board_Rows.ToString();

                        // The player panels show the names and statuses just chosen;
                        // SendMyPlayToOpponent and CheckForResponse keep the status labels
                        // current.
                        LB_ScreenName1.Text = Class_Globals.Vars.sg_P1_ID;
                        LB_P1_Status.Text = Class_Globals.Vars.sg_P1_GameStatus;

                        LB_ScreenName2.Text = Class_Globals.Vars.sg_P2_ID;
                        LB_P2_Status.Text = Class_Globals.Vars.sg_P2_GameStatus;

                        // now ask about setting up your ocean
                        if (Class_Globals.Vars.sg_P1_ID == Class_Globals.Vars.sg_PlayerUserName)
                        {
                            // Each player's panel turns green when it is theirs, and that player
                            // is then asked to set up their ships.
                            panel_Players.BackColor = Color.GreenYellow;
                            using (Form_CreateMyShips form_CreateMyShips = new Form_CreateMyShips())
                            {
                                result = form_CreateMyShips.ShowDialog();
                                if (result == DialogResult.OK)
                                {
                                }
                                else
                                {
                                    form_CreateMyShips.Close();
                                    form_CreateMyShips.Dispose();
                                    // Without ships the lock text stays in LB_PW_Failure, so
                                    // initTheForm builds no online boards.
                                    LB_PW_Failure.Text = "Ocean/ships Not created. Application Locked!";
                                    LB_PW_Failure.Refresh();
                                }

                            }
                        }

                        if (Class_Globals.Vars.sg_P2_ID == Class_Globals.Vars.sg_PlayerUserName)
                        {
                            panel_Player_2.BackColor = Color.GreenYellow;
                            using (Form_CreateMyShips form_CreateMyShips = new Form_CreateMyShips())
                            {
                                result = form_CreateMyShips.ShowDialog();
                                if (result == DialogResult.OK)
                                {
                                }
                                else
                                {
                                    form_CreateMyShips.Close();
                                    form_CreateMyShips.Dispose();
                                    LB_PW_Failure.Text = "Ocean/ships Not created. Application Locked!";
                                    LB_PW_Failure.Refresh();
                                }


                            }

                        }
                    }
                    else
                    {
                        // Cancelling the game list ends the process after the message.
                        form_ListActiveGames.Close();
                        form_ListActiveGames.Dispose();
                        LB_PW_Failure.Text = "Game could Not be started. Application Locked!  Try later!";
                        LB_PW_Failure.Refresh();
                        MessageBox.Show("Game could Not be started! Game Shutting down!");
                        System.Windows.Forms.Application.Exit();
                        System.Environment.Exit(1);
                    }


                }

            }


        }

        /// <summary>
        /// Restarting relaunches the program, so a new game passes through the version check and
        /// sign-in again.
        /// </summary>
        private void startANewGameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.Application.Restart();
        }

        /// <summary>
        /// Shows the top-scores dialog modally; its result is not used.
        /// </summary>
        private void listTopWinnersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (Form_TopPlayerScores form_TopPlayerScores = new Form_TopPlayerScores())
            {
                DialogResult result = form_TopPlayerScores.ShowDialog();
                if (result == DialogResult.OK)
                {
                }
            }
        }

        /// <summary>
        /// Opens the same own-ocean dialog as OpenMyOceanView.
        /// </summary>
        private void viewMyOceanToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenMyOceanView();
        }

        /// <summary>
        /// Has no body, so clicking the third sponsor link does nothing.
        /// </summary>
        private void LL_Sponsor03_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        /// <summary>
        /// Opens the first sponsor's address from the link data getVersion attached.
        /// </summary>
        private void LL_Sponsor01_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // A click outside any link gives no Link, and then nothing opens.
            object linkData = e.Link == null ? null : e.Link.LinkData;
            Uri sponsorUri;
            // Only an absolute http or https address is passed on to the operating system to open;
            // any other text in the link data is ignored.
            if (linkData != null &&
                Uri.TryCreate(linkData.ToString(), UriKind.Absolute, out sponsorUri) &&
                (sponsorUri.Scheme == Uri.UriSchemeHttp || sponsorUri.Scheme == Uri.UriSchemeHttps))
            {
                System.Diagnostics.Process.Start(sponsorUri.AbsoluteUri);
            }
        }
    }
}
