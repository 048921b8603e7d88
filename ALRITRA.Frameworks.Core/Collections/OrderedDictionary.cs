/*
 * Keeps a Dictionary for lookups alongside two parallel lists of keys and values in insertion
 * order. Every mutating method updates all three, so index i of both lists refers to the same
 * entry. Enumeration, Keys, Values, CopyTo and ValueAt follow list order, while lookups go through
 * the dictionary.
 */
namespace ALRITRA.Frameworks.Core.Collections
{
	using System;
	using System.Collections;
	using System.Collections.Generic;

	/// <summary>
	/// Dictionary that preserves the order in which keys are added.
	/// </summary>
	/// <typeparam name="TKey"></typeparam>
	/// <typeparam name="TValue"></typeparam>
	public class OrderedDictionary<TKey, TValue> : IDictionary<TKey, TValue>
	{
		private Dictionary<TKey, TValue> mValuesByKey;
		private List<TKey> mKeysInOrder = new List<TKey>();
		/// <summary>
		/// Parallel to mKeysInOrder: the value at each index belongs to the key at the same index.
		/// </summary>
		private List<TValue> mValuesInOrder = new List<TValue>();
		private IEqualityComparer<TKey> mKeyComparer;

		public OrderedDictionary() : this(null)
		{
		}

		public OrderedDictionary(IEqualityComparer<TKey> keyComparer)
		{
			mKeyComparer = keyComparer;
			// A null comparer makes the Dictionary use default key equality, which Remove and the
			// indexer mirror with IndexOf.
			mValuesByKey = new Dictionary<TKey, TValue>(mKeyComparer);
		}

		public TValue ValueAt(int index)
		{
			return mValuesInOrder[index];
		}

		public void Add(TKey key, TValue value)
		{
			// The Dictionary add runs first, so a duplicate key throws before either list changes.
			mValuesByKey.Add(key, value);
			mKeysInOrder.Add(key);
			mValuesInOrder.Add(value);
		}

		public bool ContainsKey(TKey key)
		{
			return mValuesByKey.ContainsKey(key);
		}

		public ICollection<TKey> Keys
		{
			get { return mKeysInOrder.AsReadOnly(); }
		}

		public bool Remove(TKey key)
		{
			var ret = mValuesByKey.Remove(key);
			if(ret)
			{
				// The list position must be found with the same equality the dictionary uses. With
				// a custom comparer, the loop scans from 0 until it matches.
				var index = mKeyComparer == null ? mKeysInOrder.IndexOf(key) : 0;

				if(mKeyComparer != null)
				{
					for(; index < mKeysInOrder.Count; index++)
					{
						if(mKeyComparer.Equals(mKeysInOrder[index], key)) break;
					}
				}

				mKeysInOrder.RemoveAt(index);
				mValuesInOrder.RemoveAt(index);
			}
			return ret;
		}

		public bool TryGetValue(TKey key, out TValue value)
		{
			return mValuesByKey.TryGetValue(key, out value);
		}

		public ICollection<TValue> Values
		{
			get { return mValuesInOrder.AsReadOnly(); }
		}

		public TValue this[TKey key]
		{
			get
			{
				return mValuesByKey[key];
			}
			set
			{
				// A new key is appended to both lists. An existing key keeps its position, and
				// only its value is replaced.
				if(!mValuesByKey.ContainsKey(key))
				{
					mKeysInOrder.Add(key);
					mValuesInOrder.Add(value);
				}
				else
				{
					var index = mKeyComparer == null ? mKeysInOrder.IndexOf(key) : mKeysInOrder.FindIndex(k => mKeyComparer.Equals(k, key));
					mValuesInOrder[index] = value;
				}

				mValuesByKey[key] = value;
			}
		}

		public void Add(KeyValuePair<TKey, TValue> item)
		{
			Add(item.Key, item.Value);
		}

		public void Clear()
		{
			mValuesByKey.Clear();
			mKeysInOrder.Clear();
			mValuesInOrder.Clear();
		}

		public bool Contains(KeyValuePair<TKey, TValue> item)
		{
			TValue value;
			return TryGetValue(item.Key, out value) && EqualityComparer<TValue>.Default.Equals(value, item.Value);
		}

		public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
		{
			foreach(var key in mKeysInOrder)
			{
				array[arrayIndex] = new KeyValuePair<TKey, TValue>(key, mValuesByKey[key]);
				arrayIndex++;
			}
		}

		public int Count
		{
			get { return mKeysInOrder.Count; }
		}

		public bool IsReadOnly
		{
			get { return false; }
		}

		public bool Remove(KeyValuePair<TKey, TValue> item)
		{
			// Removes only when both key and value match, with values compared by default
			// equality.
			return Contains(item) && Remove(item.Key);
		}

		public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
		{
			foreach (var key in mKeysInOrder)
			{
				yield return new KeyValuePair<TKey, TValue>(key, mValuesByKey[key]);
			}
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			foreach (var key in mKeysInOrder)
			{
				yield return new KeyValuePair<TKey, TValue>(key, mValuesByKey[key]);
			}
		}
	}
}
