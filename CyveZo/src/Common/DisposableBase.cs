using UnityEngine;
using System;
using System.Diagnostics;

namespace CyveZo.Common
{
	/// <summary>
	/// Base class for disposal that can be repeated safely. Subclasses move their resources into an
	/// IDisposeData, which does the actual cleanup.
	/// </summary>
	public abstract class DisposableBase : IDisposable
	{
		protected interface IDisposeData
		{
			void DoDispose();
		}

		private volatile bool isDisposed = false;

		private readonly StackTrace stacktrace;

		protected abstract IDisposeData MoveToDisposeData();

		protected void DisposeCheck() {
			if (isDisposed) {
				throw new InvalidOperationException(string.Format("{0} is already disposed", GetType()));
			}
		}

		/// <summary>
		/// Exceptions are posted to the main thread for logging and never escape Dispose.
		/// </summary>
		public void Dispose() {
			if (isDisposed) {
				return; // we allow duplicate calls of dispose
			}

			try {
				// DisposeData の初期化中に例外を吐かれた場合は isDisposed を true に設定しない
				var disposeData = MoveToDisposeData();
				// この段階で isDisposed を true にしておかないと DoDispose を呼ぶ際に true で不変条件に 吐かれる可能性がある 
				isDisposed = true;
				GC.SuppressFinalize(this);
				disposeData.DoDispose(); // DoDisopse() may throw. If some errors happen.
			}
			catch (Exception e) {
				try {
					MainThread.Post<Exception>(UnityEngine.Debug.LogException, e);
				}
				catch {
				}
			}
		}

		/// <summary>
		/// The finalizer runs on the GC thread, so cleanup is posted to the main thread along with
		/// an error reporting the missed Dispose. The stack trace field is never assigned in this
		/// shown code, so that part of the message is empty.
		/// </summary>
		~DisposableBase() {
			// not disposed properly
			if (isDisposed) {
				return;
			}

			try {
				// DisposeData の初期化中に例外を吐かれた場合は isDisposed を true に設定しない
				var disposeData = MoveToDisposeData();
				// この段階で isDisposed を true にしておかないと DoDispose を呼ぶ際に true で不変条件に 吐かれる可能性がある 
				isDisposed = true;
				MainThread.PostWithLoggingException<IDisposeData>(
					InvokeDoDispose,
					disposeData,
					new InvalidOperationException(string.Format("{0} is not properly disposed\nstacktrace on creation\n{1}", GetType(), stacktrace))
				);
			}
			catch (Exception e) {
				try {
					MainThread.Post<Exception>(UnityEngine.Debug.LogException, e);
				}
				catch {
				}
			}
		}

		private static void InvokeDoDispose(IDisposeData disposeData) {
			disposeData.DoDispose();
		}

		/// <summary>
		/// An unmanaged member that has no (exposed) dispose method (like a value type).
		///
		/// When a member of a disposable is implemented with this class, the member is treated as if it were
		/// a unmanaged type... IE...
		///
		///  - We have to call DisposeCheck which checks if the disposable is already disposed.
		///    It throws and exception when the check detects it was already disposed.
		///    The point is this detects invalid access to the member when the parent disoposable is already disposed.
		///  - Typically we call Dispose method of the member at MoveToDisposeData()
		///  - The value must be handled as a "reference" (not must... but we have to do so for proper reference behavior.)
		/// </summary>
		public sealed class UnmanagedReferenceMember<T> where T : class
		{
			private T body;

			public T Body {
				get {
					var body = this.body;
					if (body == null) {
						throw new InvalidOperationException(
							string.Format(
								"The body of {0} is already moved out. The parent class may be already disposed?",
								this.GetType()));
					}

					return body;
				}
			}

			// from a viewpoint of the owner of the instance
			public bool IsMovedOut {
				get {
					return this.body == null;
				}
			}

			public UnmanagedReferenceMember(T body) {
				this.body = body;
			}

			/// <summary>
			/// Hands ownership to the caller and leaves the member empty. A second MoveOut throws
			/// through Body.
			/// </summary>
			public T MoveOut() {
				var tmp = Body;
				this.body = null;
				return tmp;
			}
		}

		public sealed class UnmanagedValueMember<T> where T : struct
		{
			private bool isMovedOut;
			private T body;

			public ref T Body {
				get {
					if (isMovedOut) {
						throw new InvalidOperationException(
							string.Format(
								"The body of {0} is already moved out. The parent class may be already disposed?",
								this.GetType()));
					}

					return ref this.body;
				}
			}

			public bool IsMovedOut {
				get {
					return isMovedOut;
				}
			}

			public UnmanagedValueMember(T body) {
				this.body = body;
			}

			public T MoveOut() {
				if (isMovedOut) {
					throw new InvalidOperationException(
						string.Format(
							"The body of {0} is already moved out. The parent class may be already disposed?",
							this.GetType()));
				}

				T value = this.body;
				this.isMovedOut = true;
				// Resets the stored copy so that no second copy of the value remains in the
				// member.
				this.body = default (T);
				return value;
			}
		}
	}
}
