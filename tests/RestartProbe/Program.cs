using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace BombTheBoats.Tests
{
    /// <summary>
    /// Runs the game's board as the game's Main does, answering its sign-in form with Play
    /// Computer, then chooses Start a New Game. Application.Restart starts the running program
    /// anew: this one, which then writes to the log that the sign-in form is up and ends.
    /// </summary>
    static class RestartProbe
    {
        const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        [STAThread]
        static void Main(string[] args)
        {
            string log = args[0];
            bool restarted = File.Exists(log);
            File.AppendAllText(log, "started\n");
            bool answered = false;
            Application.Idle += (sender, e) =>
            {
                Form_SignIn signIn = Application.OpenForms.OfType<Form_SignIn>().FirstOrDefault(f => f.Visible);
                if (signIn == null || answered)
                {
                    return;
                }
                answered = true;
                if (restarted)
                {
                    File.AppendAllText(log, "sign-in\n");
                    Environment.Exit(0);
                }
                ((RadioButton)typeof(Form_SignIn).GetField("RB_PlayComputer", Private).GetValue(signIn)).Checked = true;
                ((Button)typeof(Form_SignIn).GetField("btn_SignIn_Go", Private).GetValue(signIn)).PerformClick();
            };
            var board = new BombTheBoatsForm();
            board.Shown += (sender, e) =>
                ((ToolStripMenuItem)typeof(BombTheBoatsForm).GetField("startANewGameToolStripMenuItem", Private).GetValue(board)).PerformClick();
            Application.Run(board);
        }
    }
}
