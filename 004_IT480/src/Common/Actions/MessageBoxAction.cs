/*
 * Displays a standard WPF message box when a Prism interaction request carrying a
 * MessageBoxConfirmation reaches this trigger action. Invoke reads the MessageBoxContent inside
 * the confirmation and picks one of the protected virtual box methods by its MessageType. It
 * stores the pressed button in the confirmation's Result and then runs the request callback.
 * Subclasses can override the box methods to change how each kind is shown. Requests without the
 * expected context or content are ignored, and their callback is not run.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Interactivity;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;

namespace IT_480.Common.Actions
{
    public class MessageBoxAction : TriggerAction<FrameworkElement>
    {
        public static readonly DependencyProperty MessageBoxProperty = DependencyProperty.Register("Parameter", typeof(MessageBoxContent), typeof(MessageBoxAction), new PropertyMetadata(null));

        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(MessageBoxAction), new PropertyMetadata(null));

        public static readonly DependencyProperty ContentProperty = DependencyProperty.Register("Content", typeof(string), typeof(MessageBoxAction), new PropertyMetadata(null));

        public string Title
        {
            get
            {
                return (string)GetValue(TitleProperty);
            }
            set
            {
                SetValue(TitleProperty, value);
            }
        }

        public string Content
        {
            get
            {
                return (string)GetValue(ContentProperty);
            }
            set
            {
                SetValue(ContentProperty, value);
            }
        }

        public string Parameter
        {
            get
            {
                return (string)GetValue(ContentProperty);
            }
            set
            {
                SetValue(ContentProperty, value);
            }
        }

        /// <summary>
        /// Modal boxes are owned by the window hosting the associated element, so they block that
        /// window. The non-modal path shows an ownerless box on a task-pool thread and returns OK
        /// at once without waiting for the user, so callers on that path never see the real answer.
        /// </summary>
        protected virtual MessageBoxResult InformBox(string message, string caption, bool isModal)
        {
            if (isModal == true)
            {
                return MessageBox.Show(
                                Window.GetWindow(this.AssociatedObject),
                                message,
                                caption,
                                MessageBoxButton.OK,
                                MessageBoxImage.Asterisk);
            }
            else
            {
                Task.Factory.StartNew(() =>
                {
                    return MessageBox.Show(
                                   message,
                                   caption,
                                   MessageBoxButton.OK,
                                   MessageBoxImage.Asterisk);
                });
                return MessageBoxResult.OK;
            }
        }

        /// <summary>
        /// Yes/No question; the returned result tells the caller which button was pressed.
        /// </summary>
        protected virtual MessageBoxResult ConfirmBox(string message, string caption)
        {
            return MessageBox.Show(
                            Window.GetWindow(this.AssociatedObject),
                            message,
                            caption,
                            MessageBoxButton.YesNo,
                            MessageBoxImage.Asterisk);
        }

        /// <summary>
        /// Same Yes/No shape as ConfirmBox, but with an exclamation icon and No as the default
        /// button, so pressing Enter declines.
        /// </summary>
        protected virtual MessageBoxResult WarningBox(string message, string caption)
        {
            return MessageBox.Show(
                           Window.GetWindow(this.AssociatedObject),
                           message,
                           caption,
                           MessageBoxButton.YesNo,
                           MessageBoxImage.Exclamation,
                           MessageBoxResult.No);
        }

        protected virtual MessageBoxResult ErrorBox(string message, string caption)
        {
            return MessageBox.Show(
                           Window.GetWindow(this.AssociatedObject),
                           message,
                           caption,
                           MessageBoxButton.OK,
                           MessageBoxImage.Hand);
        }

        /// <summary>
        /// Yes/No/Cancel lets the caller tell declining apart from abandoning the operation.
        /// </summary>
        protected virtual MessageBoxResult SelectConfirmBox(string message, string caption)
        {
            return MessageBox.Show(
                           Window.GetWindow(this.AssociatedObject),
                           message,
                           caption,
                           MessageBoxButton.YesNoCancel,
                           MessageBoxImage.Asterisk);
        }

        protected override void Invoke(object parameter)
        {
            InteractionRequestedEventArgs args = parameter as InteractionRequestedEventArgs;

            MessageBoxConfirmation msgBoxConfirm = args?.Context as MessageBoxConfirmation;
            // Returning here skips the callback, so a raiser that waits on the callback gets no
            // result.
            if (msgBoxConfirm == null)
                return;

            MessageBoxContent msgBoxContent = msgBoxConfirm.Content as MessageBoxContent;
            if (msgBoxContent == null)
                return;

            // Each case maps one MessageBoxType to one box method; Inform is the only kind that
            // uses IsModal.
            switch (msgBoxContent.MessageType)
            {
                case MessageBoxType.Inform:
                    msgBoxConfirm.Result = InformBox(msgBoxContent.Message, msgBoxContent.Caption, msgBoxContent.IsModal);
                    break;
                case MessageBoxType.Confirm:
                    msgBoxConfirm.Result = ConfirmBox(msgBoxContent.Message, msgBoxContent.Caption);
                    break;
                case MessageBoxType.Warning:
                    msgBoxConfirm.Result = WarningBox(msgBoxContent.Message, msgBoxContent.Caption);
                    break;
                case MessageBoxType.Error:
                    msgBoxConfirm.Result = ErrorBox(msgBoxContent.Message, msgBoxContent.Caption);
                    break;
                case MessageBoxType.SelectConfirm:
                    msgBoxConfirm.Result = SelectConfirmBox(msgBoxContent.Message, msgBoxContent.Caption);
                    break;
                default:
                    // A MessageType value with no matching case throws before the callback runs.
                    throw new InvalidOperationException();
            }
            // Called only after Result is set, so the callback reads the pressed button.
            args.Callback();
        }
    }
}
