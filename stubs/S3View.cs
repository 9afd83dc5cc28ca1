// Stand-in for the outside object viewer control: lcs3view.startup, which shows
// an object of the S3 database. This one shows what was asked for in a small
// non-modal window.
using System.Drawing;
using System.Windows.Forms;

namespace lcs3view
{
    public enum S3ObjectType { oItem }

    public class startup
    {
        private readonly string connectedDB;
        private readonly int id;

        // authCode and isup only matter to the real viewer's login.
        public startup(string authCode, string connectedDB, int id, string isup)
        {
            this.connectedDB = connectedDB;
            this.id = id;
        }

        // The last viewer window shown, so a test can read and close it.
        public static Form LastShown { get; private set; }

        public string InterlockingSignal { get; set; }

        public string ErrorMessage { get; private set; }

        public bool ShowObject(S3ObjectType type)
        {
            if (id <= 0)
            {
                ErrorMessage = "Object id " + id + " is not valid.";
                return false;
            }
            if (string.IsNullOrEmpty(connectedDB))
            {
                ErrorMessage = "No database is connected.";
                return false;
            }
            ErrorMessage = null;
            Form form = new Form();
            form.Text = "S3 object " + id;
            form.ClientSize = new Size(320, 90);
            form.StartPosition = FormStartPosition.CenterScreen;
            form.ShowInTaskbar = false;
            Label label = new Label();
            label.Dock = DockStyle.Fill;
            label.Padding = new Padding(8);
            label.Text = "Type: " + type + "\nId: " + id + "\nDatabase: " + connectedDB;
            form.Controls.Add(label);
            form.Show();
            LastShown = form;
            return true;
        }
    }
}
