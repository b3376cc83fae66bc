using System;
using System.Collections.Generic;

/// <summary>Copies of the collections of the main pass's state, in the same order, with each element copied by a copier or kept (CollectionExtensions.CopyWith under the name the main pass uses).</summary>
internal static partial class CollectionCopy
{
	public static Stack<T> Copy<T>(Stack<T> source) => source.CopyWith(null);

	/// <summary>A copy of the stack with the same element on top.</summary>
	public static Stack<T> Copy<T>(Stack<T> source, Func<T, T> elementCopier) => source.CopyWith(elementCopier);

	public static List<T> Copy<T>(List<T> source) => source.CopyWith(null);

	public static List<T> Copy<T>(List<T> source, Func<T, T> elementCopier) => source.CopyWith(elementCopier);

	public static Dictionary<TKey, TValue> Copy<TKey, TValue>(Dictionary<TKey, TValue> source)
	{
		return new Dictionary<TKey, TValue>(source, source.Comparer);
	}
}
