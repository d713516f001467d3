/*
 * Collects one error message per validator control in a hash table, keyed by that control, and
 * shows the non-null ones as red lines in a label. The panel counts as valid only while no entries
 * remain.
 */
using System.Collections;
using System.Windows.Forms;

namespace Container
{
    public partial class ErrorContainer : UserControl, Validator.IValidator
    {
        private Hashtable _messages = new Hashtable();

        public ErrorContainer()
        {
            InitializeComponent();
        }

        void ShowMessages()
        {
            labelText.Text = string.Empty;
            foreach (DictionaryEntry item in _messages)
            {
                if (item.Value != null)
                    labelText.Text += string.Format("{0} \r\n", item.Value.ToString());
            }
        }

        public void AddMessage(Control Sender, string Message)
        {
            // Overwrites any earlier entry for the same sender. The label is not refreshed here,
            // so the text appears on the next RemoveMessage or IsValid call. A null message is
            // still counted but never shown.
            _messages[Sender] = Message;
        }

        public void RemoveMessage(Control Sender)
        {
            _messages.Remove(Sender);
            ShowMessages();
        }

        #region IValidator member

        public bool IsValid
        {
            get
            {
                // Redraws the label before answering, so reading IsValid also updates the display.
                ShowMessages();
                return _messages.Count <= 0;
            }
        }

        #endregion
    }
}
