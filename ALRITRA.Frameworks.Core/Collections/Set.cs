namespace ALRITRA.Frameworks.Core.Collections
{
	using System;
	using System.Collections;
	using System.Collections.Generic;

	/// <summary>
	/// A simple generic collection of objects of a specific type. Behaves like a dictionary, but only stores
	/// values, not pairs of keys/values.
	/// </summary>
	/// <typeparam name="T">Type of object contained in the set collection</typeparam>
	public class Set<T> : ICollection<T>
	{
		/// <summary>
		/// Each item is both key and value, so Get returns the stored instance equal to the
		/// argument, which may be a different object. Null items throw because Dictionary keys
		/// cannot be null.
		/// </summary>
		private Dictionary<T, T> mItems = new Dictionary<T, T>();

		#region Constructors
		public Set()
		{
		}

		public Set(IEnumerable<T> items)
		{
			this.AddRange(items);
		}
		#endregion Constructors

		#region Additional Functionality
		/// <summary>
		/// Goes through and adds all the items from the specified object.
		/// </summary>
		/// <param name="items"></param>
		/// <exception cref="System.ArgumentNullException">items is null</exception>
		/// <exception cref="System.ArgumentException">An item already exists in the set</exception>
		public void AddRange(IEnumerable<T> items)
		{
			if(items == null)
			{
				throw new ArgumentNullException("items");
			}

			// Items are added one by one; on a duplicate, items before it stay added and the
			// ArgumentException propagates.
			foreach(var item in items)
			{
				this.Add(item);
			}
		}

		/// <summary>
		/// Takes a range of items and stores each, replacing any match already in the set
		/// </summary>
		/// <exception cref="System.ArgumentNullException">items is null</exception>
		public void PutRange(IEnumerable<T> items)
		{
			if(items == null)
			{
				throw new ArgumentNullException("items");
			}

			foreach(var item in items)
			{
				this.mItems[item] = item;
			}
		}

		/// <summary>
		/// Stores an item, replacing any match already in the set
		/// </summary>
		/// <param name="item"></param>
		public void Put(T item)
		{
			// Assignment on an existing key keeps the old key object but stores the new instance
			// as the value, which Get and enumeration return.
			this.mItems[item] = item;
		}

		/// <summary>
		/// Retrieves the stored item matching the key
		/// </summary>
		/// <param name="key"></param>
		/// <exception cref="System.Collections.Generic.KeyNotFoundException">key is not in the set</exception>
		/// <returns></returns>
		public T Get(T key)
		{
			return this.mItems[key];
		}

		/// <summary>
		/// Attempts to retrieve an item from key, and returns the retrieval status of the item
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		public bool TryGet(T key, out T item)
		{
			return this.mItems.TryGetValue(key, out item);
		}

		/// <summary>
		/// Converts the data set to an Array
		/// </summary>
		/// <returns></returns>
		public T[] ToArray()
		{
			// The array is sized from Count first, so the set must not change while copying.
			var toReturn = new T[this.Count];
			var index = 0;
			foreach(var item in this)
			{
				toReturn[index++] = item;
			}

			return toReturn;
		}
		#endregion Additional Functionality

		#region Required Methods for IEnumerable and ICollection
		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.mItems.Values.GetEnumerator();
		}

		public IEnumerator<T> GetEnumerator()
		{
			// Enumerates values, not keys, so after Put the newest stored instance is returned;
			// order is not defined.
			return this.mItems.Values.GetEnumerator();
		}

		/// <summary>
		/// Adds an item to the collection
		/// </summary>
		/// <exception cref="System.ArgumentNullException">item is null</exception>
		/// <exception cref="System.ArgumentException">An item with the same key has already been added</exception>
		public void Add(T item)
		{
			// Unlike Put, a duplicate throws ArgumentException.
			this.mItems.Add(item, item);
		}

		/// <summary>
		/// Removes all items from the set
		/// </summary>
		public void Clear()
		{
			this.mItems.Clear();
		}

		/// <summary>
		/// Determines whether the set contains a specific item.
		/// </summary>
		/// <param name="item"></param>
		/// <returns>true if the set contains the specified item; otherwise, false.</returns>
		public bool Contains(T item)
		{
			// Equality is decided by T's Equals and GetHashCode through the default comparer.
			return this.mItems.ContainsKey(item);
		}

		/// <summary>
		/// Copies the elements of the set to an Array, starting at the specified array index.
		/// </summary>
		/// <param name="array">The one-dimensional Array that is the destination of the elements copied from the set. The Array must have zero-based indexing.</param>
		/// <param name="arrayIndex">The zero-based index in array at which copying begins.</param>
		/// <exception cref="System.ArgumentNullException">array is null</exception>
		/// <exception cref="System.ArgumentOutOfRangeException">arrayIndex is less than 0.</exception>
		/// <exception cref="System.ArgumentException">arrayIndex is equal to or greater than the length of array.
		///-or-The number of elements in the set is greater than the available space from arrayIndex to the end of the destination array.</exception>
		public void CopyTo(T[] array, int arrayIndex)
		{
			this.mItems.Values.CopyTo(array, arrayIndex);
		}

		/// <summary>
		/// Gets the number of elements contained in the set
		/// </summary>
		public int Count { get { return this.mItems.Count; } }

		public bool IsReadOnly { get { return false; } }

		public bool Remove(T item)
		{
			return this.mItems.Remove(item);
		}
		#endregion Required Methods for IEnumerable and ICollection
	}
}
