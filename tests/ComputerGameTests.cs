/*
 * Tests that play the computer game through BombTheBoatsForm's own click and timer handlers, with
 * its fields, controls and handlers reached by name through Reach. Each game starts in
 * Dialogs.StartComputerGame, which hooks an answer to the sign-in form before the board is created
 * and rethrows any failure in that answer. Layout then swaps the random boats for a known set, and
 * Bomb fires the square's click handler directly. The tests share Class_Globals.Vars, the pending
 * form answers on Application.Idle and rows of the test database.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace BombTheBoats.Tests
{
    /// <summary>
    /// xUnit runs the tests of one collection one after another, which these need because they
    /// share globals, Idle answers and database rows.
    /// </summary>
    [Collection("game")]
    public class ComputerGameTests
    {
        /// <summary>Replaces the computer's random boats by these parts and counts them.</summary>
        static void Layout(BombTheBoatsForm board, params object[] partsAt)
        {
            // Each triple in partsAt is a first index, a second index and a part code, so "5, 4,
            // "FU"" puts FU at [5,4]; the list must hold whole triples.
            var stats = Reach.Get<string[,]>(board, "sa2d_Board_Veh_Stats");
            // Clearing first removes every random part, so only the given parts stay on the board.
            Array.Clear(stats, 0, stats.Length);
            for (int k = 0; k < partsAt.Length; k += 3)
            {
                stats[(int)partsAt[k], (int)partsAt[k + 1]] = (string)partsAt[k + 2];
            }
            // The needed count is the number of triples, for example 9 values give 3.
            Reach.Set(board, "torpedoesNeeded", partsAt.Length / 3);
        }

        static void Bomb(BombTheBoatsForm board, int i, int j)
        {
            // Calling the handler with the square's picture box as sender stands in for a mouse
            // click on that square.
            Reach.Call(board, "pb_Click_GetSquareLocation", Reach.Get<PictureBox[,]>(board, "pb2d_BoardPics")[i, j], EventArgs.Empty);
        }

        static string Text(Control form, string label)
        {
            return Reach.Get<Control>(form, label).Text;
        }

        [Fact]
        public void StartPassesTheVersionCheckWithoutSponsorPictures()
        {
            // Counting before and after the game shows whether the game left a database connection
            // open.
            int open = Dialogs.OpenConnections();
            using (var board = Dialogs.StartComputerGame())
            {
                Assert.Equal("", Text(board, "LB_PW_Failure"));
                Assert.Null(Reach.Get<PictureBox>(board, "pb_Sponsor01").Image);
                Assert.Equal("", Text(board, "LL_Sponsor01"));
            }
            Assert.Equal(open, Dialogs.OpenConnections());
        }

        [Fact]
        public void PlayComputerOpensTheBoardWithTheClockRunning()
        {
            using (var board = Dialogs.StartComputerGame())
            {
                // 140 is the 14 columns by 10 rows that StartComputerGame sets.
                Assert.Equal(140, Reach.Get<PictureBox[,]>(board, "pb2d_BoardPics").Length);
                Assert.NotEqual("0", Text(board, "LB_TorpedoesNeeded"));
                // The condition is never met, so the loop pumps the full 1.5 seconds and the clock
                // timer can tick.
                Dialogs.Pump(1.5, () => false);
                Assert.True(Reach.Get<int>(board, "countSecond") >= 1);
                Assert.Equal(Reach.Get<int>(board, "countSecond").ToString(), Text(board, "LB_Clock"));
            }
        }

        [Fact]
        public void HitLowersBombsNeededAndMissLowersBombsLeft()
        {
            using (var board = Dialogs.StartComputerGame())
            {
                // A three-part boat at [5,4], [5,5] and [5,6], so 3 hits are needed.
                Layout(board, 5, 4, "FU", 5, 5, "MD", 5, 6, "FD");
                var squares = Reach.Get<PictureBox[,]>(board, "pb2d_BoardPics");
                int left = Reach.Get<int>(board, "roundsLeft");

                // A hit takes the needed count from 3 to 2.
                Bomb(board, 5, 6);
                Assert.Equal("2", Text(board, "LB_TorpedoesNeeded"));
                Assert.Equal(Reach.Shade(Properties.Resources.SquareHit), Reach.Shade(squares[5, 6].Image));

                // With this box checked, a hit shows the boat-part picture instead of the plain
                // hit picture.
                Reach.Get<CheckBox>(board, "cb_ShowHitBoats").Checked = true;
                Bomb(board, 5, 5);
                Assert.Equal("1", Text(board, "LB_TorpedoesNeeded"));
                Assert.Equal(Reach.Shade(Properties.Resources.SquareShipMHit), Reach.Shade(squares[5, 5].Image));

                // [1,1] holds no part and lies next to no boat end, so it costs a bomb but no jet.
                Bomb(board, 1, 1);
                Assert.Equal((left - 1).ToString(), Text(board, "LB_RoundsLeft"));
                Assert.Equal(Reach.Shade(Properties.Resources.SquareMissed), Reach.Shade(squares[1, 1].Image));
                Assert.Equal(3, Reach.Get<int>(board, "jetCounter"));
            }
        }

        [Fact]
        public void MissNextToABoatsEndShootsAJetDownAndTheThirdLoses()
        {
            using (var board = Dialogs.StartComputerGame())
            {
                // Four two-part boats, three vertical and one horizontal, with empty squares
                // before their ends.
                Layout(board, 5, 5, "FU", 5, 6, "FD", 8, 2, "FL", 9, 2, "FR", 2, 8, "FU", 2, 9, "FD", 0, 5, "FU", 0, 6, "FD");

                Bomb(board, 0, 4);   // above a boat in the first column: no jet
                Assert.Equal(3, Reach.Get<int>(board, "jetCounter"));
                Bomb(board, 5, 4);   // just above a vertical boat
                Assert.Equal(2, Reach.Get<int>(board, "jetCounter"));
                Bomb(board, 7, 2);   // just left of a horizontal boat
                Assert.Equal(1, Reach.Get<int>(board, "jetCounter"));
                Assert.Equal(Reach.Shade(Properties.Resources.SquareMasterJetDown), Reach.Shade(Reach.Get<PictureBox[,]>(board, "pb2d_BoardPics")[7, 2].Image));
                // Just above the vertical boat at [2,8], the third such miss, which takes the last
                // jet.
                Bomb(board, 2, 7);
                Assert.Equal(0, Reach.Get<int>(board, "jetCounter"));
                Assert.Equal("You are out of Jets  -- Game Over!", Text(board, "LB_Results"));
                Assert.Equal("GAME OVER!  You Lost!   ", Text(board, "LB_PW_Failure"));
                // The clock stops when the game ends.
                Assert.False(Reach.Get<Timer>(board, "timer_Clock").Enabled);
            }
        }

        [Fact]
        public void SinkingEveryShipPartWins()
        {
            using (var board = Dialogs.StartComputerGame())
            {
                // A two-part boat, so the game ends after exactly two hits.
                Layout(board, 3, 3, "FL", 4, 3, "FR");
                Bomb(board, 3, 3);
                Assert.Equal("", Text(board, "LB_PW_Failure"));
                Bomb(board, 4, 3);
                Assert.Equal("You have destroyed all targets -- Game Over!", Text(board, "LB_Results"));
                Assert.Equal("GAME OVER! You Won!   ", Text(board, "LB_PW_Failure"));
                Assert.False(Reach.Get<Timer>(board, "timer_Clock").Enabled);
                Bomb(board, 6, 6);   // the game is over: the board takes no more bombs
                // The square keeps its target background and gets no image, so the click changed
                // nothing.
                Assert.Equal(Reach.Shade(Properties.Resources.SquareTarget), Reach.Shade(Reach.Get<PictureBox[,]>(board, "pb2d_BoardPics")[6, 6].BackgroundImage));
                Assert.Null(Reach.Get<PictureBox[,]>(board, "pb2d_BoardPics")[6, 6].Image);
            }
        }

        [Fact]
        public void RunningOutOfBombsLoses()
        {
            using (var board = Dialogs.StartComputerGame())
            {
                Layout(board, 3, 3, "FL", 4, 3, "FR");
                // With one bomb left, a single miss at [10,8] ends the game.
                Reach.Set(board, "roundsLeft", 1);
                Bomb(board, 10, 8);
                Assert.Equal("You are out of Bombs  -- Game Over!", Text(board, "LB_Results"));
                Assert.Equal("GAME OVER!  You Lost!   ", Text(board, "LB_PW_Failure"));
            }
        }

        [Fact]
        public void TurnOffSoundsStopsTheSonar()
        {
            using (var board = Dialogs.StartComputerGame())
            {
                // From 0, one tick moves the sonar count to 1; with sound off, the next tick
                // leaves it at 1.
                Reach.Set(board, "iSonarCnt", 0);
                Reach.Call(board, "timer_Clock_Tick", null, EventArgs.Empty);
                Assert.Equal(1, Reach.Get<int>(board, "iSonarCnt"));
                Reach.Get<CheckBox>(board, "cb_TurnOffSound").Checked = true;
                Reach.Call(board, "timer_Clock_Tick", null, EventArgs.Empty);
                Assert.Equal(1, Reach.Get<int>(board, "iSonarCnt"));
            }
        }

        [Fact]
        public void DrawMinMaxAndCustomRedrawTheBoardAndRefuseABadSize()
        {
            using (var board = Dialogs.StartComputerGame())
            {
                // Draw Min and Draw Max by the mouse, where they stand on the board
                Dialogs.MouseClick(board, 690, 89, () => Reach.Get<PictureBox[,]>(board, "pb2d_BoardPics").Length != 14 * 10);
                // Draw Min changes the board to 10 columns by 7 rows.
                Assert.Equal(10 * 7, Reach.Get<PictureBox[,]>(board, "pb2d_BoardPics").Length);
                int parts = 0;
                // Counts the parts of the new random layout; the needed label must match that
                // count.
                foreach (string part in Reach.Get<string[,]>(board, "sa2d_Board_Veh_Stats"))
                {
                    parts += part == null ? 0 : 1;
                }
                Assert.Equal(parts.ToString(), Text(board, "LB_TorpedoesNeeded"));

                // 30 columns and an empty text are both rejected, and the board keeps its size.
                Reach.Get<TextBox>(board, "TB_Cols").Text = "30";
                Reach.Call(board, "btn_Resize_Click", null, EventArgs.Empty);
                Assert.Equal("Invalid Size", Text(board, "LB_SizeError"));
                Reach.Get<TextBox>(board, "TB_Cols").Text = "";
                Reach.Call(board, "btn_Resize_Click", null, EventArgs.Empty);
                Assert.Equal("Invalid Size", Text(board, "LB_SizeError"));

                // The wait ends once the board is no longer 10 by 7; Draw Max makes it 28 by 13.
                Dialogs.MouseClick(board, 760, 89, () => Reach.Get<PictureBox[,]>(board, "pb2d_BoardPics").Length != 10 * 7);
                Assert.Equal(28 * 13, Reach.Get<PictureBox[,]>(board, "pb2d_BoardPics").Length);

                // 12 by 8 is accepted and clears the error label.
                Reach.Get<TextBox>(board, "TB_Cols").Text = "12";
                Reach.Get<TextBox>(board, "TB_Rows").Text = "8";
                Reach.Call(board, "btn_Resize_Click", null, EventArgs.Empty);
                Assert.Equal("", Text(board, "LB_SizeError"));
                Assert.Equal(12 * 8, Reach.Get<PictureBox[,]>(board, "pb2d_BoardPics").Length);
            }
        }

        [Fact]
        public void SignInOverviewShowsItsTextAndAboutOpensFormAbout()
        {
            string overview = null, about = null;
            // The answers are hooked on Application.Idle before the form exists; the board's
            // constructor below raises the sign-in form modally, and the inner answer is hooked
            // before the About click opens Form_About.
            Dialogs.When<Form_SignIn>(signIn =>
            {
                Reach.Call(signIn, "overviewToolStripMenuItem_Click", null, EventArgs.Empty);
                overview = Text(signIn, "TB_Overview");
                Dialogs.When<Form_About>(form =>
                {
                    about = Text(form, "LB_About");
                    Dialogs.Click(form, "btn_OK");
                });
                Reach.Call(signIn, "aboutToolStripMenuItem_Click", null, EventArgs.Empty);
                Reach.Get<RadioButton>(signIn, "RB_PlayComputer").Checked = true;
                Dialogs.Click(signIn, "btn_SignIn_Go");
            });
            // Resets the player name, as StartComputerGame does.
            Class_Globals.Vars.sg_PlayerUserName = "";
            using (new BombTheBoatsForm())
            {
                // Rethrows any exception raised inside the answers above.
                Dialogs.Check();
                Assert.StartsWith("The game board is a grid of squares", overview);
                Assert.Contains(Class_Globals.Vars.sg_Version, about);
            }
        }

        [Fact]
        public void SponsorPicturesAndLinksShowAndTheFirstLinkCarriesItsUrl()
        {
            // One PNG serves as all three advertiser pictures.
            var picture = new MemoryStream();
            Properties.Resources.SmileyHappy.Save(picture, System.Drawing.Imaging.ImageFormat.Png);
            Dialogs.Sql("update Games_AvailableMaster set GA_Advertiser_01 = @P, GA_Advertiser_02 = @P, GA_Advertiser_03 = @P," +
                        " GA_Advertiser_01_Url = 'http://one.example/', GA_Advertiser_02_Url = 'http://two.example/'," +
                        " GA_Advertiser_03_Url = 'http://three.example/'", "@P", picture.ToArray());
            try
            {
                using (var board = Dialogs.StartComputerGame())
                {
                    board.Show();
                    Assert.NotNull(Reach.Get<PictureBox>(board, "pb_Sponsor03").Image);
                    Assert.Equal("http://two.example/", Text(board, "LL_Sponsor02"));
                    var link = Reach.Get<LinkLabel>(board, "LL_Sponsor01");
                    Assert.Equal("Click to Visit", link.Text);
                    // Asks for the link under a point 3 pixels in and halfway down; its LinkData
                    // holds the URL.
                    var clicked = (LinkLabel.Link)Reach.Call(link, "PointInLink", 3, link.Height / 2);
                    Assert.Equal("http://one.example/", clicked.LinkData);
                }
            }
            finally
            {
                // Pictures return to null for later tests; the first test of this class expects no
                // sponsor picture.
                Dialogs.Sql("update Games_AvailableMaster set GA_Advertiser_01 = null, GA_Advertiser_02 = null, GA_Advertiser_03 = null");
            }
        }
        [Fact]
        public void ListTopWinnersListsMostWinsFirstAndSortsByAClickedColumn()
        {
            // Removes rows left by an earlier run, so only the four rows below match.
            Dialogs.Sql("delete from Games_Statistics where Stats_UserName like 'top%'");
            // top4 belongs to another game id, so it must not be listed.
            foreach (var row in new[] { new object[] { "top1", 9, "BombBoats" }, new object[] { "top2", 3, "BombBoats" },
                                        new object[] { "top3", 12, "BombBoats" }, new object[] { "top4", 50, "OtherGame" } })
            {
                Dialogs.Sql("insert into Games_Statistics (Stats_UserName, Stats_GamesWon, Stats_Game_ID, Stats_GamesLost) values (@U, @W, @G, 1)",
                            "@U", row[0], "@W", row[1], "@G", row[2]);
            }
            var shown = new System.Collections.Generic.List<string>();
            Dialogs.When<Form_TopPlayerScores>(scores =>
            {
                var list = Reach.Get<ListView>(scores, "LV_TopPlayers");
                // Lists only the rows of this test as name:won/lost, in shown order.
                Func<string> ours = () => string.Join(" ", list.Items.Cast<ListViewItem>().Where(i => i.Text.StartsWith("top"))
                                                              .Select(i => i.Text + ":" + i.SubItems[1].Text + "/" + i.SubItems[2].Text));
                shown.Add(ours());
                // Clicking column 0 sorts by the name column.
                Reach.Call(scores, "LV_TopPlayers_ColumnClick", list, new ColumnClickEventArgs(0));
                shown.Add(ours());
                Dialogs.Click(scores, "btn_Close");
            });
            using (var board = Dialogs.StartComputerGame())
            {
                board.Show();
                // This menu item is hidden in a computer game.
                Assert.False(Reach.Get<ToolStripMenuItem>(board, "viewMyOceanToolStripMenuItem").Visible);
                Reach.Call(board, "listTopWinnersToolStripMenuItem_Click", null, EventArgs.Empty);
                Dialogs.Check();
            }
            // First by most wins, 12, 9, then 3; after the click by name; top4 never appears.
            Assert.Equal(new[] { "top3:12/1 top1:9/1 top2:3/1", "top1:9/1 top2:3/1 top3:12/1" }, shown);
        }

        [Fact]
        public void StartANewGameEndsTheProgramAndStartsItAgainAtTheSignInForm()
        {
            // A unique log file, so runs cannot read each other's log.
            string log = Path.Combine(Path.GetTempPath(), "btb-restart-" + Guid.NewGuid().ToString("N"));
            // The probe runs as its own mono process, because starting a new game ends the running
            // program.
            var first = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("mono",
                "\"" + StandIns.Root + "/tests/RestartProbe/bin/Debug/net48/RestartProbe.exe\" \"" + log + "\"") { UseShellExecute = false });
            // The first process may take up to 60 seconds to end.
            Assert.True(first.WaitForExit(60000));
            // The restarted program writes later, so this waits up to 300 times 100 ms, 30
            // seconds, for "sign-in".
            for (int i = 0; i < 300 && !(File.Exists(log) && File.ReadAllText(log).Contains("sign-in")); i++)
            {
                System.Threading.Thread.Sleep(100);
            }
            // Two starts and then the sign-in form show that the program started once more and
            // reached the sign-in form.
            Assert.Equal("started\nstarted\nsign-in\n", File.ReadAllText(log));
            File.Delete(log);
        }
    }
}
