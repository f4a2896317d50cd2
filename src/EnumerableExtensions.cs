using System;
using System.Collections.Generic;
using System.Linq;

public static class EnumerableExtensions
{
    /// <summary>
    /// Returns the same sequence for chaining; a lazy sequence is enumerated once by Any and again
    /// by the caller.
    /// </summary>
    public static IEnumerable<T> InvokeIfAny<T>(this IEnumerable<T> source, Action action)
    {
        if (source.Any())
            action();

        return source;
    }

    //
    // Summary:
    //     Performs the specified action on each element of the System.Collections.Generic.IEnumerable`1.
    //
    // Parameters:
    //   action:
    //     The delegate to perform on each element of the System.Collections.Generic.IEnumerable`1.
    public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
    {
        foreach (var item in source)
            action(item);
    }
}
