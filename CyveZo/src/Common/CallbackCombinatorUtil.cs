/*
 * Runs callback-style asynchronous steps one after another. Each step receives a success
 * continuation that starts the next step and an error callback that stops the chain. Progress is
 * carried by an enumerator passed through recursive calls, and the enumerator is disposed when the
 * sequence ends or a step reports an error. Exceptions thrown by the caller's onSuccess or onError
 * are routed to onUnhandledError instead of propagating.
 */
using System;
using System.Collections.Generic;

namespace CyveZo.Common
{
	public static class CallbackCombinatorUtil
	{
		/// <summary>Processes a sorts of asynchronous actions, sequentially, not parallel.</summary>
		public static void ExecuteActionsSequentiallyAsync(
			IEnumerable<Action<Action, Action<Exception>>> actions,
			Action onSuccess,
			Action<Exception> onError,
			Action<Exception> onUnhandledError) {
			if (actions == null) {
				throw new ArgumentNullException("actions");
			}

			if (onSuccess == null) {
				throw new ArgumentNullException("onSuccess");
			}

			if (onError == null) {
				throw new ArgumentNullException("onError");
			}

			if (onUnhandledError == null) {
				throw new ArgumentNullException("onUnhandledError");
			}
			
			// Hands over a fresh enumerator. The IEnumerator overload it calls does no null checks
			// of its own.
			ExecuteActionsSequentiallyAsync(actions.GetEnumerator(), onSuccess, onError, onUnhandledError);
		}

		public static void ExecuteActionsSequentiallyAsync(
			IEnumerator<Action<Action, Action<Exception>>> actions,
			Action onSuccess,
			Action<Exception> onError,
			Action<Exception> onUnhandledError) {
			// Each call advances the enumerator once. The next advance happens only when the
			// current step invokes its success continuation, so a step that never calls back
			// stalls the chain and leaves the enumerator undisposed.
			if (!actions.MoveNext()) {
				actions.Dispose();
				try {
					onSuccess();
				}
				catch (Exception e) {
					onUnhandledError(e);
				}

				return;
			}

			// An exception thrown synchronously by the step itself is not caught here and
			// propagates to whoever called this method. When steps call back synchronously, each
			// step adds nested calls, so stack depth grows with the number of steps.
			actions.Current(
				() => {
					ExecuteActionsSequentiallyAsync(actions, onSuccess, onError, onUnhandledError);
				},
				(e) => {
					// Disposes before reporting, so the sequence is released even if onError
					// throws.
					actions.Dispose();
					try {
						onError(e);
					}
					catch (Exception onErrorException) {
						onUnhandledError(onErrorException);
					}
				});
		}

		/// <summary>Processes actions sequentially, not parallel.</summary>
		public static void ExecuteSequentiallyAsync<T>(
			this IEnumerable<T> sequence,
			Action<T, Action, Action<Exception>> action,
			Action onSuccess,
			Action<Exception> onError,
			Action<Exception> onUnhandledError) {

			if (action == null) {
				throw new ArgumentNullException("action");
			}

			if (sequence == null) {
				throw new ArgumentNullException("sequence");
			}

			if (onSuccess == null) {
				throw new ArgumentNullException("onSuccess");
			}

			if (onError == null) {
				throw new ArgumentNullException("onError");
			}

			if (onUnhandledError == null) {
				throw new ArgumentNullException("onUnhandledError");
			}

			// The null checks above run eagerly, before any element is taken.
			ExecuteSequentiallyAsyncAux(sequence.GetEnumerator(), action, onSuccess, onError, onUnhandledError);
		}
		
		private static void ExecuteSequentiallyAsyncAux<T>(
			IEnumerator<T> sequence,
			Action<T, Action, Action<Exception>> action,
			Action onSuccess,
			Action<Exception> onError,
			Action<Exception> onUnhandledError) {
			if (!sequence.MoveNext()) {
				sequence.Dispose();
				try {
					onSuccess();
				}
				catch (Exception e) {
					onUnhandledError(e);
				}

				return;
			}

			var currentElement = sequence.Current;

			action(
				currentElement,
				() => {
					ExecuteSequentiallyAsyncAux(sequence, action, onSuccess, onError, onUnhandledError);
				},
				(e) => {
					// As in the other helpers, the enumerator is disposed first and errors from
					// onError go to onUnhandledError.
					sequence.Dispose();
					try {
						onError(e);
					}
					catch (Exception onErrorException) {
						onUnhandledError(onErrorException);
					}
				});
		}

		/// <summary>Processes actions sequentially, not parallel. The action has an argument index.</summary>
		public static void ExecuteSequentiallyWithIndexAsync<T>(
			IEnumerable<T> sequence,
			Action<int, T, Action, Action<Exception>> action,
			Action onSuccess,
			Action<Exception> onError,
			Action<Exception> onUnhandledError) {

			if (action == null) {
				throw new ArgumentNullException("action");
			}

			if (sequence == null) {
				throw new ArgumentNullException("sequence");
			}

			if (onSuccess == null) {
				throw new ArgumentNullException("onSuccess");
			}

			if (onError == null) {
				throw new ArgumentNullException("onError");
			}

			if (onUnhandledError == null) {
				throw new ArgumentNullException("onUnhandledError");
			}

			// The index starts at 0 and each continuation passes count + 1, so the third element
			// receives index 2.
			ExecuteSequentiallyWithIndexAsyncAux(sequence.GetEnumerator(), 0, action, onSuccess, onError, onUnhandledError);
		}

		private static void ExecuteSequentiallyWithIndexAsyncAux<T>(
			IEnumerator<T> sequence,
			int count,
			Action<int, T, Action, Action<Exception>> action,
			Action onSuccess,
			Action<Exception> onError,
			Action<Exception> onUnhandledError) {
			if (!sequence.MoveNext()) {
				sequence.Dispose();
				try {
					onSuccess();
				}
				catch (Exception e) {
					onUnhandledError(e);
				}

				return;
			}

			var currentElement = sequence.Current;

			action(
				count,
				currentElement,
				() => {
					ExecuteSequentiallyWithIndexAsyncAux(sequence, count + 1, action, onSuccess, onError, onUnhandledError);
				},
				(e) => {
					sequence.Dispose();
					try {
						onError(e);
					}
					catch (Exception onErrorException) {
						onUnhandledError(onErrorException);
					}
				});
		}
	}
}
