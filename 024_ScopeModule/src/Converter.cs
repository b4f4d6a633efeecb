/*
 * Identity value converter for WPF bindings: Convert and ConvertBack both return the incoming
 * value unchanged, ignoring target type, parameter and culture, so values pass straight through.
 */
using System;
using System.Windows.Data;
using System.Collections.Concurrent;
using OxyPlot;
using OxyPlot.Series;
using OxyPlot.Axes;
using OxyPlot.Annotations;
using System.Windows;
using System.Globalization;
using Prism.Modularity;
using Microsoft.Practices.Unity;
using TempBackEnd;
using GUIOptionsMenu;

namespace ScopeModule
{
	public class Converter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return value;
		}
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return value;
		}
	}
}
