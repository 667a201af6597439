/*
 * Runs two players' copies of the game board in one process. Seat signs a player in online,
 * continues from the lobby and the ship screen, then snapshots every public static field of
 * Class_Globals.Vars. Each later Act restores that snapshot, runs the action and snapshots again,
 * so two seats can take turns without mixing identities or game state. Tests seed one game between
 * the pair and both saved layouts, then bomb squares and tick the board's clock to poll. They
 * assert on the boards, the statuses in Games_Control and Games_Statistics. Layout builds 14 × 10
 * layouts in the '^'-ended form the program saves.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace BombTheBoats.Tests
{
    /// <summary>
    /// One player's copy of the program: its board, and the globals it runs with (two copies
    /// share this process, so each gets its own globals back before it acts).
    /// </summary>
    class Seat : IDisposable
    {
        /// <summary>
        /// Only public static fields are captured. The reflection result is read once and shared by
        /// all seats.
        /// </summary>
        static readonly FieldInfo[] Globals = typeof(Class_Globals.Vars).GetFields(BindingFlags.Public | BindingFlags.Static);
        /// <summary>
        /// This seat's copy of the globals, keyed by field; written by Save after start-up and
        /// after each Act.
        /// </summary>
        readonly Dictionary<FieldInfo, object> saved = new Dictionary<FieldInfo, object>();
        public BombTheBoatsForm Board;

        /// <summary>Starts the program as the player does: sign in online, continue the game in the lobby, continue with the ships.</summary>
        public static Seat Start(string user)
        {
            Class_Globals.Vars.sg_PlayerUserName = "";
            // Handlers for the sign-in, lobby and ship forms, which constructing the board is
            // expected to open. Dialogs.Check follows the construction.
            Dialogs.When<Form_SignIn>(signIn =>
            {
                Reach.Get<RadioButton>(signIn, "RB_PlayOnline").Checked = true;
                Reach.Get<TextBox>(signIn, "tb_UserName").Text = user;
                Reach.Get<TextBox>(signIn, "tb_Password").Text = "pw";
                Dialogs.Click(signIn, "btn_SignIn_Go");
            });
            Dialogs.When<Form_ListActiveGames>(lobby =>
            {
                // The first listed game is taken; each test seeds only one game for the pair.
                Reach.Get<ListView>(lobby, "LV_PlayerGames").Items[0].Selected = true;
                Dialogs.Click(lobby, "btn_Continue");
            });
            Dialogs.When<Form_CreateMyShips>(ships => Dialogs.Click(ships, "btn_Continue"));
            var seat = new Seat { Board = new BombTheBoatsForm() };
            Dialogs.Check();
            // The snapshot is taken only after start-up, so it holds this player's identity and
            // the loaded game.
            seat.Save();
            return seat;
        }

        void Save()
        {
            foreach (var field in Globals)
            {
                saved[field] = field.GetValue(null);
            }
        }

        public void Act(Action<BombTheBoatsForm> act)
        {
            foreach (var field in Globals)
            {
                // Restoring first matters because the other seat may have changed the shared
                // globals since this one last ran.
                field.SetValue(null, saved[field]);
            }
            act(Board);
            // Saved again, so whatever the action changed stays with this seat.
            Save();
        }

        public void Bomb(int i, int j)
        {
            // Clicks the opponent-ocean square at column i, row j, passing that PictureBox as the
            // sender.
            Act(board => Reach.Call(board, "pb_Click_GetSquareLocation", Reach.Get<PictureBox[,]>(board, "pb2d_BoardPics")[i, j], EventArgs.Empty));
        }

        public void Wait(int ticks)
        {
            Act(board =>
            {
                for (int k = 0; k < ticks; k++)
                {
                    // The clock handler is called directly; the polling tests count waits in these
                    // ticks.
                    Reach.Call(board, "timer_Clock_Tick", null, EventArgs.Empty);
                }
            });
        }

        public string Text(string control)
        {
            // Only reads the form, so the globals are not restored.
            return Reach.Get<Control>(Board, control).Text;
        }

        public void Dispose()
        {
            Board.Dispose();
        }
    }

    [Collection("game")]
    public class OnlineGameTests
    {
        readonly StandIns standIns;

        public OnlineGameTests(StandIns standIns)
        {
            this.standIns = standIns;
            Dialogs.AddPlayer("amy", "Dover", "DE..Delaware", "21-40 yrs");
            Dialogs.AddPlayer("bob", "Dover", "DE..Delaware", "21-40 yrs");
            // Statistics are cleared too, so win and loss counts start from what a test inserts.
            foreach (string table in new[] { "Games_Control where GC_UserName", "BTB_Player_1_Boards where P1_ID_UserName", "BTB_Player_2_Boards where P2_P1_UserName",
                                             "Games_Statistics where Stats_UserName" })
            {
                Dialogs.Sql("delete from " + table + " in ('amy', 'bob')");
            }
            // The single game for the pair, with the first player as requester and the 14 × 10
            // size Layout assumes.
            Dialogs.Sql("insert into Games_Control (GC_UserName, GC_P1_Status, GC_Game_ID, GC_Player_2, GC_P2_Status, GC_Cols, GC_Rows)" +
                        " values ('amy', 'Requested', 'BombBoats', 'bob', 'ResponseNeeded', 14, 10)");
            Class_Globals.Vars.board_Cols = 14;
            Class_Globals.Vars.board_Rows = 10;
        }

        /// <summary>A saved layout as the program writes it: the cells column by column, each ended by '^'.</summary>
        static string Layout(params object[] partsAt)
        {
            // Indexed [column, row]. foreach over a two-dimensional array varies the last index
            // fastest, so cells come column by column, 10 per column. Empty cells add only the
            // '^', so Layout() yields 140 of them.
            var cells = new string[14, 10];
            // Arguments come in threes: column, row, cell code.
            for (int k = 0; k < partsAt.Length; k += 3)
            {
                cells[(int)partsAt[k], (int)partsAt[k + 1]] = (string)partsAt[k + 2];
            }
            var text = new StringBuilder();
            foreach (string cell in cells)
            {
                text.Append(cell).Append('^');
            }
            return text.ToString();
        }

        /// <summary>Both players' layouts saved, bob's the last (so the statuses are bob's 'Requested').</summary>
        static void BothLayoutsSaved(string amysLayout, string bobsLayout)
        {
            // Each layout is stored in the row keyed by the opponent, together with the message
            // from its owner.
            Dialogs.Sql("insert into BTB_Player_2_Boards (P2_ID_UserName, P2_P1_UserName, P2_Type, P2_Game_ID, P2_Message, P2_StringArray)" +
                        " values ('bob', 'amy', 'VEH', 'BombBoats', 'from amy', @L)", "@L", amysLayout);
            Dialogs.Sql("insert into BTB_Player_1_Boards (P1_ID_UserName, P1_P2_UserName, P1_Type, P1_Game_ID, P1_Message, P1_StringArray)" +
                        " values ('amy', 'bob', 'VEH', 'BombBoats', 'from bob', @L)", "@L", bobsLayout);
            // Also marks the game's mail as sent.
            Dialogs.Sql("update Games_Control set GC_P1_Status = 'ResponseNeeded', GC_P2_Status = 'Requested', GC_EmailHasBeenSent = 'True'");
        }

        static object[] Statuses()
        {
            // Single fails the test if the game row is missing or duplicated.
            return Dialogs.Sql("select GC_P1_Status, GC_P2_Status from Games_Control where GC_UserName = 'amy' and GC_Player_2 = 'bob'").Single();
        }

        static Form_CreateMyShips CreateShips(string me)
        {
            // The ship form reads these globals when it is constructed; me chooses which side it
            // acts for.
            Class_Globals.Vars.sg_PlayerUserName = me;
            Class_Globals.Vars.sg_P1_ID = "amy";
            Class_Globals.Vars.sg_P2_ID = "bob";
            return new Form_CreateMyShips();
        }

        static void Accept(Form_CreateMyShips ships, string message)
        {
            // Success shows as the confirmation message and an OK result.
            Reach.Get<TextBox>(ships, "TB_MessageToOpp").Text = message;
            string seen = null;
            ships.Show();
            Dialogs.WhenMessage(text => seen = text);
            Dialogs.Click(ships, "btn_AcceptOceanLayout");
            Dialogs.Check();
            Assert.Equal("Updating has occurred!", seen);
            Assert.Equal(DialogResult.OK, ships.DialogResult);
        }

        [Fact]
        public void CreateMyShipsPlacesSavesAndContinuesEachPlayersLayout()
        {
            // A saved layout of only two cells, against the 140 this board needs.
            Dialogs.Sql("insert into BTB_Player_2_Boards (P2_ID_UserName, P2_P1_UserName, P2_Type, P2_Game_ID, P2_StringArray) values ('bob', 'amy', 'VEH', 'BombBoats', 'FL^FR^')");
            using (var ships = CreateShips("amy"))
            {
                // a saved layout that does not fill this board is not taken as found
                Assert.StartsWith("ERROR: Read of BTB_Player_2_Boards: ", Reach.Get<Label>(ships, "LB_Message").Text);
            }
            Dialogs.Sql("delete from BTB_Player_2_Boards where P2_P1_UserName = 'amy'");

            Form_CreateMyShips lookupFailed;
            // The database is down only while the form is constructed; finally brings it back
            // before the form is used.
            standIns.StopSql();
            try
            {
                lookupFailed = CreateShips("amy");
            }
            finally
            {
                standIns.StartSql();
            }
            using (var ships = lookupFailed)
            {
                // the lookup's error is shown, and accepting the layout afterwards still saves it
                Assert.StartsWith("Error: Open BTB ", Reach.Get<Label>(ships, "LB_Message").Text);
                // With the lookup failed, the form places its own ships: three cells of each of
                // the two counted codes.
                var first = Reach.Get<string[,]>(ships, "sa2d_Board_Veh_Stats");
                Assert.Equal(new[] { 3, 3 }, new[] { first.Cast<string>().Count(c => c == "FL"), first.Cast<string>().Count(c => c == "FU") });
                // Finds the first column holding that code, then its first row there; that square
                // must show the matching image.
                int col = Enumerable.Range(0, 14).First(i => Enumerable.Range(0, 10).Any(j => first[i, j] == "FL"));
                int row = Enumerable.Range(0, 10).First(j => first[col, j] == "FL");
                Assert.Equal(Reach.Shade(Properties.Resources.SquareShipF_Left), Reach.Shade(Reach.Get<PictureBox[,]>(ships, "pb2d_BoardPics")[col, row].BackgroundImage));

                // Rebuilding replaces the array rather than refilling it, as NotSame checks.
                Reach.Call(ships, "btn_RebuildShips_Click", null, EventArgs.Empty);
                var layout = Reach.Get<string[,]>(ships, "sa2d_Board_Veh_Stats");
                Assert.NotSame(first, layout);
                Assert.Equal(3, layout.Cast<string>().Count(c => c == "FR"));

                Accept(ships, "hello bob");
                var saved = Dialogs.Sql("select P2_StringArray, P2_Message from BTB_Player_2_Boards where P2_ID_UserName = 'bob' and P2_P1_UserName = 'amy'").Single();
                // The saved string is the array's cells in foreach order, each followed by '^',
                // the same form Layout builds.
                Assert.Equal(string.Concat(layout.Cast<string>().Select(c => c + "^")), saved[0]);
                Assert.Equal("hello bob", saved[1]);
                Assert.Equal(new object[] { "Requested", "ResponseNeeded" }, Statuses());
            }
            using (var ships = CreateShips("bob"))
            {
                // The second player's accept saves into BTB_Player_1_Boards and swaps the two
                // statuses.
                Accept(ships, "hello amy");
                Assert.Single(Dialogs.Sql("select * from BTB_Player_1_Boards where P1_ID_UserName = 'amy' and P1_P2_UserName = 'bob'"));
                Assert.Equal(new object[] { "ResponseNeeded", "Requested" }, Statuses());
            }
            // Reopened after both layouts are saved: accepting is hidden, the stored message is
            // shown, and Continue writes only the new message.
            using (var ships = CreateShips("bob"))
            {
                Assert.False(Reach.Get<Button>(ships, "btn_AcceptOceanLayout").Visible);
                Assert.Equal("hello amy", Reach.Get<TextBox>(ships, "TB_MessageToOpp").Text);
                Reach.Get<TextBox>(ships, "TB_MessageToOpp").Text = "see you at eight";
                Reach.Call(ships, "btn_Continue_Click", null, EventArgs.Empty);
                Assert.Equal(DialogResult.OK, ships.DialogResult);
                Assert.Equal("see you at eight", Dialogs.Sql("select P1_Message from BTB_Player_1_Boards where P1_ID_UserName = 'amy'").Single()[0]);
            }
        }

        [Fact]
        public void TheOnlineBoardShowsBothOceansThePlayersAndTheMessage()
        {
            // Seen by the second player, the first player's unhit parts show as target squares and
            // the saved miss as missed. Those two parts leave "2" torpedoes needed.
            BothLayoutsSaved(Layout(2, 2, "FL", 3, 2, "FR", 7, 7, "MIS"), Layout(5, 5, "FU", 5, 6, "FD"));
            int open = Dialogs.OpenConnections();
            using (var bob = Seat.Start("bob"))
            {
                var opponent = Reach.Get<PictureBox[,]>(bob.Board, "pb2d_BoardPics");
                Assert.Equal(Reach.Shade(Properties.Resources.SquareMissed), Reach.Shade(opponent[7, 7].Image));
                Assert.Equal(Reach.Shade(Properties.Resources.SquareTarget), Reach.Shade(opponent[2, 2].BackgroundImage));
                Assert.Equal("2", bob.Text("LB_TorpedoesNeeded"));
                // The second player's own ocean shows his saved layout.
                Assert.Equal(Reach.Shade(Properties.Resources.SquareShipF_Up), Reach.Shade(Reach.Get<PictureBox[,]>(bob.Board, "pb2d_BoardPics_MO")[5, 5].BackgroundImage));
                Assert.Equal(new[] { "amy", "ResponseNeeded", "bob", "Requested" },
                             new[] { bob.Text("LB_ScreenName1"), bob.Text("LB_P1_Status"), bob.Text("LB_ScreenName2"), bob.Text("LB_P2_Status") });
                Assert.Equal("from amy", bob.Text("TB_ScreenMessage"));
                Assert.Equal("", bob.Text("LB_PW_Failure"));
            }
            Assert.Equal(open, Dialogs.OpenConnections());
        }

        [Fact]
        public void ABombOnlineSendsThePlayAndTheBoardWaitsUntilTheOpponentHasPlayed()
        {
            BothLayoutsSaved(Layout(2, 2, "FL", 3, 2, "FR"), Layout(5, 5, "FU", 5, 6, "FD"));
            int open = Dialogs.OpenConnections();
            using (var amy = Seat.Start("amy"))
            using (var bob = Seat.Start("bob"))
            {
                // Typed inside Act, so it is set while this seat's globals are in place.
                bob.Act(board => Reach.Get<TextBox>(board, "TB_MessageToOpp").Text = "your move");
                bob.Bomb(9, 9);
                Assert.Equal("Missed... Waiting Response!", bob.Text("LB_PW_Failure").TrimEnd());
                // The bomber's status becomes Played. The layout he attacks is saved back with the
                // miss at 9,9 and his message.
                Assert.Equal(new object[] { "ResponseNeeded", "Played" }, Statuses());
                var sent = Dialogs.Sql("select P2_StringArray, P2_Message from BTB_Player_2_Boards where P2_ID_UserName = 'bob'").Single();
                Assert.Equal(Layout(2, 2, "FL", 3, 2, "FR", 9, 9, "MIS"), sent[0]);
                Assert.Equal("your move", sent[1]);
                // A second bomb before the opponent has played leaves the square empty.
                bob.Bomb(8, 8);
                Assert.Null(Reach.Get<PictureBox[,]>(bob.Board, "pb2d_BoardPics")[8, 8].Image);

                // After three ticks the wait counter reads 1, and the last result is still shown.
                bob.Wait(3);
                Assert.Equal("Waiting Opponent: 1", bob.Text("LB_WaitCount"));
                Assert.StartsWith("Missed", bob.Text("LB_PW_Failure"));

                // a poll while the database is gone says so, and the next one goes on
                standIns.StopSql();
                try
                {
                    bob.Wait(3);
                }
                finally
                {
                    standIns.StartSql();
                }
                // After the first player's hit, three more ticks find the play. The message
                // clears, the hit appears on the second player's own ocean, and his next bomb is
                // drawn.
                Assert.StartsWith("Error: Open BTB ", bob.Text("LB_PW_Failure"));

                amy.Bomb(5, 5);
                Assert.Equal("Hit... Waiting Response!", amy.Text("LB_PW_Failure").TrimEnd());
                bob.Wait(3);
                Assert.Equal("", bob.Text("LB_PW_Failure"));
                Assert.Equal(Reach.Shade(Properties.Resources.SquareShipF_UHit), Reach.Shade(Reach.Get<PictureBox[,]>(bob.Board, "pb2d_BoardPics_MO")[5, 5].Image));
                bob.Bomb(8, 8);
                Assert.Equal(Reach.Shade(Properties.Resources.SquareMissed), Reach.Shade(Reach.Get<PictureBox[,]>(bob.Board, "pb2d_BoardPics")[8, 8].Image));
            }
            Assert.Equal(open, Dialogs.OpenConnections());
        }

        [Fact]
        public void SinkingTheLastPartWinsRecordsStatisticsAndTheOpponentLoses()
        {
            // Existing record of 4 wins and 2 losses for the second player; the first player has
            // no statistics row.
            Dialogs.Sql("insert into Games_Statistics (Stats_Game_ID, Stats_UserName, Stats_GamesWon, Stats_GamesLost) values ('BombBoats', 'bob', 4, 2)");
            // The cell at 2,2 is seeded already hit, so bombing 3,2 sinks the only remaining part.
            // The first player bombs 9,9 first so the turn passes.
            BothLayoutsSaved(Layout(2, 2, "FL_H", 3, 2, "FR"), Layout(5, 5, "FU", 5, 6, "FD"));
            int open = Dialogs.OpenConnections();
            using (var amy = Seat.Start("amy"))
            using (var bob = Seat.Start("bob"))
            {
                amy.Bomb(9, 9);
                bob.Bomb(3, 2);
                Assert.Equal("GAME OVER! You Won!", bob.Text("LB_PW_Failure").TrimEnd());
                Assert.Equal(new object[] { "Destroyed", "You Win!" }, Statuses());
                // The winner goes from 4 to 5 wins. The loser gets a new row with 0 wins and 1
                // loss.
                Assert.Equal(new object[] { 5, 2 }, Dialogs.Sql("select Stats_GamesWon, Stats_GamesLost from Games_Statistics where Stats_UserName = 'bob'").Single());
                Assert.Equal(new object[] { 0, 1 }, Dialogs.Sql("select Stats_GamesWon, Stats_GamesLost from Games_Statistics where Stats_UserName = 'amy'").Single());

                // Four ticks let the loser's board poll and find the lost game.
                amy.Wait(4);
                Assert.Equal("GAME OVER - You Lost!", amy.Text("LB_PW_Failure"));
                // The loser's board now reveals the winner's part and shows the sunk part on her
                // own ocean.
                Assert.Equal(Reach.Shade(Properties.Resources.SquareShipF_Up), Reach.Shade(Reach.Get<PictureBox[,]>(amy.Board, "pb2d_BoardPics")[5, 5].BackgroundImage));
                Assert.Equal(Reach.Shade(Properties.Resources.SquareShipF_RHit), Reach.Shade(Reach.Get<PictureBox[,]>(amy.Board, "pb2d_BoardPics_MO")[3, 2].Image));
            }
            Assert.Equal(open, Dialogs.OpenConnections());
        }
        [Fact]
        public void ViewMyOceanShowsMyLayoutWithItsHitsAndReturnsToTheGame()
        {
            BothLayoutsSaved(Layout(2, 2, "FL_H", 3, 2, "FR", 7, 7, "MIS"), Layout(5, 5, "FU", 5, 6, "FD"));
            int open = Dialogs.OpenConnections();
            using (var amy = Seat.Start("amy"))
            {
                // The board is shown inside Act so the menu item is visible before the view is
                // opened.
                amy.Act(board =>
                {
                    board.Show();
                    Assert.True(Reach.Get<ToolStripMenuItem>(board, "viewMyOceanToolStripMenuItem").Visible);
                    Dialogs.When<Form_ViewMyOcean>(view =>
                    {
                        var squares = Reach.Get<PictureBox[,]>(view, "pb2d_BoardPics");
                        // The view draws hit parts as Image, and plain parts and misses as
                        // BackgroundImage.
                        Assert.Equal(Reach.Shade(Properties.Resources.SquareShipF_LHit), Reach.Shade(squares[2, 2].Image));
                        Assert.Equal(Reach.Shade(Properties.Resources.SquareShipF_Right), Reach.Shade(squares[3, 2].BackgroundImage));
                        Assert.Equal(Reach.Shade(Properties.Resources.SquareMissed), Reach.Shade(squares[7, 7].BackgroundImage));
                        Dialogs.Click(view, "btn_Continue");
                    });
                    Reach.Get<ToolStripMenuItem>(board, "viewMyOceanToolStripMenuItem").PerformClick();
                    Dialogs.Check();
                });
            }
            // With no game for this pair, the view hides Continue and shows all 14 × 10 = 140
            // squares as plain targets.
            Class_Globals.Vars.sg_P2_ID = "nobody";
            using (var view = new Form_ViewMyOcean())
            {
                Assert.False(Reach.Get<Button>(view, "btn_Continue").Visible);
                Assert.Equal(140, Reach.Get<PictureBox[,]>(view, "pb2d_BoardPics").Cast<PictureBox>()
                                       .Count(square => Reach.Shade(square.BackgroundImage) == Reach.Shade(Properties.Resources.SquareTarget)));
            }
            Assert.Equal(open, Dialogs.OpenConnections());
        }
    }
}
