/*
 * Combines the bound values into one ActionCommand. Executing it runs the collected commands one
 * after another. It can execute only when every collected command can.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Input;
using System.Windows.Data;
using SciChart.Charting.Common.Helpers;
using SciChart.Core.Extensions;
using String = System.String;

namespace SciChart.Charting.Common.Databinding
{
    /// <summary>
    /// Used as a MultiValueConverter which takes a list of ICommands and converts to a single ICommand
    /// </summary>
    public class CompositeCommandConverter : IMultiValueConverter
    {
        public object Convert(object[] value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }

            // OfType drops nulls and every value that is not an ICommand, so mixed bindings still
            // work.
            var commandList = value.OfType<ICommand>().ToList();
            if (!commandList.Any())
            {
                // With no usable commands, null is returned instead of an empty composite.
                return null;
            }
            
            // The list is fixed at this call, so the returned command uses the commands bound at
            // that time.
            return new ActionCommand(
                CreateExecuteAction(commandList),
                CreateCanExecuteFunc(commandList)
            );
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null; // not implemented
        }

        private Action CreateExecuteAction(IReadOnlyCollection<ICommand> commands)
        {
            // Every command receives a null parameter.
            return () => commands.ForEachDo(x => x.Execute(null));
        }

        private Func<bool> CreateCanExecuteFunc(IReadOnlyCollection<ICommand> commands)
        {
            return () =>
            {
                var canExecute = true;
                // The &= operator does not short-circuit, so a false from one command does not
                // skip CanExecute on the commands after it. The result is true only if all
                // commands return true.
                commands.ForEachDo(x => canExecute &= x.CanExecute(null));
                return canExecute;
            };
        }
    }
}
