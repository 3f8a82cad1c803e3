// Stand-in for the Unity engine's UnityEngine.Networking: there is no network, so every request ends, in the next frame, as a ConnectionError.
using System;
using System.Text;

namespace UnityEngine.Networking
{
    public class DownloadHandler : IDisposable
    {
        public bool isDone { get; internal set; }
        /// <summary>
        /// Never set here, so it stays null; Unity gives the downloaded bytes.
        /// </summary>
        public byte[] data { get; internal set; }
        public void Dispose() { }
    }
    public sealed class DownloadHandlerBuffer : DownloadHandler { }
    public sealed class DownloadHandlerFile : DownloadHandler
    {
        public string path { get; }
        public DownloadHandlerFile(string path) => this.path = path;
    }
    public sealed class DownloadHandlerTexture : DownloadHandler
    {
        public bool readable { get; }
        public DownloadHandlerTexture(bool readable = true) => this.readable = readable;
        public Texture2D texture { get; internal set; }
        /// <summary>
        /// Gives null here for a non-texture or empty handler, where Unity throws, as for an
        /// unfinished request.
        /// </summary>
        public static Texture2D GetContent(UnityWebRequest www) => (www.downloadHandler as DownloadHandlerTexture)?.texture;
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; internal set; }
    }

    public class UnityWebRequest : IDisposable
    {
        public enum Result { InProgress, Success, ConnectionError, ProtocolError, DataProcessingError }

        public string url { get; set; }
        /// <summary>
        /// Ignored here; Unity aborts a request after that many seconds unless it is zero.
        /// </summary>
        public int timeout { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public Result result { get; private set; } = Result.InProgress;
        public string error { get; private set; }
        public bool isDone { get; private set; }

        public UnityWebRequest() { }
        public UnityWebRequest(string url) => this.url = url;
        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri) { downloadHandler = new DownloadHandlerBuffer() };
        public static UnityWebRequest Get(System.Uri uri) => Get(uri.AbsoluteUri);

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            var op = new UnityWebRequestAsyncOperation { webRequest = this };
            op.completed += _ =>
            {
                isDone = true;
                result = Result.ConnectionError;
                error = "Cannot connect to destination host";
                if (downloadHandler != null) downloadHandler.isDone = true;
            };
            return op;
        }
        public void Dispose() => downloadHandler?.Dispose();
    }

    public static class UnityWebRequestTexture
    {
        public static UnityWebRequest GetTexture(string uri) => GetTexture(uri, false);
        public static UnityWebRequest GetTexture(string uri, bool nonReadable) => new UnityWebRequest(uri) { downloadHandler = new DownloadHandlerTexture(!nonReadable) };
        public static UnityWebRequest GetTexture(System.Uri uri, bool nonReadable) => GetTexture(uri.AbsoluteUri, nonReadable);
    }
}
