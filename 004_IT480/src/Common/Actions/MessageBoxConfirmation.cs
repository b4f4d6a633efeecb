/*
 * Prism notification that carries a MessageBoxContent to MessageBoxAction and brings back the
 * pressed button, starting at None.
 */
using System.Windows;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;

namespace IT_480.Common.Actions
{
    public class MessageBoxConfirmation : Notification
    {
        public MessageBoxConfirmation(MessageBoxContent msgContent)
        {
            this.Content = msgContent;
            this.Result = MessageBoxResult.None;
        }

        public MessageBoxResult Result { get; set; }
    }
}
