/*
 * Drives the sign-in and sign-up forms through their private controls and click handlers, then
 * checks the forms' messages and DialogResult, the Class_Globals.Vars player fields, and the
 * Players and Win_Computers rows. Each test first deletes or inserts the rows it relies on, so it
 * gives the same result on every run against the shared database.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace BombTheBoats.Tests
{
    /// <summary>
    /// Tests in the "game" collection share one StandIns fixture, so they use the same database and
    /// xUnit does not run them in parallel with each other.
    /// </summary>
    [Collection("game")]
    public class SignInTests
    {
        /// <summary>Fills Form_SignUp as a new player would.</summary>
        static void FillSignUp(Form_SignUp form, string screenName, string email)
        {
            Reach.Get<TextBox>(form, "TB_ScreenName").Text = screenName;
            // The password is built from the screen name, so "reggie" gets "pwreggie", the value
            // the register test reads back.
            Reach.Get<TextBox>(form, "TB_PW").Text = "pw" + screenName;
            Reach.Get<TextBox>(form, "TB_FirstName").Text = "A Tester";
            Reach.Get<TextBox>(form, "TB_EmailAddr").Text = email;
            Reach.Get<TextBox>(form, "TB_City").Text = "Springfield";
            // Assigning SelectedItem only selects an entry if the list holds an item equal to this
            // string.
            Reach.Get<ListBox>(form, "listBox_StateCode").SelectedItem = "IL..Illinois";
            Reach.Get<ListBox>(form, "listBox_Ages").SelectedItem = "21-40 yrs";
        }

        static Form_SignIn OnlineSignIn(string user, string password)
        {
            var signIn = new Form_SignIn();
            Reach.Get<RadioButton>(signIn, "RB_PlayOnline").Checked = true;
            Reach.Get<TextBox>(signIn, "tb_UserName").Text = user;
            Reach.Get<TextBox>(signIn, "tb_Password").Text = password;
            // Clearing the user name first means a value left by an earlier sign-in can't make the
            // later global checks pass.
            Class_Globals.Vars.sg_PlayerUserName = "";
            // The form is never shown, so PerformClick would do nothing on its button; the handler
            // is called directly with no sender.
            Reach.Call(signIn, "btn_SignIn_Go_Click", null, EventArgs.Empty);
            return signIn;
        }

        [Fact]
        public void RegisterSavesTheNewPlayerAndHidesRegister()
        {
            Dialogs.Sql("delete from Players where PL_UserName = 'reggie'");
            using (var signIn = new Form_SignIn())
            {
                // The form is shown so that visibility is real and PerformClick on its button
                // works.
                signIn.Show();
                Reach.Get<RadioButton>(signIn, "RB_PlayOnline").Checked = true;
                var register = Reach.Get<Button>(signIn, "btn_Register");
                Assert.True(register.Visible);

                // The callback fills in and submits the Form_SignUp that the Register click below
                // opens.
                Dialogs.When<Form_SignUp>(form =>
                {
                    FillSignUp(form, "reggie", "reggie@mail.example");
                    Dialogs.Click(form, "btn_SignUp");
                });
                register.PerformClick();
                Dialogs.Check();
                Assert.False(register.Visible);
            }
            var row = Dialogs.Sql("select PL_pw, PL_FirstName, PL_EmailAddr1, PL_City, PL_StateCode, PL_AgeRange, PL_Last_UpDt" +
                                  " from Players where PL_UserName = 'reggie'")[0];
            // Only the first six columns are compared exactly; the seventh is the save time, which
            // differs on every run.
            Assert.Equal(new object[] { "pwreggie", "A Tester", "reggie@mail.example", "Springfield", "IL..Illinois", "21-40 yrs" }, row.Take(6).ToArray());
            Assert.IsType<DateTime>(row[6]);
        }

        [Fact]
        public void SignUpRefusesTakenNamesAndFailedChecksAndSavesNothing()
        {
            Dialogs.Sql("delete from Players where PL_UserName in ('taken', 'fresh')");
            Dialogs.Sql("insert into Players (PL_UserName, PL_pw, PL_FirstName, PL_EmailAddr1, PL_City, PL_StateCode, PL_AgeRange)" +
                        " values ('taken', 'pw', 'T', 'taken@mail.example', 'X', 'IL..Illinois', '21-40 yrs')");
            // Each case is a screen name, an email and the message that LB_EditMsg should show for
            // it.
            var cases = new[]
            {
                new[] { "taken", "other@mail.example", "Screen Name is already in use! Try another!" },
                new[] { "fresh", "taken@mail.example", "Email is already in use! Try another!" },
                new[] { "fresh", "no-at-sign.example", "Email address failed formatting!" },
            };
            foreach (var c in cases)
            {
                using (var form = new Form_SignUp())
                {
                    FillSignUp(form, c[0], c[1]);
                    Reach.Call(form, "btn_SignUp_Click", null, EventArgs.Empty);
                    Assert.Equal(c[2], Reach.Get<Label>(form, "LB_EditMsg").Text);
                    // A DialogResult of None means the form stays open after the refusal.
                    Assert.Equal(DialogResult.None, form.DialogResult);
                }
            }
            // The only matching row is the 'taken' one inserted above, so none of the refused
            // cases saved anything.
            Assert.Single(Dialogs.Sql("select * from Players where PL_UserName in ('taken', 'fresh')"));
        }

        [Fact]
        public void OnlineSignInFillsThePlayersGlobals()
        {
            Dialogs.Sql("delete from Players where PL_UserName = 'sally'");
            Dialogs.Sql("insert into Players (PL_UserName, PL_pw, PL_FirstName, PL_EmailAddr1, PL_City, PL_StateCode, PL_AgeRange)" +
                        " values ('sally', 'secret', 'Sally', 'sally@mail.example', 'Dover', 'DE..Delaware', '41-60 yrs')");
            // Counting open connections before and after shows that the success path and both
            // failure paths close every connection they open.
            int open = Dialogs.OpenConnections();
            using (var signIn = OnlineSignIn("sally", "secret"))
            {
                Assert.Equal(DialogResult.OK, signIn.DialogResult);
                Assert.Equal(new[] { "sally", "Sally", "41-60 yrs", "Dover", "DE..Delaware" },
                             new[] { Class_Globals.Vars.sg_PlayerUserName, Class_Globals.Vars.sg_PlayerFirstName, Class_Globals.Vars.sg_PlayerAgeRange,
                                     Class_Globals.Vars.sg_PlayerCity, Class_Globals.Vars.sg_PlayerState });
            }
            using (var signIn = OnlineSignIn("sally", ""))
            {
                Assert.Equal("Username and password are required.", Reach.Get<Label>(signIn, "lb_Message").Text);
            }
            using (var signIn = OnlineSignIn("sally", "wrong"))
            {
                Assert.Equal("UserName and/or password combination was not found.", Reach.Get<Label>(signIn, "lb_Message").Text);
                // After a wrong password the form stays open, so the player can try again.
                Assert.Equal(DialogResult.None, signIn.DialogResult);
            }
            Assert.Equal(open, Dialogs.OpenConnections());
        }

        [Fact]
        public void EachStartRecordsThisComputerOnceAndUpdatesIt()
        {
            // Only starting the game and disposing of it is needed for this computer to be
            // recorded.
            using (Dialogs.StartComputerGame())
            {
            }
            var first = Dialogs.Sql("select Win_Cmp_ID, Win_Cmp_LastUpDt_Date from Win_Computers where Win_Cmp_UserName = ''");
            using (Dialogs.StartComputerGame())
            {
            }
            var second = Dialogs.Sql("select Win_Cmp_ID, Win_Cmp_LastUpDt_Date from Win_Computers where Win_Cmp_UserName = ''");
            // A single row after two starts means the second start updated the existing row rather
            // than adding one.
            Assert.Single(second);
            // The ID is expected to be exactly eight uppercase hex digits.
            Assert.Matches("^[0-9A-F]{8}$", (string)second[0][0]);
            Assert.True((DateTime)second[0][1] > (DateTime)first[0][1]);
        }
    }
}
