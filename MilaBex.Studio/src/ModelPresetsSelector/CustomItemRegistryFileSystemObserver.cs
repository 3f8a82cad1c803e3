/*
 * Scans a directory tree on a dedicated background thread for files with a given extension and
 * reports what it finds to subscribed listeners on the main thread. QueueUpdate raises
 * _needsUpdate under the lock and signals the AutoResetEvent. The worker then wakes, clears the
 * flag and runs one scan, so requests made before it wakes merge into a single scan. Each scan
 * reads only item metadata and file timestamps and sorts files into loaded items and failures.
 * Both lists are posted through MainThread to the listeners. Dispose or the finalizer raises the
 * stop flag and signals the event so the waiting worker returns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using UnityEngine;
using MilaBex.Studio.Saving;
using CyveZo.Common;
using CyveZo.Common.Container;

namespace MilaBex.Studio.ModelPresetsSelector
{
	public sealed class CustomItemRegistryFileSystemObserver : IDisposable
	{
		private readonly string _directoryPath;
		private readonly string _fileExtension;

		/// <summary>
		/// Paths already warned about. Only scans on the worker thread use this set, and the shown
		/// code never clears it, so each failing path is warned about once for the observer's
		/// lifetime.
		/// </summary>
		private readonly HashSet<string> _observeFailedFilePaths = new HashSet<string>();

		private bool _disposed = false;

		private readonly Thread _observerThread;
		private readonly AutoResetEvent _autoResetEvent;
		// lock guarding needsUpdate, observerThreadShouldStop, disposed
		private readonly object _lock = new object();
		private volatile bool _observerThreadShouldStop = false;
		private volatile bool _needsUpdate = false;
		private readonly EventListenerCollection<IListener> _listeners;

		public CustomItemRegistryFileSystemObserver(string directoryPath, string fileExtension)
		{
			_directoryPath = directoryPath;
			_fileExtension = fileExtension;
			// The event starts signalled, so the worker's first WaitOne returns at once. Because
			// _needsUpdate is still false, it loops back to wait, and no scan happens before the
			// first QueueUpdate.
			_autoResetEvent = new AutoResetEvent(true);
			_observerThread = new Thread(ObserverMain);
			_observerThread.Start();
			_listeners = new EventListenerCollection<IListener>();
		}

		public interface IListener
		{
			void OnUpdate
			(
				IReadOnlyCollection<ObservedCustomItem> observedCustomItems,
				IReadOnlyCollection<CustomItemObservationFailureItem> observationFailureItems
			);
		}

		public void Subscribe(IListener listener)
		{
			_listeners.Add(listener);
		}

		public void Unsubscribe(IListener listener)
		{
			_listeners.Remove(listener);
		}

		public void QueueUpdate()
		{
			lock (_lock)
			{
				_needsUpdate = true;
			}

			// The flag is raised before signalling so the woken worker sees it. If a scan is
			// running, the event stays set and produces one further scan once that scan ends.
			_autoResetEvent.Set();
		}

		private void ObserverMain()
		{
			while (true)
			{
				lock (_lock)
				{
					if (_observerThreadShouldStop)
					{
						return;
					}
				}

				// WaitOne has no timeout and blocks until QueueUpdate or DoDispose signals. The
				// stop flag is checked again after waking because DoDispose signals only to end
				// the loop.
				if (_autoResetEvent.WaitOne())
				{
					lock (_lock)
					{
						if (_observerThreadShouldStop)
						{
							return;
						}

						if (!_needsUpdate)
						{
							continue;
						}

						_needsUpdate = false;
					}
					
					// Runs outside the lock so QueueUpdate callers are not held up for the length
					// of a scan.
					CollectCustomItems();
				}
			}
		}

		/// <summary>
		/// A scan that throws as a whole, for example when Directory.GetFiles cannot find the
		/// directory, is logged on the main thread instead of ending the worker. The loop then
		/// waits for the next request.
		/// </summary>
		private void CollectCustomItems()
		{
			try
			{
				CollectCustomItemsBody();
			}
			catch (Exception e)
			{
				MainThread.Post(() =>
				{
					Debug.LogException(e);
				});
			}
		}

		private void CollectCustomItemsBody()
		{
			// The extension is expected without a leading dot: "abc" gives the pattern "*.abc",
			// matched in every subdirectory, while ".abc" would give "*..abc".
			string[] fileNames = Directory.GetFiles(_directoryPath, "*." + _fileExtension, SearchOption.AllDirectories);

			List<ObservedCustomItem> observedCustomItems = new List<ObservedCustomItem>();
			List<CustomItemObservationFailureItem> observationFailureItems = new List<CustomItemObservationFailureItem>();
			foreach (string customItemFilePath in fileNames)
			{
				try
				{
					// With loadContent false only the header data is read, which keeps repeated
					// scans light. Any exception here moves the file into the failure list.
					V1CustomItemContents<VRoidCustomItemFileMetaData> contents = ContainerUtil.LoadCustomItem<VRoidCustomItemFileMetaData>
					(
						path: customItemFilePath,
						settings: Settings.GetDefault(),
						loadContent: false,
						getDefaultDisplayName: groupType => TransferableGroupToAnyMap.GetTranslatedCategoryName(groupType, true)
					);

					DateTime? creationTime = null;
					DateTime? lastWriteTime = null;
					DateTime? lastAccessTime = null;

					// Timestamps are best effort. Each is read in its own try, so a failure leaves
					// only that value null and the item is still reported.
					try
					{
						FileInfo fileInfo = new FileInfo(customItemFilePath);
						try { creationTime = fileInfo.CreationTime; } catch (Exception) { }
						try { lastWriteTime = fileInfo.LastWriteTime; } catch (Exception) { }
						try { lastAccessTime = fileInfo.LastAccessTime; } catch (Exception) { }
					}
					catch (Exception) { }

					ObservedCustomItem observedCustomItem = new ObservedCustomItem
						(
							customItemPath: customItemFilePath,
							customItemMetaData: contents.customItemMetaData,
							creationTime: creationTime,
							lastWriteTime: lastWriteTime,
							lastAccessTime: lastAccessTime
						);
					observedCustomItems.Add(observedCustomItem);
				}
				catch (Exception e)
				{
					// The failure is reported to listeners on every scan, while the log warning
					// below is limited to the first occurrence per path.
					observationFailureItems.Add(new CustomItemObservationFailureItem
					(
						customItemPath: customItemFilePath,
						exception: e
					));

					// warn only once per file that failed to be loaded, across the updates.
					if (!_observeFailedFilePaths.Contains(customItemFilePath))
					{
						MainThread.Post(() =>
						{
							Debug.LogWarning($"Failed to load custom item: {customItemFilePath}\n{e}");
						});

						_observeFailedFilePaths.Add(customItemFilePath);
					}
				}
			}

			// Both lists are new for each scan and the worker does not touch them after posting,
			// so listeners receive a complete snapshot.
			MainThread.Post(() =>
			{
				_listeners.ForEachSafe(listener => listener.OnUpdate
				(
					observedCustomItems: observedCustomItems,
					observationFailureItems: observationFailureItems
				));
			});
		}

		/// <summary>
		/// A second call finds _disposed set and returns without signalling again.
		/// </summary>
		public void Dispose()
		{
			lock (_lock)
			{
				if (_disposed)
				{
					return;
				}
			}

			DoDispose();
		}
		/// <summary>
		/// Runs the same shutdown as Dispose when the object is finalized without having been
		/// disposed.
		/// </summary>
		~CustomItemRegistryFileSystemObserver()
		{
			lock (_lock)
			{
				if (_disposed)
				{
					return;
				}
			}

			DoDispose();
		}

		/// <summary>
		/// Marks the object disposed, raises the stop flag and drops any pending request, then
		/// signals so a worker blocked in WaitOne wakes and returns. A scan already in progress
		/// finishes first, and its results are still posted.
		/// </summary>
		private void DoDispose()
		{
			lock (_lock)
			{
				_disposed = true;
			}

			lock (_lock)
			{
				_observerThreadShouldStop = true;
				_needsUpdate = false;
			}

			_autoResetEvent.Set();
		}

	}
}
