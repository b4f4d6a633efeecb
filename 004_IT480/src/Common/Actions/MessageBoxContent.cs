/*
 * Describes one message box request. The defaults make a modal Inform box with no message or
 * caption, so callers set only what differs.
 */
namespace IT_480.Common.Actions
{
    public class MessageBoxContent
    {
        public MessageBoxContent()
        {
            this.MessageType = MessageBoxType.Inform;
            this.Message = null;
            this.Caption = null;
            this.IsModal = true;
        }

        public MessageBoxType MessageType { get; set; }

        public string Message { get; set; }

        public string Caption { get; set; }

        public bool IsModal { get; set; }
    }
}
