/*
 * Holds program-wide mutable state as public static fields. It covers the signed-in player's
 * profile strings, the two players' IDs and game statuses, fixed status texts, and the board size
 * with its allowed range. Callers read these directly: the ocean view builds its grid from
 * board_Cols and board_Rows, and compares sg_P1_ID with sg_PlayerUserName to choose which table to
 * read.
 */
namespace BombTheBoats
{
    public static class Class_Globals
    {
        public static class Vars
        {

            public static string sg_Version = "4.4";
            public static string sg_PlayerUserName = "";
            public static string sg_PlayerFirstName = "";
            public static string sg_PlayerAgeRange = "";
            public static string sg_PlayerCity = "";
            public static string sg_PlayerState = "";

            /// <summary>
            /// Set to empty here; the ocean view passes null values of these as empty strings to
            /// its query.
            /// </summary>
            public static string sg_P1_ID = "";
            public static string sg_P2_ID = "";
            public static string sg_P1_GameStatus = "";
            public static string sg_P2_GameStatus = "";

            public static string sg_StatusLit_Played = "Played";
            public static string sg_StatusLit_Requested = "Requested";
            public static string sg_StatusLit_ResponseNeeded = "ResponseNeeded";
            public static string sg_StatusLit_Winner = "You Win!";
            public static string sg_StatusLit_LoserDestroyed = "Destroyed";
            public static string sg_StatusLit_LoserNoBombs = "No Bombs";
            public static string sg_StatusLit_LoserNoJets = "No Jets";

            #region Board size

            /// <summary>
            /// The defaults give 14 × 10 = 140 squares, so a stored board string must hold at least
            /// 140 '^'-separated fields to fill the grid.
            /// </summary>
            public static int board_Cols = 14;
            public static int board_Cols_Min = 10;
            public static int board_Cols_Max = 28;
            public static int board_Rows = 10;
            public static int board_Rows_Min = 7;
            public static int board_Rows_Max = 13;

            #endregion
        }

        public static class Commands
        {

            public const string Go = "go";
            public const string SubmitPage = "submit_now";
        }

    }

    
}
