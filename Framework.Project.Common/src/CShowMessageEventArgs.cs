/*
 * Carries a message box request. Message, caption, buttons and icon are set by the constructor and
 * are read-only, while Result can be written so a handler can pass the user's choice back. Result
 * starts as DialogResult.OK, so that is the value read when no handler sets it.
 */
using System;
using System.Windows.Forms;

namespace Framework.Project.Common
{
    public class CShowMessageEventArgs : EventArgs
    {
        private string FMessage = "";
        private string FCaption = "";
        private MessageBoxButtons FButtons = MessageBoxButtons.OK;
        private MessageBoxIcon FIcon = MessageBoxIcon.None;
        private DialogResult FResult = DialogResult.OK;

        public CShowMessageEventArgs(string Message, string Caption, MessageBoxButtons Buttons,
            MessageBoxIcon Icon)
        {
            FMessage = Message;
            FCaption = Caption;
            FButtons = Buttons;
            FIcon = Icon;
        }

        public string Message
        {
            get { return FMessage; }
        }

        public string Caption
        {
            get { return FCaption; }
        }

        public MessageBoxButtons Buttons
        {
            get { return FButtons; }
        }

        public MessageBoxIcon Icon
        {
            get { return FIcon; }
        }

        public DialogResult Result
        {
            get { return FResult; }
            set { FResult = value; }
        }
    }
}
