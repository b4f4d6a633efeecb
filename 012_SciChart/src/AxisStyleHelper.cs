/*
 * Finds axis styles by key in a resource dictionary that is loaded once per thread's dispatcher
 * and dropped from the cache when that dispatcher shuts down.
 */
using System;
using System.Collections.Concurrent;
using System.Windows;
using System.Windows.Threading;

internal static class AxisStyleHelper
{
	private const string DefaultAxesResourcePath = "/SciChart.Charting;component/Themes/TemplateParts/Default.Axes.xaml";

	public static Style GetStyle(string key)
	{
		// A null or blank key, a missing key and a non-Style entry all give null.
		return string.IsNullOrWhiteSpace(key) ? null : GetResourceDictionary()[key] as Style;
	}

	private static readonly ConcurrentDictionary<Dispatcher, ResourceDictionary> ResourceDictionaries = new ConcurrentDictionary<Dispatcher, ResourceDictionary>();

	private static ResourceDictionary GetResourceDictionary()
	{
		var dispatcher = Dispatcher.CurrentDispatcher;

		return ResourceDictionaries.GetOrAdd(
			dispatcher,
			key =>
				{
					var dictionary = new ResourceDictionary();
					dictionary.Source = new Uri(StringResources.GetString(230785), UriKind.Relative);

					// Dropping the entry at shutdown lets the cached dictionary go with its
					// thread.
					dispatcher.ShutdownStarted += (sender, e) =>
						{
							ResourceDictionary removed;
							ResourceDictionaries.TryRemove(dispatcher, out removed);
						};

					return dictionary;
				});
	}
}
