/*
 * Holds one tile's pixels in a persistent NativeArray inside a reference-counted Body, so several
 * Tile handles can share one buffer. The factory methods allocate or copy the pixel data, and they
 * free that allocation themselves if construction fails. CreateSnapshot freezes the shared Body
 * and returns a second handle on it. Each handle must be created on a thread that has a
 * SynchronizationContext; the finalizer posts to that context to log an undisposed handle and
 * release its reference.
 */
using System;
using System.Diagnostics;
using System.Threading;
using Unity.Collections;
using CyveZo.Common;
using Debug = UnityEngine.Debug;

namespace CyveZo.Draw.TiledBitmap
{
	public sealed class Tile<T> : IDisposable, IWritableTile<T>, IReadOnlyTile<T>
		where T : struct
	{
		/// <summary>
		/// Captured so that finalizer cleanup runs on the creating context rather than on the
		/// finalizer thread.
		/// </summary>
		private readonly SynchronizationContext synchronizationContext;
		private readonly ReferenceCounted<Body> body;
		private readonly StackTrace stacktrace;
		private bool disposed;

		private Tile(
			TileSize size,
			Status status,
			NativeArray<T> data)
		{
			if (SynchronizationContext.Current == null)
			{
				// The handle is marked disposed before throwing, so the finalizer of this
				// half-built object posts no release.
				disposed = true;
				throw new InvalidOperationException("Current is null");
			}
			synchronizationContext = SynchronizationContext.Current;

			try
			{
				body = new ReferenceCounted<Body>(new Body(size, status, data), o => ((Body)o).Dispose());
			}
			catch (Exception)
			{
				disposed = true;
				throw;
			}

			stacktrace = default(StackTrace);
			disposed = false;
		}

		private Tile(
			TileSize size,
			ReferenceCounted<Body> body)
		{
			if (SynchronizationContext.Current == null)
			{
				disposed = true;
				throw new InvalidOperationException("Current is null");
			}

			if (body == null)
			{
				disposed = true;
				throw new ArgumentNullException("body");
			}

			if (!body.IsValid)
			{
				disposed = true;
				throw new ArgumentException("body is not valid");
			}

			// The reference is taken only after every check passes, so a constructor that throws
			// leaves the count unchanged.
			body.IncrementReferenceCount();

			synchronizationContext = SynchronizationContext.Current;
			this.body = body;
			stacktrace = default(StackTrace);
			disposed = false;
		}

		public static Tile<T> CreateCleared(TileSize size)
		{
			// ClearMemory gives a zero-filled buffer of exactly NumPixels elements, which passes
			// Body's length check.
			var initDataScratch = new NativeArray<T>(size.NumPixels, Allocator.Persistent, NativeArrayOptions.ClearMemory);
			try
			{
				return new Tile<T>(size, Status.NotFrozen, initDataScratch);
			}
			catch (Exception)
			{
				// The Tile never took ownership of the buffer, so the factory frees the persistent
				// memory itself.
				initDataScratch.Dispose();
				throw;
			}
		}

		public static Tile<T> CreateInitialized(TileSize size, bool frozen, T[] initialValue)
		{
			if (initialValue == null)
			{
				throw new ArgumentNullException("initialValue");
			}

			var initDataScratch = new NativeArray<T>(initialValue, Allocator.Persistent);
			try
			{
				return new Tile<T>(size, (frozen ? Status.Frozen : Status.NotFrozen), initDataScratch);
			}
			catch (Exception)
			{
				initDataScratch.Dispose();
				throw;
			}
		}

		public static Tile<T> CreateInitialized(TileSize size, bool frozen, NativeArray<T> initialValue)
		{
			// Copies into a new persistent array, so the caller's initialValue stays the caller's
			// to dispose.
			var initDataScratch = new NativeArray<T>(initialValue, Allocator.Persistent);
			try
			{
				return new Tile<T>(size, (frozen ? Status.Frozen : Status.NotFrozen), initDataScratch);
			}
			catch (Exception)
			{
				initDataScratch.Dispose();
				throw;
			}
		}

		public bool IsValid => !disposed;
		public TileSize Size
		{
			get
			{
				CheckValid();
				return body.Body.size;
			}
		}
		public bool IsFrozen
		{
			get
			{
				CheckValid();
				return body.Body.Status == Status.Frozen;
			}
		}
		public NativeArray<T> Data
		{
			get
			{
				CheckValid();
				return body.Body.data;
			}
		}

		public Tile<T> CreateSnapshot()
		{
			CheckValid();

			// Freezing acts on the shared body, so the source tile reports IsFrozen as well as the
			// snapshot.
			body.Body.Freeze();

			return new Tile<T>(body.Body.size, body);
		}

		public void Dispose()
		{
			if (!disposed)
			{
				// Releases only this handle's reference; other handles, such as snapshots, keep
				// the buffer in use.
				body.DecrementReferenceCount();

				disposed = true;
			}
		}

		~Tile()
		{
			if (!disposed)
			{
				// The body is passed as state, so the log and the reference release run on the
				// captured context.
				synchronizationContext.Post(state =>
				{
					Debug.LogException(new InvalidOperationException(string.Format("{0} is not disposed\nstacktrace:\n{1}", "Tile", stacktrace)));
					(state as ReferenceCounted<Body>).DecrementReferenceCount();
				}, body);
			}
		}

		private void CheckValid()
		{
			if (disposed)
			{
				throw new InvalidOperationException("Tile is already disposed");
			}
		}

		private void CheckNotFrozen()
		{
			if (IsFrozen)
			{
				throw new InvalidOperationException("Tile is already frozen");
			}
		}

		public enum Status : int
		{
			NotFrozen = 0,
			Frozen = 1,
		}

		private class Body : IDisposable
		{
			public readonly TileSize size;
			public readonly NativeArray<T> data;

			private Status status;
			private bool disposed;

			public Status Status => status;

			public Body(
				TileSize size,
				Status status,
				NativeArray<T> data)
			{
				// A default TileSize bypasses its constructor and gives 0 pixels; that case is
				// caught here.
				if (size.NumPixels == 0)
				{
					throw new ArgumentException("size is invalid, # of pixels is 0");
				}

				if (!data.IsCreated)
				{
					throw new ArgumentException("data is not created");
				}

				// A 16 by 16 size needs exactly 256 elements; any other length throws.
				if (data.Length != size.NumPixels)
				{
					throw new ArgumentException(string.Format("# of pixels ({0}) and initialValue length ({1}) differs", size.NumPixels, data.Length));
				}

				this.size = size;
				this.status = status;
				this.data = data;
				disposed = false;
			}

			public void Freeze()
			{
				status = Status.Frozen;
			}

			public void Dispose()
			{
				if (!disposed)
				{
					var d = data;
					d.Dispose();

					disposed = true;
				}
			}
		}
	}
}
