using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;

namespace Telbezo.Palplus.Base
{
	/// <summary>
	/// List wrapper that is synchronized internally
	/// </summary>
	[UsedImplicitly]
	public class SafeList<T> : IList<T>, IDisposable
	{
		private readonly List<T> inner;
		/// <summary>
		/// Every access to inner locks on this object. Each call locks separately, so a sequence
		/// such as reading Count and then using the indexer is not atomic.
		/// </summary>
		private readonly object syncObject = new object();
		private volatile bool disposed;

		/// <summary>
		/// Instantiates the list
		/// </summary>
		public SafeList()
		{
			inner = new List<T>();
		}


		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Dispose (standard pattern, see MSDN)
		/// </summary>
		/// <param name="disposing">True: called from Dispose()</param>
		protected void Dispose(bool disposing)
		{
			if (!disposed)
			{
				if (disposing)
				{
					// Dispose only clears the list. No member checks disposed, so the list stays
					// usable afterwards.
					Clear();
				}
				disposed = true;
			}
		}

		public int IndexOf([NotNull] T item)
		{
			lock (syncObject)
			{
				return inner.IndexOf(item);
			}
		}

		public void Insert(int index, [NotNull] T item)
		{
			lock (syncObject)
			{
				inner.Insert(index, item);
			}
		}

		public void RemoveAt(int index)
		{
			lock (syncObject)
			{
				inner.RemoveAt(index);
			}
		}

		public T this[int index]
		{
			get
			{
				lock (syncObject)
				{
					return inner[index];
				}
			}
			set
			{
				lock (syncObject)
				{
					inner[index] = value;
				}
			}
		}

		public void Add([NotNull] T item)
		{
			lock (syncObject)
			{
				inner.Add(item);
			}
		}

		public void Clear()
		{
			lock (syncObject)
			{
				inner.Clear();
			}
		}

		public bool Contains([NotNull] T item)
		{
			lock (syncObject)
			{
				return inner.Contains(item);
			}
		}

		[UsedImplicitly]
		public void CopyTo(T[] array, int arrayIndex)
		{
			lock (syncObject)
			{
				inner.CopyTo(array, arrayIndex);
			}
		}

		public int Count
		{
			get
			{
				lock (syncObject)
				{
					return inner.Count;
				}
			}
		}

		[UsedImplicitly]
		public bool IsReadOnly
		{
			get { return false; }
		}

		public bool Remove([NotNull] T item)
		{
			lock (syncObject)
			{
				return inner.Remove(item);
			}
		}

		/// <summary>
		/// Removes all the items matching the predicate
		/// </summary>
		/// <param name="predicate">The matching predicate.</param>
		[UsedImplicitly]
		public int RemoveAll([NotNull] Predicate<T> predicate)
		{
			lock (syncObject)
			{
				return inner.RemoveAll(predicate);
			}
		}

		public IEnumerator<T> GetEnumerator()
		{
			try
			{
				// On success the lock stays held until the enumerator is disposed, which blocks
				// other threads for the whole loop. Changing the list from the same thread inside
				// the loop makes MoveNext throw.
				return new SafeEnumerator<T>(inner, syncObject);
			}

			catch (InvalidOperationException)
			{
				// Can't enter the lock on the inner list, so copy the list locked...
				lock (syncObject)
				{
					// Reached when another thread holds the lock: this waits for it, then
					// enumerates a snapshot that holds no lock and does not see later changes.
					return inner.ToList().GetEnumerator();
				}
			}
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		/// <summary>
		/// Adds a range of items
		/// </summary>
		/// <param name="items">The items to add.</param>
		[UsedImplicitly]
		public void AddRange([NotNull] IEnumerable<T> items)
		{
			lock (syncObject)
			{
				inner.AddRange(items);
			}
		}

		/// <summary>
		/// Iterates over all items calling specific method
		/// </summary>
		/// <param name="action">The method to call for each item.</param>
		[UsedImplicitly]
		public void ForEach([NotNull] Action<T> action)
		{
			lock (syncObject)
			{
				foreach (var item in inner)
				{
					// The action runs under the lock. It must not wait on another thread that uses
					// this list, and it must not modify the list, which throws during enumeration.
					action(item);
				}
			}
		}

		/// <summary>
		/// Tests whether any of the items match the specific matching method
		/// </summary>
		/// <param name="match">The matching predicate.</param>
		[UsedImplicitly]
		public bool Contains([NotNull] Predicate<T> match)
		{
			lock (syncObject)
			{
				// The match delegate runs under the lock and has the same limits as in ForEach.
				if (inner.Any(item => match(item)))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Sorts the elements using the specified comparison
		/// </summary>
		/// <param name="comparison">The comparison delegate</param>
		[UsedImplicitly]
		public void Sort([NotNull] Comparison<T> comparison)
		{
			lock (syncObject)
			{
				inner.Sort(comparison);
			}
		}

		/// <summary>
		/// Finds the index of a first entry matching the predicate.
		/// </summary>
		/// <param name="startIndex">The 0 based index item where the search begins.</param>
		/// <param name="match">The search predicate.</param>
		[UsedImplicitly]
		public int FindIndex(int startIndex, [NotNull] Predicate<T> match)
		{
			lock (syncObject)
			{
				return inner.FindIndex(startIndex, match);
			}
		}

		/// <summary>
		/// Finds the index of a first entry matching the predicate, starting from the last entry.
		/// </summary>
		/// <param name="startIndex">The 0 based index item where the search begins. 
		/// Actual search handles elements from startIndex down to 0. The last element that is examined is element [0].</param>
		/// <param name="count">Defines the search range. [LastIndex - count + 1, LastIndex]</param>
		/// <param name="match">The matchin predicate.</param>
		[UsedImplicitly]
		public int FindLastIndex(int startIndex, int count, [NotNull] Predicate<T> match)
		{
			lock (syncObject)
			{
				return inner.FindLastIndex(startIndex, count, match);
			}
		}

		[UsedImplicitly]
		public IList<T> FindAll([NotNull] Predicate<T> match)
		{
			lock (syncObject)
			{
				// List.FindAll returns a new list, so the result can be used outside the lock.
				return inner.FindAll(match);
			}
		}
	}
}
