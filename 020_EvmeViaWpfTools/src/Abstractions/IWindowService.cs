/*
 * Declares the contract view models call to open windows, modal dialogs and message or input
 * prompts, so they can ask the user without referencing view types; the window methods return at
 * once, while each prompt returns a task the caller awaits for the answer.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;

namespace EvmeVia.Abstractions
{
    /// <summary>
    /// Opens windows and message dialogs for view models, which know no views.
    /// </summary>
    public interface IWindowService
    {
        Window ShowWindow(object viewModel, string title);

        void ShowDialog(object viewModel, string title);

        Window ShowModal(object viewModel, string title);

        void ShowOkMessage(string title, string message);

        Task<bool> ShowYesNoMessage(string title, string message, string affirmativeButtonText = "Yes", string negativeButtonText = "No");

        /// <summary>
        /// The answer is nullable, so callers must handle a third outcome besides true and false.
        /// </summary>
        Task<bool?> ShowYesNoCancelMessage(string title, string message, string affirmativeButtonText = "Yes", string negativeButtonText = "No", string cancelButtonText = "Cancel");

        Task<string> ShowInputDialog(string title, string message, string affirmativeButtonText = "Yes", string negativeButtonText = "No", string defaultText = "");

        Task<Tuple<bool, List<double>>> ShowMultipleInputDialogDouble(string title, string message, string[] labels,
            double[] initValues = null, string affirmativeButtonText = "Yes", string negativeButtonText = "No", string defaultText = "");
    }
}
