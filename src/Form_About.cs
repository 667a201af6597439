/*
 * Shows the game's name and the version from Class_Globals.Vars.sg_Version; the OK button closes
 * the form.
 */
using System;
using System.Windows.Forms;

namespace BombTheBoats
{
    public partial class Form_About : Form
    {
        public Form_About()
        {
            InitializeComponent();
            LB_About.Text = "Bomb The Boats\r\nVersion " + Class_Globals.Vars.sg_Version + "\r\nby SOLRENEX";
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
