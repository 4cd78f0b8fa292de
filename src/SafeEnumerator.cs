using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using JetBrains.Annotations;

namespace Telbezo.Palplus.Base
{
	/// <summary>
	/// Wraps an enumerator for a collection using a lock
	/// </summary>
	[UsedImplicitly]
	public class SafeEnumerator<T> : IEnumerator<T>
	{
		private readonly IEnumerator<T> inner;
		private readonly object syncObject;
		private readonly bool monitorEntered;


		/// <summary>
		/// Creates a synchronized IEnumerator for the specified IEnumerable object.
		/// </summary>
		/// <param name="collection">The collection to enumerate</param>
		/// <param name="syncObject">The object to be used for synchronization</param>
		public SafeEnumerator([NotNull] IEnumerable<T> collection, [NotNull] object syncObject)
		{
			this.syncObject = syncObject;
			// Without a timeout, TryEnter fails at once if another thread holds the lock. The
			// thread that already holds it re-enters, because monitors are reentrant.
			monitorEntered = Monitor.TryEnter(this.syncObject);
			if (!monitorEntered)
			{
				throw new InvalidOperationException("Can't enter the monitor immediately - creation of a thread-safe enumerator failed!");
			}

			inner = collection.GetEnumerator();
		}


		public void Dispose()
		{
			inner.Dispose();
			if (monitorEntered)
			{
				// The lock is held from construction until this point. The enumerator must
				// therefore be disposed, and on the creating thread, or Monitor.Exit throws
				// SynchronizationLockException.
				Monitor.Exit(syncObject);
			}
		}

		public bool MoveNext()
		{
			return inner.MoveNext();
		}

		public void Reset()
		{
			inner.Reset();
		}

		public T Current
		{
			get { return inner.Current; }
		}

		object IEnumerator.Current
		{
			get { return Current; }
		}
	}
}
