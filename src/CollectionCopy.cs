using System;
using System.Collections.Generic;

/// <summary>Copies of the collections of the main pass's state, in the same order, with each element copied by a copier or kept.</summary>
internal static partial class CollectionCopy
{
	public static Stack<T> Copy<T>(Stack<T> source)
	{
		return Copy(source, null);
	}

	/// <summary>A copy of the stack with the same element on top.</summary>
	public static Stack<T> Copy<T>(Stack<T> source, Func<T, T> elementCopier)
	{
		T[] items = source.ToArray();
		Stack<T> copy = new Stack<T>();
		for (int index = items.Length - 1; index >= 0; index--)
			copy.Push(elementCopier == null ? items[index] : elementCopier(items[index]));
		return copy;
	}

	public static List<T> Copy<T>(List<T> source)
	{
		return Copy(source, null);
	}

	public static List<T> Copy<T>(List<T> source, Func<T, T> elementCopier)
	{
		List<T> copy = new List<T>(source.Count);
		foreach (T item in source)
			copy.Add(elementCopier == null ? item : elementCopier(item));
		return copy;
	}

	public static Dictionary<TKey, TValue> Copy<TKey, TValue>(Dictionary<TKey, TValue> source)
	{
		return new Dictionary<TKey, TValue>(source, source.Comparer);
	}
}
