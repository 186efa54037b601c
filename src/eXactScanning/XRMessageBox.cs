using System.ComponentModel;
using System.Windows.Forms;


namespace eXactScanning
{
    /// <summary>
    /// Simple message dialog with an OK button or a Yes/No button pair.
    /// </summary>
    public partial class XRMessageBox : System.Windows.Forms.Form
    {
        public XRMessageBox(string message, string ok)
            : base()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            this.msg.Text = message;
            this.btnOK.Text = ok;
        }
        public XRMessageBox(string message, string yes, string no)
            : base()
        {
           InitializeComponent();
           this.msg.Text = message;
           this.btnYes.Visible = true;
           this.btnYes.Text = yes;
           // The OK button doubles as the No button, so choosing No returns DialogResult.OK; only
           // the Yes button returns DialogResult.Yes.
           this.btnOK.Text = no;
        }

    }//end of class
} // end of namespace
