using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace BombTheBoats.Tests
{
    /// <summary>
    /// Answers the program's modal forms as a user would: the action runs once the form of
    /// that type is up and the modal loop is idle.
    /// </summary>
    static class Dialogs
    {
        public static void When<T>(Action<T> act, Func<T, bool> which = null) where T : Form
        {
            EventHandler idle = null;
            idle = (sender, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && !f.IsDisposed && (which == null || which(f)));
                if (form != null)
                {
                    Application.Idle -= idle;
                    // wait until the window manager has made it the active form, as a user's form is
                    form.Activate();
                    for (int i = 0; i < 100 && Form.ActiveForm != form; i++)
                    {
                        Thread.Sleep(20);
                        Application.DoEvents();
                    }
                    try
                    {
                        act(form);
                    }
                    catch (Exception ex)
                    {
                        // close the form as a user would, so that the modal loop ends; the test rethrows
                        failure = ex;
                        form.DialogResult = DialogResult.OK;
                    }
                }
            };
            Application.Idle += idle;
        }

        static Exception failure;

        /// <summary>Reads the next message box's text and answers it with OK.</summary>
        public static void WhenMessage(Action<string> seen)
        {
            When<Form>(box =>
            {
                seen((string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box));
                box.DialogResult = DialogResult.OK;
            }, box => box.GetType().Name == "MessageBoxForm");
        }

        public static void AddPlayer(string name, string city, string state, string age)
        {
            Sql("delete from Players where PL_UserName = @N", "@N", name);
            Sql("insert into Players (PL_UserName, PL_pw, PL_FirstName, PL_EmailAddr1, PL_City, PL_StateCode, PL_AgeRange, PL_Last_UpDt)" +
                " values (@N, 'pw', @N, @E, @C, @S, @A, @D)", "@N", name, "@E", name + "@mail.example", "@C", city, "@S", state, "@A", age, "@D", DateTime.Now);
        }

        /// <summary>Throws what went wrong in an answer to a form, if anything did.</summary>
        public static void Check()
        {
            Exception ex = failure;
            failure = null;
            if (ex != null)
            {
                throw new Exception("answering a form failed", ex);
            }
        }

        public static void Click(Control form, string button)
        {
            Reach.Get<Button>(form, button).PerformClick();
        }

        /// <summary>
        /// Clicks the mouse at this point of the shown form, as a user would, so that the click goes to the
        /// window on top there; waits until the form has taken it.
        /// </summary>
        public static void MouseClick(Form form, int x, int y, Func<bool> taken)
        {
            form.Show();
            // the form comes up first, and two clicks closer than half a second would make a double click
            Pump(0.6, () => false);
            Process.Start("xdotool", "mousemove --window " + form.Handle + " " + x + " " + y + " click 1").WaitForExit();
            Pump(5, taken);
        }

        /// <summary>Lets the forms take their messages until done, for these seconds at most.</summary>
        public static void Pump(double seconds, Func<bool> done)
        {
            for (DateTime until = DateTime.Now.AddSeconds(seconds); !done() && DateTime.Now < until; Thread.Sleep(20))
            {
                Application.DoEvents();
            }
        }

        /// <summary>A computer game as the program starts it: sign in with Play Computer, Start Game!</summary>
        public static BombTheBoatsForm StartComputerGame()
        {
            Class_Globals.Vars.sg_PlayerUserName = "";
            Class_Globals.Vars.board_Cols = 14;
            Class_Globals.Vars.board_Rows = 10;
            When<Form_SignIn>(signIn =>
            {
                Reach.Get<RadioButton>(signIn, "RB_PlayComputer").Checked = true;
                Click(signIn, "btn_SignIn_Go");
            });
            var board = new BombTheBoatsForm();
            Check();
            return board;
        }

        /// <summary>
        /// The connections to the database stand-in that are still in use once the pool has closed
        /// its idle ones: a connection that the program never closed stays open.
        /// </summary>
        public static int OpenConnections()
        {
            SqlConnection.ClearAllPools();
            string remote = ":" + StandIns.PortOf("SQL_Server").ToString("X4");
            return File.ReadAllLines("/proc/net/tcp").Select(line => line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                       .Count(field => field[2].EndsWith(remote) && field[3] == "01");
        }

        /// <summary>Runs SQL against the test database, as the program's own settings reach it; returns its rows.</summary>
        public static List<object[]> Sql(string sql, params object[] nameValues)
        {
            var info = new Class_GetConnectInfo();
            info.Get_Vars();
            var rows = new List<object[]>();
            using (var connection = new SqlConnection("user id=" + info.My_SQL_AdminUserID + "; password=" + info.My_SQL_Password +
                                                      "; server=" + info.My_SQL_Server + "; database=" + info.My_SQL_DataBaseName))
            using (var command = new SqlCommand(sql, connection))
            {
                connection.Open();
                for (int i = 0; i < nameValues.Length; i += 2)
                {
                    command.Parameters.AddWithValue((string)nameValues[i], nameValues[i + 1]);
                }
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var row = new object[reader.FieldCount];
                        reader.GetValues(row);
                        rows.Add(row);
                    }
                }
            }
            return rows;
        }
    }
}
