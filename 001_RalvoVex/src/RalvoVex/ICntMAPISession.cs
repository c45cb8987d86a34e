/*
 * Declares a mail session with a user name, password, logon interface flag, download and
 * new-session flags, and a SessionID, opened by SignOn and closed by SignOff.
 */
using DraviVex;

namespace RalvoVex
{
    public interface ICntMAPISession
    {
        bool DownLoadMail { get; set; }
        bool NewSession { get; set; }
        string UserName { get; set; }
        string Password { get; set; }
        bool LogonUI { get; set; }
        int SessionID { get; set; }
        void SignOn();
        void SignOff();
    }
}
