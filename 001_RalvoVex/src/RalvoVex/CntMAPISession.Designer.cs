using DevExpress.XtraEditors;

namespace RalvoVex
{
    public class CntMAPISession : XtraUserControl, ICntMAPISession
    {
        private System.ComponentModel.IContainer components;

        public CntMAPISession()
        {
            InitializeComponent();
        }
        bool _blnDownLoadMail;
        public bool DownLoadMail
        {
            get
            {
                return this._blnDownLoadMail;
            }
            set
            {
                this._blnDownLoadMail = value;
            }
        }

        bool _blnNewSession;
        public bool NewSession
        {
            get
            {
                return _blnNewSession;
            }
            set
            {
                _blnNewSession = value;
            }
        }

        string _strUserName;
        public string UserName
        {
            get
            {
                return _strUserName;
            }
            set
            {
                _strUserName = value;
            }
        }

        string _strPassword;
        public string Password
        {
            get
            {
                return _strPassword;
            }
            set
            {
                _strPassword = value;
            }
        }

        bool _blnLogonUI;
        public bool LogonUI
        {
            get
            {
                return _blnLogonUI;
            }
            set
            {
                _blnLogonUI = value;
            }
        }

        int _intSessionID;
        public int SessionID
        {
            get
            {
                return _intSessionID;
            }
            set
            {
                _intSessionID = value;
            }
        }

        public void SignOff()
        {
        }

        public void SignOn()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
