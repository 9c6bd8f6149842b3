/*
 * Static helpers for everyday collection work: adding without duplicates or nulls, searching,
 * converting, copying (optionally under a SynchronizationLock), removing by predicate, and turning
 * collections and dictionaries into readable strings for logs. Most overloads are thin layers over
 * a core method; for example, each list-returning Convert fills a new List through the
 * four-argument Convert, and GetString and the dictionary-with-enumerable formatter both go
 * through the string-delimiter GetStringFromItemsInEnumerable. No collection state is kept between
 * calls. The only shared member is the static logger, and every method that traces checks the log
 * level first.
 */
namespace Common.Framework
{
	#region Using Directives

	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Linq;
	using System.Text;
	using Common.Logging;

	#endregion

	[Serializable]
	public static class CollectionHelper
	{
		/// <summary>
		/// The item is added only if Contains reports it absent, so duplicates are judged by the
		/// collection's own equality; on a List this is a linear scan for each call.
		/// </summary>
		public static void AddDistinct<T>(ICollection<T> collection, T item)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[AddDistinct] called");
			if (!collection.Contains(item)) collection.Add(item);
		}

		/// <summary>
		/// When the key exists, the item is added to that key's list only if it is not already
		/// there. When the key is new, a fresh List holding just this item is stored under it. The
		/// IList value binds to the ICollection overload of AddDistinct.
		/// </summary>
		public static void AddDistinct<T, U>(IDictionary<T, IList<U>> dictionary, T key, U item)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[AddDistinct] called");
			if (dictionary.ContainsKey(key)) AddDistinct(dictionary[key], item);
			else dictionary[key] = new List<U>() { item };
		}

		/// <summary>
		/// Same behaviour as the IList overload, but for dictionaries whose values are typed as
		/// ICollection; new keys still get a List.
		/// </summary>
		public static void AddDistinct<T, U>(
			IDictionary<T, ICollection<U>> dictionary,
			T key,
			U item)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[AddDistinct] called");
			if (dictionary.ContainsKey(key)) AddDistinct(dictionary[key], item);
			else dictionary[key] = new List<U>() { item };
		}

		public static void AddNonNullItem<T>(ICollection<T> collection, T item)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[AddNotNullItem] called");
			// ReferenceEquals boxes value types, so a non-null struct is always added, while a
			// Nullable with no value boxes to null and is skipped.
			if (!ReferenceEquals(item, null)) collection.Add(item);
		}

		/// <summary>
		/// Each element of the non-generic sequence is cast to T by the foreach, so an element of
		/// another type throws InvalidCastException. The scan stops at the first element the
		/// predicate accepts.
		/// </summary>
		public static bool Contains<T>(IEnumerable collection, Predicate<T> isEqual)
		{
			foreach (T item in collection)
			{
				if (isEqual(item)) return true;
			}
			return false;
		}

		public static bool Contains<T>(IEnumerable<T> collection, T value)
		{
			foreach (T item in collection)
			{
				// The static object.Equals treats two nulls as equal and otherwise calls
				// item.Equals(value), so a null item never throws.
				if (Equals(item, value)) return true;
			}
			return false;
		}

		public static void Convert<T, U>(
			IEnumerable<T> from,
			ICollection<U> to,
			Converter<T, U> converter)
		{
			Convert(from, to, converter, false);
		}

		/// <summary>
		/// With isDistinct, each converted value is checked against the target collection, so items
		/// already in it before the call are also skipped. For example, converting 1, 2, 3 with x %
		/// 2 yields [1, 0] rather than [1, 0, 1].
		/// </summary>
		public static void Convert<T, U>(
			IEnumerable<T> from, 
			ICollection<U> to, 
			Converter<T, U> converter, 
			bool isDistinct)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Convert] called");
			U item;
			foreach (T fromItem in from)
			{
				item = converter(fromItem);
				if (isDistinct && to.Contains(item)) continue;
				to.Add(item);
			}
		}

		public static List<U> Convert<T, U>(IEnumerable<T> from, Converter<T, U> converter)
		{
			return Convert(from, converter, false);
		}

		public static List<U> Convert<T, U>(
			IEnumerable<T> from, 
			Converter<T, U> converter, 
			bool isDistinct)
		{
			var list = new List<U>();
			Convert(from, list, converter, isDistinct);
			return list;
		}

		/// <summary>
		/// The snapshot is taken inside the lock, and ToList finishes enumerating before the using
		/// block disposes the lock, so the returned list is a separate copy that is safe to read
		/// after the lock is released.
		/// </summary>
		public static List<T> Copy<T>(
			IEnumerable<T> copyFrom,
			SynchronizationLockObject lockObject)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Copy] called");
			using (new SynchronizationLock(lockObject))
			{
				return copyFrom.ToList();
			}
		}

		/// <summary>
		/// Items are appended to the given collection, and that same instance is returned so the
		/// call can be chained. A null copyTo throws ArgumentNullException before anything is
		/// added.
		/// </summary>
		public static T Copy<T, U>(IEnumerable<U> copyFrom, T copyTo) where T : ICollection<U>
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Copy] called");
			if (ReferenceEquals(copyTo, null))
				throw new ArgumentNullException("copyTo");
			foreach (U item in copyFrom) copyTo.Add(item);
			return copyTo;
		}

		public static IDictionary<T, U> Copy<T, U>(IDictionary<T, U> dictionaryToCopy)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Copy<T, U>(IDictionary<T, U> dictionaryToCopy)] called");
			// The new Dictionary uses the default key comparer for T, whatever comparer the source
			// dictionary used.
			IDictionary<T, U> copyDict = new Dictionary<T, U>();
			foreach (KeyValuePair<T, U> item in dictionaryToCopy) copyDict.Add(item);
			return copyDict;
		}

		/// <summary>
		/// Builds a reverse index: each source value list is turned into one key by
		/// StringHelper.SortJoin, using conversion and delimiter, and the source key is added to
		/// that entry's list. Source keys whose lists give the same joined string end up together,
		/// in source order.
		/// </summary>
		public static IDictionary<string, IList<string>> CreateDictionarySwappingKeysAndUniqueValues(
			IEnumerable<KeyValuePair<string, IList<string>>> sourceDictionary,
			Func<string, string> conversion,
			string delimiter = "")
		{
			if (theLog.IsTraceEnabled) theLog.Trace("CreateDictionarySwappingKeysAndUniqueValues called");
			IDictionary<string, IList<string>> destinationDictionary = new Dictionary<string, IList<string>>();
			string destinationDictionaryKey;
			foreach (KeyValuePair<string, IList<string>> pair in sourceDictionary)
			{
				destinationDictionaryKey = StringHelper.SortJoin(pair.Value, conversion, delimiter);
				if (!destinationDictionary.ContainsKey(destinationDictionaryKey))
					destinationDictionary[destinationDictionaryKey] = new List<string>();
				destinationDictionary[destinationDictionaryKey].Add(pair.Key);
			}
			return destinationDictionary;
		}

		/// <summary>
		/// Non-generic counterpart of Copy: it appends every item, nulls included, and returns
		/// nothing.
		/// </summary>
		public static void Fill(IEnumerable copyFrom, IList copyTo)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Copy] called");
			if (ReferenceEquals(copyTo, null))
				throw new ArgumentNullException("copyTo");
			foreach (object item in copyFrom) copyTo.Add(item);
		}

		public static void ForEach<T>(IEnumerable<T> collection, Action<T> action)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[ForEach] called");
			foreach (T context in collection) action(context);
		}

		/// <summary>
		/// Labels each argument by its position; for the arguments 5 and null the result is "Item0:
		/// 5; Item1: &lt;null&gt;". Passing a null array directly gives "&lt;null&gt;".
		/// </summary>
		public static string GetFormattedToString(params object[] items)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[GetFormattedToString] called");
			if (ReferenceEquals(items, null)) return "<null>";
			StringBuilder builder = new StringBuilder();

			for (int item = 0; item < items.Length; item++)
			{
				if (builder.Length > 0)
					builder.Append("; ");
				object itemInList = items[item];
				builder.AppendFormat("Item{0}: {1}",
					item, ReferenceEquals(itemInList, null) ? "<null>" : itemInList);
			}
			return builder.ToString();
		}

		/// <summary>
		/// Gets a string listing all the values in the enumerable.
		/// </summary>
		public static string GetString(
			IEnumerable enumerable, 
			char delimiter = ',', 
			bool includeSpace = true)
		{
			// With the defaults, the items a and b become "a, b"; null items are dropped.
			return GetStringFromItemsInEnumerable(enumerable, delimiter, includeSpace);
		}

		public static string GetStringFromItemsInDictionary<T, U>(
			IDictionary<T, U> dictionary,
			bool includeKeyValueLabels,
			char delimiter,
			char keyValueSeparator,
			bool includeSpace)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[GetStringFromItemsInDictionary<T, U>] called");
			if (ReferenceEquals(dictionary, null)) return "<null>";
			StringBuilder builder = new StringBuilder();
			try
			{
				// Trace with labels on, delimiter ';', separator '=' and spaces on, for the pairs
				// {1: "a", 2: null}: the result is "Key: 1= Value: a; Key: 2= Value: <null>". A
				// space is added after the separator only when it does not already end in one.
				string space = includeSpace ? " " : "";
				string keyLabel = includeKeyValueLabels ? "Key:" + space : "";
				string valueLabel = includeKeyValueLabels ? "Value:" + space : "";
				bool isFirstTrip = true;
				string separator = keyValueSeparator.ToString(CultureInfo.InvariantCulture);
				if (includeSpace && !separator.EndsWith(" ")) separator += " ";
				string dictDelimiter;
				foreach (KeyValuePair<T, U> pair in dictionary)
				{
					// The delimiter is placed before every entry except the first, so no trailing
					// delimiter is produced.
					dictDelimiter = isFirstTrip ? "" : delimiter.ToString(CultureInfo.InvariantCulture) + space;
					isFirstTrip = false;
					builder.AppendFormat("{0}{1}{2}{3}{4}{5}",
						dictDelimiter, keyLabel, pair.Key, separator, valueLabel,
						ReferenceEquals(pair.Value, null) ? "<null>" : pair.Value.ToString());
				}
				return builder.ToString();
			}
			catch (Exception exc)
			{
				theLog.Error(exc, exc);
				return "<error>";
			}
		}

		public static string GetStringFromItemsInDictionary<T, U>(IDictionary<T, U> dictionary)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[GetStringFromItemsInDictionary<T, U>] called");
			if (ReferenceEquals(dictionary, null)) return "<null>";
			StringBuilder builder = new StringBuilder();
			// Each entry is written with a leading Environment.NewLine, so a non-empty result
			// starts with a line break; an empty dictionary gives an empty string.
			foreach (KeyValuePair<T, U> pair in dictionary)
				builder.AppendFormat("{0}Key: {1}; Value: {2}",
					Environment.NewLine, pair.Key,
					(ReferenceEquals(pair.Value, null)) ? "<null>" : pair.Value.ToString());
			return builder.ToString();
		}

		public static string GetStringFromItemsInDictionary(IDictionary dictionary)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[GetStringFromItemsInDictionary] called");
			if (ReferenceEquals(dictionary, null)) return "<null>";
			StringBuilder builder = new StringBuilder();
			object valueInDict;
			// The non-generic IDictionary is walked by its Keys, and each value is fetched by a
			// separate indexer lookup.
			foreach (object key in dictionary.Keys)
			{
				valueInDict = dictionary[key];
				builder.AppendFormat("{0}Key: {1}; Value: {2}",
					Environment.NewLine, key,
					(ReferenceEquals(valueInDict, null)) ? "<null>" : valueInDict.ToString());
			}
			return builder.ToString();
		}

		public static string GetStringFromItemsInDictionaryWithEnumerable<T, U>(
			IDictionary<T, U> dictionary,
			char delimiter,
			bool includeSpace)
			where U : IEnumerable
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[GetStringFromItemsInDictionaryWithEnumerable<T, U>] called");
			if (ReferenceEquals(dictionary, null)) return "<null>";
			StringBuilder builder = new StringBuilder();
			// Each value is itself enumerated and joined with the given delimiter, skipping null
			// items; a null value becomes "<null>".
			foreach (KeyValuePair<T, U> pair in dictionary)
				builder.AppendFormat("{0}Key: {1}; Values: {2}",
					Environment.NewLine, pair.Key,
					GetStringFromItemsInEnumerable(pair.Value, delimiter, includeSpace));
			return builder.ToString();
		}

		public static string GetStringFromItemsInEnumerable(IEnumerable enumerable)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[GetStringFromItemsInEnumerable] called");
			if (ReferenceEquals(enumerable, null)) return "<null>";
			StringBuilder builder = new StringBuilder();
			// Writes one line per item, each ending in a newline, and silently skips null items.
			foreach (object context in enumerable)
			{
				if (!ReferenceEquals(context, null))
					builder.AppendLine(context.ToString());
			}
			return builder.ToString();
		}

		public static string GetStringFromItemsInEnumerable(IEnumerable enumerable, char delimiter, bool includeSpace)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[GetStringFromItemsInEnumerable(IEnumerable enumerable, char delimiter, bool includeSpace)] called");
			return GetStringFromItemsInEnumerable(
				enumerable, delimiter.ToString(CultureInfo.InvariantCulture), includeSpace);
		}

		public static string GetStringFromItemsInEnumerable(
			IEnumerable enumerable,
			string delimiter,
			bool includeSpace)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[GetStringFromItemsInEnumerable(IEnumerable enumerable, string delimiter, bool includeSpace)] called");
			if (ReferenceEquals(enumerable, null)) return "<null>";
			StringBuilder builder = new StringBuilder();
			// The delimiter, plus an optional space, goes only between items that are actually
			// written. Null items are skipped without leaving an empty slot, so a, null, b with
			// "," and a space gives "a, b".
			foreach (object context in enumerable)
			{
				if (ReferenceEquals(context, null))
				{
					continue;
				}
				if (builder.Length > 0)
				{
					builder.Append(delimiter);
					if (includeSpace) builder.Append(" ");
				}
				builder.Append(context);
			}
			return builder.ToString();
		}

		/// <summary>
		/// Extension method: the first line is the given name followed by a colon, then one line
		/// per non-null item. A null sequence gives "name: &lt;null&gt;" on a single line.
		/// </summary>
		public static string GetStringFromItemsInEnumerable(this IEnumerable enumerable, string enumerableNameToIncludeAtBeginningOfString)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[GetStringFromItemsInEnumerable] called");
			if (ReferenceEquals(enumerable, null)) return enumerableNameToIncludeAtBeginningOfString + ": <null>";
			StringBuilder builder = new StringBuilder();
			builder.AppendLine(enumerableNameToIncludeAtBeginningOfString + ":");
			foreach (object context in enumerable)
			{
				if (!ReferenceEquals(context, null))
					builder.AppendLine(context.ToString());
			}
			return builder.ToString();
		}

		/// <summary>
		/// Gets the value in the dictionary associated with the given key if it has already been 
		/// assigned or assigns the value returned by the given function and associates the key 
		/// with it if it has not.
		/// </summary>
		/// <param name="dictionaryKey">
		/// The key used to search the dictionary. If the dictionary already contains an item 
		/// associated with this key then that is what is returned. 
		/// </param>
		/// <param name="dictionary">The dictionary to search.</param>
		/// <param name="functionThatCreatesValueAssociatedWithKeyIfNoKeyOrValueIsNull">
		/// Function that creates a value to associate with a key if the given dictionary does not
		/// already contain a value associated to the key.
		/// </param>
		/// <returns>
		/// A value associated with the given key. If such a value already existed then that value 
		/// is returned, otherwise the value returned by the given function is associated with 
		/// the given key and that value is returned.
		/// </returns>
		public static TValue Get<TKey, TValue>(TKey dictionaryKey,
			IDictionary<TKey, TValue> dictionary, Function<TValue> functionThatCreatesValueAssociatedWithKeyIfNoKeyOrValueIsNull)
		{
			return GetValueAndSetIfNotYetExisting(dictionaryKey, dictionary, functionThatCreatesValueAssociatedWithKeyIfNoKeyOrValueIsNull);
		}

		/// <summary>
		/// Gets the value associated with the given key or if not already existing an assigns 
		///  a value created using the given factory as an association for the given key.
		/// </summary>
		/// <param name="dictionaryKey">
		/// The key used to search the dictionary. If the dictionary already contains an item 
		/// associated with this key then that is what is returned. 
		/// </param>
		/// <param name="dictionary">The dictionary to search.</param>
		/// <param name="functionThatCreatesValueAssociatedWithKeyIfNoKeyOrValueIsNull">
		/// Function that creates a value to associate with a key if the given dictionary does not
		/// already contain a value associated to the key.
		/// </param>
		/// <returns>
		/// A value associated with the given key. If such a value already existed then that value 
		/// is returned, otherwise the value returned by the given function is associated with 
		/// the given key and that value is returned.
		/// </returns>
		public static TValue GetValueAndSetIfNotYetExisting<TKey, TValue>(TKey dictionaryKey,
			IDictionary<TKey, TValue> dictionary, Function<TValue> functionThatCreatesValueAssociatedWithKeyIfNoKeyOrValueIsNull)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[GetValueAndSetIfNotYetExisting] called");
			TValue value;
			// On a missing key, TryGetValue leaves value at its default. The check that follows
			// therefore also treats a stored null, or 0 for an int, as missing and replaces it
			// with the factory's result. If the factory itself returns the default, it runs again
			// on the next call.
			dictionary.TryGetValue(dictionaryKey, out value);
			if (Equals(default(TValue), value))
			{
				value = functionThatCreatesValueAssociatedWithKeyIfNoKeyOrValueIsNull();
				dictionary[dictionaryKey] = value;
			}
			return value;
		}

		public static bool IsEmpty<T>(ICollection<T> collection)
		{
			// Equals boxes the count and compares it with 0; a null collection throws
			// NullReferenceException.
			return Equals(collection.Count, 0);
		}

		/// <summary>
		/// The constraint allows any non-generic ICollection to be passed without boxing a struct
		/// collection. The count is also logged at debug level.
		/// </summary>
		public static bool IsEmpty<TCollection>(TCollection collection) where TCollection : ICollection
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[IsEmpty] called");
			if (theLog.IsDebugEnabled) theLog.DebugFormat("[IsEmpty] Count: {0}", collection.Count);
			return Equals(collection.Count, 0);
		}

		public static void Remove<Key, Value>(
			IDictionary<Key, Value> dictionary,
			Func<KeyValuePair<Key, Value>, bool> predicate,
			SynchronizationLockObject sync)
		{
			// The whole removal, including evaluating the predicate over every pair, runs while
			// the SynchronizationLock is held.
			using (new SynchronizationLock(sync))
				Remove(dictionary, predicate);
		}

		public static void Remove<Key, Value>(
			IDictionary<Key, Value> dictionary,
			Func<KeyValuePair<Key, Value>, bool> predicate)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Remove] called");
			// The matching keys are first copied into a list, because removing from a Dictionary
			// while enumerating it would invalidate the enumerator. Exceptions from the predicate
			// are raised during this step and are not caught.
			foreach (Key key in
				(from pair in dictionary
				where predicate(pair)
				select pair.Key).ToList())
			{
				try
				{
					if (theLog.IsDebugEnabled) theLog.DebugFormat("[Remove] {0}", key);
					dictionary.Remove(key);
				}
				catch (Exception exc)
				{
					// A failure to remove one key is logged at info level, and the loop goes on
					// with the remaining keys.
					theLog.Info(string.Format("[Remove] error removing: {0}", key), exc);
				}
			}
		}

		public static void RemoveAll<T>(ICollection<T> collection, Func<T, bool> predicate)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[RemoveAll] called");
			// Matches are collected before any removal for the same enumerator reason. Each Remove
			// call deletes one occurrence, so duplicate matching items are all removed because
			// each appears in the list.
			var toRemove = collection.Where(predicate).ToList();
			foreach (T item in toRemove)
			{
				if (theLog.IsDebugEnabled) theLog.DebugFormat("[RemoveAll] removing {0}", item);
				collection.Remove(item);
			}
		}

		/// <summary>
		/// Single static logger shared by all the methods above.
		/// </summary>
		private static ILog theLog = new LoggerManager().GetLogger(typeof(CollectionHelper));
	}
}
