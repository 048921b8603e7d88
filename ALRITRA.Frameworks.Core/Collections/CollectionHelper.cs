namespace ALRITRA.Frameworks.Core.Collections
{
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// A class that contains static methods used to assist in the use of Collection Classes
	/// </summary>
	public static class CollectionHelper
	{
		/// <summary>
		/// Turns an IEnumerable into an Array.  Useful in order to ensure modifying the array has been copied away from
		/// the original object
		/// </summary>
		/// <typeparam name="T">Type T of the calling IEnumerable</typeparam>
		/// <param name="items">Collection we will transform from, the calling object</param>
		/// <returns>Array of the items</returns>
		public static T[] ToArray<T>(IEnumerable<T> items)
		{
			var list = new List<T>(items);
			return list.ToArray();
		}

		/// <summary>
		/// Randomly shuffles the items in the collection
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="items"></param>
		/// <returns></returns>
		public static T[] Shuffle<T>(IEnumerable<T> items)
		{
			// Each step picks uniformly among the items not yet taken, so every ordering is
			// equally likely; an empty input returns an empty array.
			var random = new Random();

			var originalList = new List<T>(items);
			var listCopy = new List<T>();
			while(originalList.Count > 0)
			{
				var spot = random.Next(originalList.Count);
				listCopy.Add(originalList[spot]);
				originalList.RemoveAt(spot);
			}

			return listCopy.ToArray();
		}

		/// <summary>
		/// Gets a value from a dictionary, adding a new one if the key is missing, and then returns it
		/// </summary>
		/// <typeparam name="TKey">Key type of the Dictionary</typeparam>
		/// <typeparam name="TValue">Value type of the Dictionary</typeparam>
		/// <param name="itemsByKey">Dictionary to retrieve or add the value to</param>
		/// <param name="key">Key to find or add a value on</param>
		/// <returns>The value of the dictionary for the specific key</returns>
		public static TValue GetOrAdd<TKey, TValue>(IDictionary<TKey, TValue> itemsByKey, TKey key)
			where TValue : new()
		{
			TValue value;
			if(!itemsByKey.TryGetValue(key, out value))
			{
				// A missing key gets a fresh default-constructed value that is stored before
				// returning, so later changes to a reference-type value are seen through the
				// dictionary.
				value = new TValue();
				itemsByKey.Add(key, value);
			}

			return value;
		}

		/// <summary>
		/// Searches a SORTED List for a specific value using the default comparer.
		/// </summary>
		/// <param name="list"></param>
		/// <param name="item"></param>
		/// <returns>Index of the value in the sorted list; negative if it wasn't found</returns>
		public static int BinarySearch<T>(IList<T> list, T item)
		{
			return BinarySearch<T>(list, item, Comparer<T>.Default);
		}

		/// <summary>
		/// Binary search assumes that the list is sorted.
		/// </summary>
		/// <param name="list">The items we will be searching through</param>
		/// <param name="item">The item we are looking for</param>
		/// <param name="comparer">Comparer used to order the items</param>
		/// <returns>The index of the list where the specified item is.  Negative values mean it doesn't exist, with
		/// a reference to the nearest upper bound index of where this item belongs.
		/// </returns>
		/// <exception cref="System.ArgumentNullException">list or comparer is null</exception>
		public static int BinarySearch<T>(IList<T> list, T item, IComparer<T> comparer)
		{
			if(list == null)
			{
				throw new ArgumentNullException("list");
			}
			if(comparer == null)
			{
				throw new ArgumentNullException("comparer");
			}

			var low = 0;
			var high = list.Count - 1;

			while(low <= high)
			{
				// Written as low plus half the distance so that low + high cannot overflow int on
				// very large lists.
				var middle = low + ((high - low) >> 1);
				var comparisonResult = comparer.Compare(item, list[middle]);
				// With duplicates, any matching index may be returned, not necessarily the first.
				if(comparisonResult == 0)
				{
					return middle;
				}
				if(comparisonResult < 0)
				{
					high = middle - 1;
				}
				else
				{
					low = middle + 1;
				}
			}

			// Bitwise complement of the insertion point: for [10, 20, 30] searching 25 ends with
			// low = 2 and returns -3; ~(-3) gives back 2.
			return ~low;
		}

		/// <summary>
		/// Swaps two variables.  The type of the variable is given by the type reference.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="a"></param>
		/// <param name="b"></param>
		public static void Swap<T>(ref T a, ref T b)
		{
			var temp = a;
			a = b;
			b = temp;
		}
	}
}
