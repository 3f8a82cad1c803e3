/*
 * Pairs two sequences element by element through func, stopping at the end of the shorter one.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace CyveZo.Common
{
	public static class EnumeratorUtil
	{
		public static IEnumerable<TResult> Zip<T0, T1, TResult>(IEnumerable<T0> seqA, IEnumerable<T1> seqB, Func<T0, T1, TResult> func) {
			// Because this is an iterator method, these checks run only when enumeration starts,
			// not at the call.
			if (seqA == null) {
				throw new ArgumentNullException("seqA");
			}

			if (seqB == null) {
				throw new ArgumentNullException("seqB");
			}
			
			using (var iteratorA = seqA.GetEnumerator()) {
				using (var iteratorB = seqB.GetEnumerator()) {
					while (iteratorA.MoveNext() && iteratorB.MoveNext()) {
						yield return func(iteratorA.Current, iteratorB.Current);
					}
				}
			}
		}
	}
}
