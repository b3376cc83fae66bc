/*
 * Small helpers that group items under string keys and build new collections holding the same or
 * mapped items. Each CopyWith returns null for a null source and copies items unchanged when
 * update is null.
 */
using System.Collections.Generic;

internal static class CollectionExtensions
{
    public static void AddToList<T>(this Dictionary<string, List<T>> dictionary, T item, string key)
	{
		List<T> list;
		if (dictionary.TryGetValue(key, out list))
		{
			list.Add(item);
		}
		else
		{
			dictionary.Add(key, new List<T> {item});
		}
	}

    public static Stack<T> CopyWith<T>(this Stack<T> source, System.Func<T, T> update)
    {
        if (source == null)
            return null;

        Stack<T> copy = new Stack<T>();

        // ToArray lists the top item first, so pushing from the last element back keeps the order:
        // a stack built from 1, 2, 3 gives [3, 2, 1], and the copy again has 3 on top.
        if (source.Count > 0)
        {
            T[] items = source.ToArray();
            for (int i = items.Length - 1; i >= 0; i--)
            {
                if (update == null)
                    copy.Push(items[i]);
                else
                    copy.Push(update(items[i]));
            }
        }

        return copy;
    }

    public static List<T> CopyWith<T>(this List<T> source, System.Func<T, T> update)
    {
        if (source == null)
            return null;

        if (update == null)
            return new List<T>(source);

        List<T> copy = new List<T>();
        for (int i = 0; i < source.Count; i++)
        {
            copy.Add(update(source[i]));
        }

        return copy;
    }

    public static HashSet<T> CopyWith<T>(this HashSet<T> source, System.Func<T, T> update)
    {
        if (source == null)
            return null;

        if (update == null)
            return new HashSet<T>(source);

        // Mapped items that compare equal collapse into one, so the copy can hold fewer items than
        // the source.
        HashSet<T> copy = new HashSet<T>();

        foreach (T item in source)
        {
            copy.Add(update(item));
        }

        return copy;
    }
}
