using System;
using System.Configuration;
using System.Net.Mail;

namespace BombTheBoats
{
    /// <summary>
    /// Sends one mail over SMTP, host and port from the program's App.config. My_Result is ""
    /// when the mail went out, else the error's text.
    /// </summary>
    class Class_SendAnEmail
    {
        public string My_fromAddress;
        public string My_toAddress;
        public string My_subject;
        public string My_body;
        public string My_Result = "";

        public void Send_It_Now()
        {
            try
            {
                using (SmtpClient client = new SmtpClient(ConfigurationManager.AppSettings["SMTP_Host"],
                                                          Convert.ToInt32(ConfigurationManager.AppSettings["SMTP_Port"])))
                {
                    client.Send(My_fromAddress, My_toAddress, My_subject, My_body);
                }
                My_Result = "";
            }
            catch (Exception ex)
            {
                My_Result = ex.Message;
            }
        }
    }
}
