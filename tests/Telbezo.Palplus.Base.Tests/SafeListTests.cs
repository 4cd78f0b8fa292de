/*
 * Checks the list operations of SafeList<T> and how its enumerators lock. An open enumerator holds
 * the list's lock until it is disposed, so GetEnumerator on another thread blocks for that time.
 * Once the lock is released, that thread gets back an enumerator that is not a SafeEnumerator and
 * that works on a snapshot, so items added later don't show up in it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Xunit;

namespace Telbezo.Palplus.Base.Tests
{
	public class SafeListTests
	{
		[Fact]
		public void ListOperations()
		{
			var list = new SafeList<int>();
			list.AddRange(new[] { 3, 1, 2 });
			list.Add(5);
			list.Insert(0, 4);
			list.Sort((a, b) => a.CompareTo(b));
			// 3,1,2 plus 5 gives 3,1,2,5; inserting 4 at the front gives 4,3,1,2,5; sorting gives
			// 1 to 5.
			Assert.Equal(new[] { 1, 2, 3, 4, 5 }, list.ToArray());

			list[0] = 9;
			list.RemoveAt(1);
			Assert.True(list.Remove(3));
			// 9,2,3,4,5 becomes 9,3,4,5 after RemoveAt(1), and then 9,4,5 after Remove(3).
			Assert.Equal(new[] { 9, 4, 5 }, list.ToArray());
			Assert.Equal(2, list.IndexOf(5));
			Assert.True(list.Contains(item => item > 8));
			Assert.Equal(new[] { 4, 5 }, list.FindAll(item => item < 9));
			Assert.Equal(1, list.FindIndex(0, item => item == 4));
			// Removes 4 and 5, returns that count of 2, and leaves only 9 in the list.
			Assert.Equal(2, list.RemoveAll(item => item < 9));
			Assert.Single(list);

			list.Dispose();
			// Dispose empties the list.
			Assert.Empty(list);
		}

		[Fact]
		public void SecondThreadEnumeratesSnapshotWhileFirstEnumerates()
		{
			var list = new SafeList<int> { 1, 2 };
			IEnumerator<int> snapshot = null;
			var other = new Thread(() => snapshot = list.GetEnumerator());
			using (var enumerator = list.GetEnumerator())
			{
				Assert.True(enumerator.MoveNext());
				other.Start();
				// The first enumerator holds the lock, so the second thread waits for it.
				Assert.False(other.Join(100));
			}

			other.Join();
			list.Add(3);
			var seen = new List<int>();
			while (snapshot.MoveNext())
			{
				seen.Add(snapshot.Current);
			}
			// The blocked call got a different enumerator type, which is why it does not see the 3
			// added after it was created.
			Assert.IsNotType<SafeEnumerator<int>>(snapshot);
			Assert.Equal(new[] { 1, 2 }, seen);
		}
	}
}
