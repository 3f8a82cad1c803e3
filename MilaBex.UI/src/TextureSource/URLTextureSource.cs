/*
 * Downloads an image from an absolute http or https URL with UnityWebRequestTexture and returns it
 * as a texture. The constructor validates the URI once, so Create only has to deal with transfer
 * failures. Create starts the request and bridges its completed event to a TaskCompletionSource.
 * The callback checks result categories and completion flags in a fixed order and disposes the
 * request on every path. It then either faults the task with a message naming the failure, or
 * completes it with the downloaded texture.
 */
using System;
using System.Threading.Tasks;

using UnityEngine;
using UnityEngine.Networking;

namespace MilaBex.UI.TextureSource
{
    public sealed class URLTextureSource : ITextureSource
    {
        private readonly Uri _url;

        public event ITextureSource.NeedsUpdateMarkedHandler NeedsUpdateMarked;

        public URLTextureSource(Uri url)
        {
            // This check must come before reading Scheme, because Uri.Scheme throws on a relative
            // URI.
            if (!url.IsAbsoluteUri)
            {
                throw new ArgumentException("The Uri is not absolute");
            }
            var scheme = url.Scheme;
            if (scheme != "http" && scheme != "https")
            {
                throw new ArgumentException($"Scheme {scheme} which is other than http or https are not allowed");
            }

            _url = url;
        }

        public async Task<Texture> Create()
        {
            var taskCompletionSource = new TaskCompletionSource<Texture>();
            // The true argument requests a non-readable texture, so no CPU-side copy of the pixels
            // is kept.
            var uwr = UnityWebRequestTexture.GetTexture(_url, true);
            if (uwr == null)
            {
                throw new InvalidOperationException($"Null UnityWebRequest is returned for Uri: {_url}");
            }

            // 参考：https://learn.unity.com/tutorial/unitywebrequest#5c8928c4edbc2a0efcc253c8
            uwr.SendWebRequest().completed += op =>
            {
                // The three specific error categories are tested first, so that their exception
                // message names the kind of failure.
                if (uwr.result == UnityWebRequest.Result.ConnectionError)
                {
                    uwr.Dispose();
                    taskCompletionSource.SetException(new Exception($"Network Error: {_url}"));
                    return;
                }
                if (uwr.result == UnityWebRequest.Result.ProtocolError)
                {
                    uwr.Dispose();
                    taskCompletionSource.SetException(new Exception($"HTTP Error: {_url}"));
                    return;
                }
                if (uwr.result == UnityWebRequest.Result.DataProcessingError)
                {
                    uwr.Dispose();
                    taskCompletionSource.SetException(new Exception($"Data Processing Error: {_url}"));
                    return;
                }

                // 参考：https://docs.unity3d.com/jp/2018.4/ScriptReference/Networking.UnityWebRequest-result.html
                if (!uwr.isDone)
                {
                    // This and the next check fault the task if the request or its download
                    // handler reports being unfinished when the callback runs.
                    uwr.Dispose();
                    taskCompletionSource.SetException(new Exception("UnityWebRequest not done"));
                    return;
                }
                if (!uwr.downloadHandler.isDone)
                {
                    uwr.Dispose();
                    taskCompletionSource.SetException(new Exception("downloadHandler not done"));
                    return;
                }
                // Catches any result other than Success that the earlier branches did not name.
                if (uwr.result != UnityWebRequest.Result.Success)
                {
                    uwr.Dispose();
                    taskCompletionSource.SetException(new Exception($"Other Error: {_url}"));
                    return;
                }

                // 参考：https://docs.unity3d.com/ScriptReference/Networking.DownloadHandlerTexture.GetContent.html
                var content = DownloadHandlerTexture.GetContent(uwr);
                // Even after Success, a null texture from GetContent is treated as a failure.
                if (content == null)
                {
                    uwr.Dispose();
                    taskCompletionSource.SetException(new Exception($"The texture is null: {_url}"));
                    return;
                }

                // The success path also disposes the request, so that each path releases it once
                // before the task completes.
                uwr.Dispose();
                taskCompletionSource.SetResult(content);
            };

            return await taskCompletionSource.Task;
        }
    }
}
