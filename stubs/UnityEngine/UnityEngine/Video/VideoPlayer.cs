// Stand-in for the Unity engine's video playback: the player's settings are kept; no video is decoded.
namespace UnityEngine.Video
{
    public enum VideoAspectRatio { NoScaling = 0, FitVertically = 1, FitHorizontally = 2, FitInside = 3, FitOutside = 4, Stretch = 5 }

    public sealed class VideoClip : Object { }

    public sealed class VideoPlayer : Behaviour
    {
        public VideoClip clip { get; set; }
        public bool playOnAwake { get; set; } = true;
        public bool isLooping { get; set; }
        public RenderTexture targetTexture { get; set; }
        public VideoAspectRatio aspectRatio { get; set; } = VideoAspectRatio.FitHorizontally;
        public bool isPrepared { get; private set; }

        /// <summary>Nothing is decoded, so a player with a clip is ready at once.</summary>
        public void Prepare() => isPrepared = clip != null;
    }
}
