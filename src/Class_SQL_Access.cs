using System;
using System.Data.SqlClient;

namespace BombTheBoats
{
    /// <summary>
    /// Runs one SQL statement, given in My_SQL_Query, against the database described by
    /// Class_GetConnectInfo. Errors never propagate to the caller; they are only reported through
    /// My_SQL_Message.
    /// </summary>
    class Class_SQL_Access
    {
        #region class variables

        /// <summary>
        /// The full statement text. It is passed to SqlCommand as it stands, with no parameters
        /// attached.
        /// </summary>
        public string My_SQL_Query;        
        /// <summary>
        /// Holds the text of the last error. It is left unchanged when a run succeeds, so clear it
        /// before each run if you rely on it.
        /// </summary>
        public string My_SQL_Message;
        public bool My_SQL_Success;
        /// <summary>
        /// When true, the statement is run through a data reader that reads every row and
        /// discards it, in place of ExecuteNonQuery.
        /// </summary>
        public bool My_Use_Reader;

        #endregion
        #region constructors

        /// <summary>
        /// default constructor of class
        /// </summary>
        public Class_SQL_Access()
        {
            My_SQL_Query = null;
            My_SQL_Message = null;
            My_SQL_Success = false;
            My_Use_Reader = false;

        }
        /// <summary>
        /// constructor with args to init class vars
        /// </summary>
        /// <param name="Cl_SQL_Query"></param>        
        /// <param name="Cl_SQL_Message"></param>
        /// <param name="Cl_SQL_Success"></param>
        public Class_SQL_Access(string Cl_SQL_Query, string Cl_SQL_Message, bool Cl_SQL_Success, bool CL_Use_Reader)
        {
            My_SQL_Query = Cl_SQL_Query;            
            My_SQL_Message = Cl_SQL_Message;
            My_SQL_Success = Cl_SQL_Success;
            My_Use_Reader = CL_Use_Reader;            
        }

        #endregion

        /// <summary>
        /// Public function to RUN a SQL Statement
        /// </summary>
        public void Run_SQL_Statement()
        {

            // Connection settings are read again on every call, not cached.
            Class_GetConnectInfo GetConnectInfo = new Class_GetConnectInfo();
            GetConnectInfo.Get_Vars();

            SqlConnection myConnection = new SqlConnection("user id=" + GetConnectInfo.My_SQL_AdminUserID +
                                                            "; password=" + GetConnectInfo.My_SQL_Password +
                                                            "; server=" + GetConnectInfo.My_SQL_Server +
                                                            ";Trusted_Connection=" + GetConnectInfo.My_SQL_Trusted +
                                                            "; database=" + GetConnectInfo.My_SQL_DataBaseName +
                                                            "; connection timeout=" + GetConnectInfo.My_SQL_TimeOut);
            // If opening fails, the error is recorded and the statement is not run.
            try
            {
                myConnection.Open();
            }
            catch (Exception e)
            {
                My_SQL_Message = "Error: SQL Open Error: " + e.ToString();
                My_SQL_Success = false;
                return;
            }

            try
            {                
                SqlCommand myCommand = new SqlCommand(My_SQL_Query, myConnection);

                if (My_Use_Reader)
                {
                    using (SqlDataReader reader = myCommand.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                        }
                    }
                }
                else
                {
                    myCommand.ExecuteNonQuery();
                }
                My_SQL_Success = true;
            }

            catch (Exception e)
            {
                // The player's user name is added so the error can be traced to the player who was
                // logged in.
                My_SQL_Message = "SQL Class ERROR: " + Class_Globals.Vars.sg_PlayerUserName + ": " + e.ToString();
                My_SQL_Success = false;
            }
            finally
            {
                myConnection.Dispose();
            }
        }

 
        
    }
}
