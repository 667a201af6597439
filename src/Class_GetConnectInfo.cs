using System.Configuration;

namespace BombTheBoats
{
    /// <summary>
    /// Reads the database connection settings from the program's App.config.
    /// </summary>
    class Class_GetConnectInfo
    {
        #region class variables

        public string My_SQL_AdminUserID;
        public string My_SQL_Password;
        public string My_SQL_Server;
        public string My_SQL_Trusted;
        public string My_SQL_DataBaseName;
        public string My_SQL_TimeOut;

        #endregion

        /// <summary>
        /// Public function to fill the class vars from the settings
        /// </summary>
        public void Get_Vars()
        {
            My_SQL_AdminUserID = ConfigurationManager.AppSettings["SQL_AdminUserID"];
            My_SQL_Password = ConfigurationManager.AppSettings["SQL_Password"];
            My_SQL_Server = ConfigurationManager.AppSettings["SQL_Server"];
            My_SQL_Trusted = ConfigurationManager.AppSettings["SQL_Trusted"];
            My_SQL_DataBaseName = ConfigurationManager.AppSettings["SQL_DataBaseName"];
            My_SQL_TimeOut = ConfigurationManager.AppSettings["SQL_TimeOut"];
        }
    }
}
