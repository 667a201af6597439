/*
 * Drives the lobby form against the shared database: listing games, requesting a game through the
 * player dialog, continuing with a mail, deleting a game, and editing the account. The constructor
 * seeds four players and deletes their game and board rows, so each test starts from the rows it
 * adds itself. It also sets the globals to the signed-in player and a 14 × 10 board. Code passed
 * to Dialogs.When works on a form of that type opened by the click that follows it, and
 * Dialogs.Check is called after that click. Each test takes Dialogs.OpenConnections() first and
 * expects the same count at the end.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace BombTheBoats.Tests
{
    [Collection("game")]
    public class LobbyTests
    {
        /// <summary>
        /// Received through the constructor. Tests use it to take the database or the mail service
        /// away and bring it back within a single test.
        /// </summary>
        readonly StandIns standIns;

        public LobbyTests(StandIns standIns)
        {
            this.standIns = standIns;
            // The four players give the request dialog's filters something to split. Two others
            // share the signed-in player's state, and one shares his age range. The city filter is
            // expected to keep both the same city and one that only begins with the same word.
            Dialogs.AddPlayer("lou", "Springfield", "IL..Illinois", "21-40 yrs");
            Dialogs.AddPlayer("max", "Springfield", "IL..Illinois", "41-60 yrs");
            Dialogs.AddPlayer("ned", "Chicago", "IL..Illinois", "21-40 yrs");
            Dialogs.AddPlayer("ola", "Springfield Gardens", "NY..New York", "61+ years");
            // Each entry joins a table and its key column, so one delete string per table removes
            // the four players' rows. Rows left over from earlier runs would otherwise change the
            // counts asserted below.
            foreach (string table in new[] { "Games_Control where GC_UserName", "BTB_Player_1_Boards where P1_ID_UserName", "BTB_Player_2_Boards where P2_P1_UserName" })
            {
                Dialogs.Sql("delete from " + table + " in ('lou', 'max', 'ned', 'ola')");
            }
            // The lobby and its dialogs read the signed-in player from these globals. The 14 × 10
            // size is what a game requested from the lobby is expected to record.
            Class_Globals.Vars.sg_PlayerUserName = "lou";
            Class_Globals.Vars.sg_PlayerCity = "Springfield";
            Class_Globals.Vars.sg_PlayerState = "IL..Illinois";
            Class_Globals.Vars.sg_PlayerAgeRange = "21-40 yrs";
            Class_Globals.Vars.board_Cols = 14;
            Class_Globals.Vars.board_Rows = 10;
        }

        /// <summary>
        /// Writes a game row directly, with the first player 'Requested', the second
        /// 'ResponseNeeded' and a 12 × 9 board. That size tells these rows apart from ones the
        /// lobby writes with the global 14 × 10. gameId defaults to the game the lobby lists.
        /// </summary>
        static void AddGame(string p1, string p2, string gameId = "BombBoats")
        {
            Dialogs.Sql("insert into Games_Control (GC_UserName, GC_P1_Status, GC_Game_ID, GC_Player_2, GC_P2_Status, GC_Cols, GC_Rows)" +
                        " values (@P1, 'Requested', @G, @P2, 'ResponseNeeded', 12, 9)", "@P1", p1, "@P2", p2, "@G", gameId);
        }

        /// <summary>
        /// Flattens each row into its subitem texts; subitem 0 is the item's own text, so the first
        /// column is included.
        /// </summary>
        static string[][] Rows(ListView list)
        {
            return list.Items.Cast<ListViewItem>().Select(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray()).ToArray();
        }

        static Form_ListActiveGames OpenLobby()
        {
            // The player name is set before Show, and the form is shown modelessly so tests can
            // work its controls and handlers directly.
            var lobby = new Form_ListActiveGames { ReturnUserName = "lou" };
            lobby.Show();
            return lobby;
        }

        static void Select(Form_ListActiveGames lobby, string p2)
        {
            // Selects the row whose third column holds the given second player; First throws,
            // failing the test, if no row matches.
            Reach.Get<ListView>(lobby, "LV_PlayerGames").Items.Cast<ListViewItem>().First(i => i.SubItems[2].Text == p2).Selected = true;
        }

        [Fact]
        public void ListsTheBombBoatsGamesThePlayerSitsIn()
        {
            // Four games: two with the signed-in player on either side, one without him, and one
            // under another game ID. Only the first two may be listed.
            AddGame("lou", "max");
            AddGame("ned", "lou");
            AddGame("max", "ola");
            AddGame("lou", "ola", "OtherGame");
            int open = Dialogs.OpenConnections();
            using (var lobby = OpenLobby())
            {
                // Rows are sorted by the first column here, so the test does not depend on the
                // order the lobby loads them in.
                var rows = Rows(Reach.Get<ListView>(lobby, "LV_PlayerGames")).OrderBy(r => r[0]).ToArray();
                Assert.Equal(new[] { "lou", "Requested", "max", "ResponseNeeded", "12", "9" }, rows[0]);
                Assert.Equal(new[] { "ned", "Requested", "lou", "ResponseNeeded", "12", "9" }, rows[1]);
                Assert.Equal(2, rows.Length);
            }
            Assert.Equal(open, Dialogs.OpenConnections());
        }

        [Fact]
        public void RequestAGameFiltersThePlayersAndAddsOneGameForThePair()
        {
            AddGame("ned", "lou");
            int open = Dialogs.OpenConnections();
            var shown = new System.Collections.Generic.Dictionary<string, string>();
            // Runs inside the request dialog: records the listed names unfiltered and with each
            // filter alone, then picks a player.
            Dialogs.When<Form_RequestGamePlayer>(request =>
            {
                var players = Reach.Get<ListView>(request, "LV_PlayersList");
                // Only three-letter names are compared, so other players in the shared database
                // stay out of the strings. The signed-in player is expected to be absent from the
                // list.
                Func<string> names = () => string.Join(",", Rows(players).Select(r => r[0]).OrderBy(n => n).Where(n => n.Length == 3));
                shown["all"] = names();
                foreach (string filter in new[] { "CB_MyCityOnly", "CB_MyStateOnly", "CB_MyAgeRange" })
                {
                    // Each box is unchecked again before the next, so every recorded list reflects
                    // one filter only.
                    Reach.Get<CheckBox>(request, filter).Checked = true;
                    shown[filter] = names();
                    Reach.Get<CheckBox>(request, filter).Checked = false;
                }
                // a selection change that leaves nothing selected picks no player
                Reach.Call(request, "LV_PlayersList_SelectedIndexChanged", null, EventArgs.Empty);
                // DialogResult staying None shows the dialog did not close.
                Assert.Equal(DialogResult.None, request.DialogResult);
                // Any message box raised next is accepted without checking its text.
                Dialogs.WhenMessage(text => { });
                // Selecting a row picks the player. The game row asserted after Check comes from
                // this pick.
                players.Items.Cast<ListViewItem>().First(i => i.Text == "max").Selected = true;
            });
            using (var lobby = OpenLobby())
            {
                Dialogs.Click(lobby, "btn_RequestPlayer");
                Dialogs.Check();
                // Expected lists: all three others; the city filter drops the Chicago player; the
                // state filter drops the New York player; the age filter keeps only the player
                // aged 21-40.
                Assert.Equal("max,ned,ola", shown["all"]);
                Assert.Equal("max,ola", shown["CB_MyCityOnly"]);
                Assert.Equal("max,ned", shown["CB_MyStateOnly"]);
                Assert.Equal("ned", shown["CB_MyAgeRange"]);
                // The new row takes its size from the globals (14 × 10, not AddGame's 12 × 9) and
                // gets the same statuses AddGame writes.
                var game = Dialogs.Sql("select GC_P1_Status, GC_P2_Status, GC_Cols, GC_Rows, GC_GameVersion from Games_Control" +
                                       " where GC_UserName = 'lou' and GC_Player_2 = 'max' and GC_Game_ID = 'BombBoats'");
                Assert.Equal(new object[] { "Requested", "ResponseNeeded", 14, 10, "4.4" }, game.Single());

                // This time the dialog picks the player who already has a game with the signed-in
                // player (added at the start of this test). The lobby must report it and add
                // nothing.
                Dialogs.When<Form_RequestGamePlayer>(request =>
                {
                    Dialogs.WhenMessage(text => { });
                    Reach.Get<ListView>(request, "LV_PlayersList").Items.Cast<ListViewItem>().First(i => i.Text == "ned").Selected = true;
                });
                Dialogs.Click(lobby, "btn_RequestPlayer");
                Dialogs.Check();
                Assert.Contains("is already in table list", Reach.Get<Label>(lobby, "LB_Message").Text);
                // Two rows: the game added at the start and the one requested above.
                Assert.Equal(2, Dialogs.Sql("select * from Games_Control where 'lou' in (GC_UserName, GC_Player_2)").Count);

                // the database is lost once the player is picked: the lobby says so and stays
                Dialogs.When<Form_RequestGamePlayer>(request =>
                {
                    Dialogs.WhenMessage(text => { });
                    // The database is stopped inside the handler, after the dialog has filled its
                    // list but before the pick.
                    standIns.StopSql();
                    Reach.Get<ListView>(request, "LV_PlayersList").Items.Cast<ListViewItem>().First(i => i.Text == "ola").Selected = true;
                });
                // finally restarts the database even if the click throws, so the assertions and
                // later tests run against it.
                try
                {
                    Dialogs.Click(lobby, "btn_RequestPlayer");
                }
                finally
                {
                    standIns.StartSql();
                }
                Dialogs.Check();
                Assert.StartsWith("Read Error: ", Reach.Get<Label>(lobby, "LB_Message").Text);
                // The count staying at two shows the failed request wrote no row.
                Assert.Equal(2, Dialogs.Sql("select * from Games_Control where 'lou' in (GC_UserName, GC_Player_2)").Count);
            }
            Assert.Equal(open, Dialogs.OpenConnections());
        }

        [Fact]
        public void ContinueMailsTheSecondPlayerOnceAndClosesTheLobby()
        {
            AddGame("lou", "max");
            AddGame("lou", "ned");
            int open = Dialogs.OpenConnections();
            using (var lobby = OpenLobby())
            {
                Select(lobby, "max");
                // Selecting a row alone loads its players, statuses and board size (12 from
                // AddGame) into the globals and shows the delete button.
                Assert.Equal(new[] { "lou", "max", "Requested", "ResponseNeeded" },
                             new[] { Class_Globals.Vars.sg_P1_ID, Class_Globals.Vars.sg_P2_ID, Class_Globals.Vars.sg_P1_GameStatus, Class_Globals.Vars.sg_P2_GameStatus });
                Assert.Equal(12, Class_Globals.Vars.board_Cols);
                Assert.True(Reach.Get<Button>(lobby, "btn_DeleteGame").Visible);

                // Mail count before continuing. Continuing must add exactly one mail, addressed to
                // the second player.
                int before = standIns.Mails().Length;
                Dialogs.Click(lobby, "btn_Continue");
                Assert.Equal(DialogResult.OK, lobby.DialogResult);
                string mail = standIns.Mails().Single(m => m.Contains("To: max@mail.example"));
                Assert.Equal(before + 1, standIns.Mails().Length);
                Assert.Contains("To: max@mail.example", mail);
                Assert.Contains("Subject: BombTheBoats Player Requesting a game!", mail);
                Assert.Contains("UserName: lou has requested you to play Bomb The Boats!", mail);

                // DialogResult is reset so the second click's OK can be observed. The count
                // staying at before + 1 shows the second player is mailed only once for this game.
                lobby.DialogResult = DialogResult.None;
                Dialogs.Click(lobby, "btn_Continue");
                Assert.Equal(DialogResult.OK, lobby.DialogResult);
                Assert.Equal(before + 1, standIns.Mails().Length);

                // Clearing the selection and picking the other game switches the globals to that
                // game's second player.
                Dialogs.Click(lobby, "btn_ClearSelection");
                Select(lobby, "ned");
                Assert.Equal("ned", Class_Globals.Vars.sg_P2_ID);
                lobby.DialogResult = DialogResult.None;
                // The mail service is stopped for this click only; finally restarts it even if the
                // click throws.
                standIns.StopMail();
                try
                {
                    Dialogs.Click(lobby, "btn_Continue");
                }
                finally
                {
                    standIns.StartMail();
                }
                // A failed mail shows its error and leaves the lobby open, with DialogResult still
                // None.
                Assert.StartsWith("Email Failed: ", Reach.Get<Label>(lobby, "LB_Message").Text);
                Assert.Equal(DialogResult.None, lobby.DialogResult);
            }
            Assert.Equal(open, Dialogs.OpenConnections());
        }

        [Fact]
        public void DeleteRemovesTheGameAndBothBoards()
        {
            AddGame("lou", "ola");
            // Board rows for both sides, so the delete has to reach all three tables.
            Dialogs.Sql("insert into BTB_Player_1_Boards (P1_ID_UserName, P1_P2_UserName, P1_Type, P1_Game_ID) values ('lou', 'ola', 'VEH', 'BombBoats')");
            Dialogs.Sql("insert into BTB_Player_2_Boards (P2_ID_UserName, P2_P1_UserName, P2_Type, P2_Game_ID) values ('ola', 'lou', 'VEH', 'BombBoats')");
            int open = Dialogs.OpenConnections();
            using (var lobby = OpenLobby())
            {
                Select(lobby, "ola");
                Dialogs.Click(lobby, "btn_DeleteGame");
                // The list is already refreshed empty while the lobby is open. The database checks
                // follow after it closes.
                Assert.Empty(Rows(Reach.Get<ListView>(lobby, "LV_PlayerGames")));
            }
            Assert.Equal(open, Dialogs.OpenConnections());
            Assert.Empty(Dialogs.Sql("select * from Games_Control where GC_UserName = 'lou'"));
            Assert.Empty(Dialogs.Sql("select * from BTB_Player_1_Boards where P1_ID_UserName = 'lou'"));
            Assert.Empty(Dialogs.Sql("select * from BTB_Player_2_Boards where P2_P1_UserName = 'lou'"));
        }

        [Fact]
        public void EditMyAccountShowsTheSavedValuesAndSavesChecked()
        {
            string saved = null;
            int open = Dialogs.OpenConnections();
            // Runs inside the account dialog: checks the loaded values, tries each refused input,
            // then saves a valid change.
            Dialogs.When<Form_EDitMyAccount>(edit =>
            {
                Assert.Equal("lou", Reach.Get<TextBox>(edit, "TB_ScreenName").Text);
                Assert.Equal('*', Reach.Get<TextBox>(edit, "TB_PW").PasswordChar);
                Assert.Equal("Springfield", Reach.Get<TextBox>(edit, "TB_City").Text);
                Assert.Equal("IL..Illinois", Reach.Get<ListBox>(edit, "listBox_StateCode").SelectedItem);
                Assert.Equal("21-40 yrs", Reach.Get<ListBox>(edit, "listBox_Ages").SelectedItem);

                // Each entry holds a text box, a value to try and the message expected in
                // LB_EditMsg. The last value is another seeded player's saved address.
                var refusals = new[]
                {
                    new[] { "TB_City", "", "City is blank!  This is used for filtering later!" },
                    new[] { "TB_PW", "it's", "Password can not contain single or double quotes!" },
                    new[] { "TB_EmailAddr", "lou.mail.example", "Email address failed formatting!" },
                    new[] { "TB_EmailAddr", "max@mail.example", "Email is already in use! Try another!" },
                };
                foreach (var r in refusals)
                {
                    var box = Reach.Get<TextBox>(edit, r[0]);
                    // The box's value is restored after each refusal, so only one field is wrong
                    // per save.
                    string kept = box.Text;
                    box.Text = r[1];
                    Dialogs.Click(edit, "btn_SaveChanges");
                    Assert.Equal(r[2], Reach.Get<Label>(edit, "LB_EditMsg").Text);
                    box.Text = kept;
                }
                Reach.Get<TextBox>(edit, "TB_City").Text = "Peoria";
                Reach.Get<ListBox>(edit, "listBox_Ages").SelectedItem = "41-60 yrs";
                // The confirmation text is captured so it can be asserted after the dialog has
                // closed.
                Dialogs.WhenMessage(text => saved = text);
                Dialogs.Click(edit, "btn_SaveChanges");
            });
            using (var lobby = OpenLobby())
            {
                Reach.Call(lobby, "editMyAccountToolStripMenuItem_Click", null, EventArgs.Empty);
                Dialogs.Check();
            }
            Assert.Equal("Changes were saved!", saved);
            Assert.Equal(open, Dialogs.OpenConnections());
            // City and age range are changed; the state and the address are kept from the seeded
            // row.
            Assert.Equal(new object[] { "Peoria", "41-60 yrs", "IL..Illinois", "lou@mail.example" },
                         Dialogs.Sql("select PL_City, PL_AgeRange, PL_StateCode, PL_EmailAddr1 from Players where PL_UserName = 'lou'").Single());
        }
    }
}
