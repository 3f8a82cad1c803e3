// Stand-in for the Unity engine's Random: a pseudo-random source.
namespace UnityEngine
{
    public static class Random
    {
        private static readonly System.Random _random = new System.Random();

        /// <summary>0..1 inclusive.</summary>
        public static float value => (float) (_random.Next(0, 0x1000001) / (double) 0x1000000);
    }
}
