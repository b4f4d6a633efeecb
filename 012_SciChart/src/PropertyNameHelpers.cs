using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Threading;

/// <summary>
/// The property name a lambda such as <c>x =&gt; x.Min</c> reads: the name a range raises in
/// PropertyChanged when that property changes.
/// </summary>
internal static class FullyQualifiedPropertyNameReflector
{
    public static string GetFullName<T>(Expression<Func<T, object>> property)
    {
        var body = property.Body;
        var unary = body as UnaryExpression;
        if (unary != null)
        {
            body = unary.Operand;
        }

        var member = body as MemberExpression;
        if (member == null)
        {
            throw new ArgumentException("The expression must read a property or a field", "property");
        }

        return member.Member.Name;
    }

    /// <summary>
    /// The names of the properties the lambdas read, whose changes a watcher of
    /// <paramref name="source"/> follows.
    /// </summary>
    public static List<string> ObservePropertyNames<T>(this T source, params Expression<Func<T, object>>[] properties)
    {
        return properties.Select(GetFullName).ToList();
    }
}

internal static class DispatcherExtensions
{
    /// <summary>
    /// Queues the action on the dispatcher even when called on its own thread, so it runs after
    /// the current work.
    /// </summary>
    public static void BeginInvokeAlways(Dispatcher dispatcher, Action action)
    {
        dispatcher.BeginInvoke(action);
    }
}
