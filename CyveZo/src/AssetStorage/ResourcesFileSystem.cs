/*
 * Serves IReadOnlyFileSystem reads from Unity's Resources folder instead of an AssetBundle, using
 * paths cut down to start at their 'AssetBundles/' segment. Bytes come from a TextAsset loaded
 * with a one-minute limit. Objects are loaded with Resources.Load and handed back as copies:
 * textures are cloned pixel by pixel and everything else is instantiated. The async methods do the
 * same work at once and only defer the callbacks. Each instance holds one count on a
 * DummyFileSystemReferenceCounter, released when it is disposed.
 */
using System;
using System.Threading;
using System.Text.RegularExpressions;
using UnityEngine;
using CyveZo.Common;

namespace CyveZo.AssetStorage
{
	public sealed class ResourcesFileSystem
		: IReadOnlyFileSystem
	{
        private bool disposed;
		private readonly DummyFileSystemReferenceCounter referenceCounter;

		public bool IsDisposed
		{
			get { return disposed; }
		}

		public ResourcesFileSystem(DummyFileSystemReferenceCounter referenceCounter)
		{
			if (referenceCounter == null)
			{
				throw new ArgumentNullException("referenceCounter");
			}

            this.disposed = false;
			this.referenceCounter = referenceCounter;
		}

		public byte[] GetBytes(string path)
		{
            if (disposed)
            {
                throw new InvalidOperationException("disposed");
            }

			// ResourcesUtil receives the normalized path, a one-minute timeout, and a converter
			// from the loaded TextAsset to its bytes.
			return ResourcesUtil.LoadAndConvertInAnyThread(GetNormalizedPath(path), TimeSpan.FromMinutes(1), (TextAsset textAsset) => textAsset.bytes);
		}

		public T GetObject<T>(string path) where T : UnityEngine.Object
		{
            if (disposed)
            {
                throw new InvalidOperationException("disposed");
            }

            string normalizedPath = GetNormalizedPath(path);
            // Resources.Load takes paths without extensions, so the last extension is stripped:
            // 'AssetBundles/ui/icon.png' becomes 'AssetBundles/ui/icon'.
            string loadPath = s_extensionPattern.Replace(normalizedPath, "");
            T asset = Resources.Load<T>(loadPath);
			if (asset == null)
			{
				throw new Exception("failed to load asset at path: " + path + " (" + loadPath + ")");
			}
			// Textures are returned as a fresh copy so that the loaded original can be unloaded at
			// once.
			if (asset is Texture)
			{
				var texture = CloneTexture(asset as Texture);
				Resources.UnloadAsset(asset);
				return texture as T;
			}
            // Other objects are instantiated, so the caller never holds the shared resource itself;
            // UnloadAsset refuses GameObjects and components, so only other assets are unloaded.
            var instantiated = GameObject.Instantiate<T>(asset);
            if (!(asset is GameObject) && !(asset is Component))
            {
                Resources.UnloadAsset(asset);
            }
			return instantiated;
		}

		private static Texture2D CloneTexture(Texture texture)
		{
			// The copy is always RGBA32 in sRGB without mipmaps, whatever the source format; only
			// the pixels and the name carry over.
			var newTexture = new Texture2D(texture.width, texture.height, TextureFormat.RGBA32, false, false);
			if (texture is Texture2D)
			{
				// Texture2D の内容をコピー。

				RenderTexture oldRenderTexture = RenderTexture.active;
				var texture2D = (Texture2D)texture;
				// The Texture2D is drawn into a temporary render target with Blit because
				// ReadPixels reads only from RenderTexture.active. The previously active target is
				// saved and restored so that other rendering is not redirected.
				RenderTexture renderTexture = RenderTexture.GetTemporary(texture2D.width, texture2D.height, 0, RenderTextureFormat.Default, RenderTextureReadWrite.Default);
				Graphics.Blit(texture2D, renderTexture);
				RenderTexture.active = renderTexture;

				newTexture.ReadPixels(new Rect(0, 0, texture.width, texture.height), 0, 0);

				RenderTexture.active = oldRenderTexture;
				newTexture.Apply();

				RenderTexture.ReleaseTemporary(renderTexture);
			}
			else if (texture is RenderTexture)
			{
				// RenderTexture の内容をコピー。

				var renderTexture = (RenderTexture)texture;
				RenderTexture oldRenderTexture = RenderTexture.active;
				// A RenderTexture can be read directly, so it is made active only for the
				// ReadPixels call.
				RenderTexture.active = renderTexture;

				newTexture.ReadPixels(new Rect(0, 0, texture.width, texture.height), 0, 0);

				RenderTexture.active = oldRenderTexture;
				newTexture.Apply();
			}
			else
			{
				// For other texture types nothing is copied, and the blank RGBA32 texture is still
				// returned, carrying the source's name.
				Debug.LogErrorFormat("Tried to clone unknown type texture: {0}", texture.GetType());
			}

			newTexture.name = texture.name;

			return newTexture;
		}

		public void GetBytesAsync(string path, Action<byte[]> onComplete, Action<Exception> onError)
		{
			byte[] bytes;
			// Runs the load synchronously, then posts either the result or the caught exception to
			// the current SynchronizationContext, so callbacks never run inside this call. On a
			// disposed instance the exception thrown by GetBytes reaches onError.
			try
			{
				bytes = GetBytes(path);
			}
			catch (Exception e)
			{
				SynchronizationContext.Current.Post(state =>
				{
					onError(e);
				}, null);
				return;
			}

			SynchronizationContext.Current.Post(state =>
			{
				onComplete(bytes);
			}, null);
		}

		public void GetObjectAsync<T>(string path, Action<T> onComplete, Action<Exception> onError) where T : UnityEngine.Object
		{
			T t;
			try
			{
				t = GetObject<T>(path);
			}
			catch (Exception e)
			{
				SynchronizationContext.Current.Post(state =>
				{
					onError(e);
				}, null);
				return;
			}

			SynchronizationContext.Current.Post(state =>
			{
				onComplete(t);
			}, null);
		}

		/// <summary>
		/// Drops everything before the first 'AssetBundles/':
		/// 'Assets/Data/AssetBundles/ui/icon.png' gives 'AssetBundles/ui/icon.png'. For a path
		/// without that segment, IndexOf returns -1 and Remove throws ArgumentOutOfRangeException.
		/// </summary>
		private static string GetNormalizedPath(string path)
		{
			return path.Remove(0, path.IndexOf("AssetBundles/"));
		}

        /// <summary>
        /// The flag is set first, so reads fail even if releasing the count throws; that exception
        /// is only logged.
        /// </summary>
        public void Dispose()
        {
            disposed = true;
            try
            {
                referenceCounter.DecrementReferenceCount();
            }
            catch (Exception exception)
            {
                Debug.LogException(exception);
            }
        }

        /// <summary>
        /// Matches a final dot and the non-dot characters after it, up to the end of the string.
        /// </summary>
        private static readonly Regex s_extensionPattern = new Regex(@"\.[^.]+$");
    }
}
