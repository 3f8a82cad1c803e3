/*
 * Wraps a coroutine so that its null yields are swallowed and its steps run back to back until
 * timeQuantumMilliseconds pass. Then the current value is yielded and the timer restarts, and
 * non-null values pass through at once.
 */
namespace CyveZo {
namespace Common {
namespace Unity {
using System.Diagnostics;
using System.Collections;

public static class CoroutineUtil {

	public static IEnumerator ScheduleGreedilyWithTimeQuantum(IEnumerator enumerator, long timeQuantumMilliseconds) {
		var stopwatch = new Stopwatch();
		stopwatch.Start();
		for (;;) {
			bool ret = enumerator.MoveNext();
			long elapsed = stopwatch.ElapsedMilliseconds;
			if (!ret) {
				break;
			}
			object current = enumerator.Current;
			if (elapsed <= timeQuantumMilliseconds && current == null) {
				continue;
			}
			stopwatch.Stop();
			yield return current;
			stopwatch.Reset();
			stopwatch.Start();
		}
	}

}

}
}
}
