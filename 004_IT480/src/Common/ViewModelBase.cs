/*
 * Base class for view models that combines property-change notification, INotifyDataErrorInfo
 * validation and a message-box interaction request. Helper methods build a MessageBoxContent and
 * pass it to ShowMessageBox, which raises the request that a MessageBoxAction in the view answers.
 * The answer comes back through the request callback before Raise returns. ValidateProperty checks
 * DataAnnotations attributes and stores the messages in an ErrorsContainer that raises
 * ErrorsChanged for bindings. WindowClose and the WindowLoaded event tie view lifetime to
 * subclasses.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using IT_480.Common.Actions;
using IT_480.Model;
using IT_480.Properties;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.ViewModel;

namespace IT_480.Common
{
    public class ViewModelBase : BindableBase, INotifyDataErrorInfo, INotification
    {
        /// <summary>
        /// Holds per-property error messages and calls OnErrorsChanged whenever a property's errors
        /// change, which raises ErrorsChanged for the binding engine.
        /// </summary>
        private readonly ErrorsContainer<string> errors;
        private InteractionRequest<MessageBoxConfirmation> messagBoxRequest;

        public ViewModelBase()
        {
            this.errors = new ErrorsContainer<string>(this.OnErrorsChanged);
            this.messagBoxRequest = new InteractionRequest<MessageBoxConfirmation>();
        }

        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        protected event EventHandler WindowLoaded;

        public object Content { get; set; }

        public string Title { get; set; }

        /// <summary>
        /// The view binds an interaction trigger to this; with no trigger attached, ShowMessageBox
        /// returns None.
        /// </summary>
        public IInteractionRequest MessagBoxRequest { get { return this.messagBoxRequest; } }

        public bool HasErrors { get { return this.errors.HasErrors; } }

        public MessageBoxContent MessageContent { get; set; }

        private bool windowClose;

        public bool WindowClose
        {
            get { return windowClose; }
            // SetProperty raises PropertyChanged only when the value actually changes, which lets
            // the view react, for instance through WindowCloseAction.
            set { this.SetProperty(ref windowClose, value, "WindowClose"); }
        }

        public System.Collections.IEnumerable GetErrors(string propertyName)
        {
            return this.errors.GetErrors(propertyName);
        }

        /// <summary>
        /// window loaded 시 실행되는 핸들러
        /// </summary>
        public void OnWindowLoadedHandler()
        {
            if (this.WindowLoaded != null)
            {
                this.WindowLoaded(this, EventArgs.Empty);
            }
        }

        public void MessageBoxError(ErrorManager.Error errorType)
        {
            // NoError shows nothing, so callers can pass any result code straight through.
            if (errorType != ErrorManager.Error.NoError)
            {
                MessageBoxContent msgBoxContent = new MessageBoxContent();
                msgBoxContent.Message = ErrorManager.SelectErrorMessage(errorType);
                msgBoxContent.MessageType = MessageBoxType.Inform;
                msgBoxContent.Caption = Resources.Error;

                this.ShowMessageBox(msgBoxContent);
            }
        }

        public void MessageBoxError(ErrorManager.Error errorType, List<string> portList)
        {
            if (errorType != ErrorManager.Error.NoError)
            {
                string erroMesage = string.Empty;
                // Each port is followed by a comma; ports A and B give "A,B," after a carriage
                // return under the error text.
                foreach (string port in portList)
                    erroMesage = erroMesage + port + ",";

                MessageBoxContent msgBoxContent = new MessageBoxContent();
                msgBoxContent.Message = ErrorManager.SelectErrorMessage(errorType) + "\r" + erroMesage;
                msgBoxContent.MessageType = MessageBoxType.Inform;
                msgBoxContent.Caption = Resources.Error;

                this.ShowMessageBox(msgBoxContent);
            }
        }

        public void MessageBoxNoteModeress(string message)
        {
            MessageBoxContent msgBoxContent = new MessageBoxContent();
            msgBoxContent.Message = message;
            msgBoxContent.MessageType = MessageBoxType.Inform;
            msgBoxContent.Caption = string.Empty;
            // Non-modal: MessageBoxAction shows the box on a background task, and this call
            // returns without waiting.
            msgBoxContent.IsModal = false;
            this.ShowMessageBox(msgBoxContent);
        }

        public void MessageBoxNote(string message)
        {
            MessageBoxContent msgBoxContent = new MessageBoxContent();
            msgBoxContent.Message = message;
            msgBoxContent.MessageType = MessageBoxType.Inform;
            msgBoxContent.Caption = string.Empty;
            this.ShowMessageBox(msgBoxContent);
        }

        public MessageBoxResult MessageBoxConfirm(string message)
        {
            MessageBoxContent msgBoxContent = new MessageBoxContent();
            msgBoxContent.Message = message;
            msgBoxContent.MessageType = MessageBoxType.Confirm;
            msgBoxContent.Caption = Resources.Confirmation;
            // Returns Yes or No when the view shows the box, or None if nothing answered the
            // request.
            return this.ShowMessageBox(msgBoxContent);
        }

        public MessageBoxResult MessageBoxSelectConfirm(string message)
        {
            MessageBoxContent msgBoxContent = new MessageBoxContent();
            msgBoxContent.Message = message;
            msgBoxContent.MessageType = MessageBoxType.SelectConfirm;
            msgBoxContent.Caption = Resources.Confirmation;
            return this.ShowMessageBox(msgBoxContent);
        }

        public MessageBoxResult ShowMessageBox(MessageBoxContent content)
        {
            MessageBoxResult result = MessageBoxResult.None;
            // Relies on the view's action running the callback synchronously inside Raise; if
            // nothing runs it before Raise returns, result stays None.
            this.messagBoxRequest.Raise(new MessageBoxConfirmation(content), x =>
            {
                if (x != null)
                {
                    result = x.Result;
                }
            });
            return result;
        }

        /// <summary>
        /// 스캔 작업 시작
        /// </summary>
        public void CallScanDevice()
        {
            // Handlers are attached only for the length of the scan and detached afterwards, so
            // repeated scans do not register the same handler twice.
            Model.Manager.DeviceManager.ScanMultiMessageBoxError += MessageBoxError;
            Model.Manager.DeviceManager.ScanMessageBoxError += MessageBoxError;

            ErrorManager.Error err;
            Model.Manager.DeviceManager.ScanAllDevice(out err);

            Model.Manager.DeviceManager.ScanMultiMessageBoxError -= MessageBoxError;
            Model.Manager.DeviceManager.ScanMessageBoxError -= MessageBoxError;
        }

        protected virtual void OnErrorsChanged([CallerMemberName] string propertyName = null)
        {
            var handler = this.ErrorsChanged;
            if (handler != null)
            {
                handler(this, new DataErrorsChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Validates value against the DataAnnotations attributes of the property named
        /// propertyName, which defaults to the calling member, so it is called from that property's
        /// setter. On failure it replaces that property's errors with the validation messages and
        /// returns false; on success it clears them and returns true.
        /// </summary>
        protected bool ValidateProperty(object value, [CallerMemberName] string propertyName = null, IDictionary<object, object> items = null)
        {
            var context = new ValidationContext(this, items) { MemberName = propertyName };
            var results = new List<ValidationResult>();

            if (!Validator.TryValidateProperty(value, context, results))
            {
                IEnumerable<string> validationErrors = results.Select(error => error.ErrorMessage);
                this.errors.SetErrors(propertyName, validationErrors);
                return false;
            }

            this.errors.ClearErrors(propertyName);
            return true;
        }
    }
}
