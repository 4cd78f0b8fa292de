/*
 * Generic tree node exposing its value and an enumerable of child subtrees.
 */
using System.Collections.Generic;

namespace Telbezo.Palplus.Base {
	public interface ITree<T> {
		T Node {
			get;
		}

		System.Collections.Generic.IEnumerable<ITree<T>> Children {
			get;
		}
	}
}
