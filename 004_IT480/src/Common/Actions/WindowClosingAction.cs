using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace IT_480.Common.Actions
{
    /// <summary>
    /// Action to confirm if the ViewModel gets disposed.
    /// </summary>
    public class WindowClosingAction : TriggerAction<Window>
    {
        #region Dependency Properties

        /// <summary>
        /// Add <see cref="DependencyProperty"/> to specify whether ViewModel was confirmed to not update.
        /// </summary>
        public static readonly DependencyProperty IsInquiryProperty =
        DependencyProperty.Register(
            "IsInquiry",
            typeof(bool),
            typeof(WindowClosingAction),
            new UIPropertyMetadata
            {
                DefaultValue = false
            });

        /// <summary>
        /// Add <see cref="DependencyProperty"/> to specify the confirmation caption.
        /// </summary>
        public static readonly DependencyProperty CaptionProperty =
        DependencyProperty.Register(
            "Caption",
            typeof(string),
            typeof(WindowClosingAction),
            new UIPropertyMetadata
            {
                DefaultValue = "Confirmation"
            });

        /// <summary>
        /// Add <see cref="DependencyProperty"/> to specify the confirmation message.
        /// </summary>
        public static readonly DependencyProperty ConfirmeMessageProperty =
        DependencyProperty.Register(
            "ConfirmMessage",
            typeof(string),
            typeof(WindowClosingAction),
            new UIPropertyMetadata
            {
                DefaultValue = "Close window?"
            });

        /// <summary>
        /// Add <see cref="DependencyProperty"/> to specify cancel command.
        /// </summary>
        public static readonly DependencyProperty CancelCommandProperty =
        DependencyProperty.Register(
            "CancelCommand",
            typeof(ICommand),
            typeof(WindowClosingAction),
            new UIPropertyMetadata());
        #endregion

        /// <summary>
        /// Gets and sets cancel command.
        /// </summary>
        public ICommand CancelCommand
        {
            get { return (ICommand)GetValue(CancelCommandProperty); }
            set { SetValue(CancelCommandProperty, value); }
        }

        /// <summary>
        /// Gets and sets Inquiry(True: Confirm the changes update).
        /// </summary>
        public bool IsInquiry
        {
            get { return (bool)GetValue(IsInquiryProperty); }
            set { SetValue(IsInquiryProperty, value); }
        }

        /// <summary>
        /// Gets and sets Caption.
        /// </summary>
        public string Caption
        {
            get { return (string)GetValue(CaptionProperty); }
            set { SetValue(CaptionProperty, value); }
        }

        /// <summary>
        /// Gets and sets confirm message.
        /// </summary>
        public string ConfirmeMessage
        {
            get { return (string)GetValue(ConfirmeMessageProperty); }
            set { SetValue(ConfirmeMessageProperty, value); }
        }

        /// <summary>
        /// Provides custom action to confirm the ViewModel will be dispoesd. 
        /// Caller has to provide args with <see cref="CancelEventArgs"/> for this implementation.
        /// </summary>
        protected override void Invoke(object parameter)
        {
            var window = Window.GetWindow(AssociatedObject);

            // Without a host window there is no DataContext to dispose, so the action does
            // nothing.
            if (window == null)
            {
                return;
            }

            // With IsInquiry false there is no dialog, the parameter is never inspected, and
            // closing always disposes the view model.
            if (IsInquiry)
            {
                var closeArgs = parameter as CancelEventArgs;
                // Only a CancelEventArgs can be cancelled, so a missing parameter or one of any
                // other type throws here, before the dialog appears and before anything is
                // disposed.
                if (closeArgs == null)
                {
                    throw new ArgumentNullException();
                }

                // Only an explicit No keeps the window open. Every other result falls through to
                // disposal.
                if (MessageBox.Show(ConfirmeMessage, Caption, MessageBoxButton.YesNo) == MessageBoxResult.No)
                {
                    closeArgs.Cancel = true;
                    // The command always gets a null parameter and is skipped when unset.
                    if (CancelCommand != null) { CancelCommand.Execute(null); }
                    // Returning here skips disposal, so the view model stays usable in the window
                    // that remains open.
                    return;
                }
            }

            // Reached when no confirmation was asked or the user answered Yes. A DataContext that
            // is null or not IDisposable is left alone.
            if (window.DataContext is IDisposable viewModel)
            {
                viewModel.Dispose();
            }          
        }
    }
}
