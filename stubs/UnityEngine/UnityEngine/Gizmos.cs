// Stand-in for the Unity engine's Gizmos and ISerializationCallbackReceiver: gizmos keep their colour and draw nothing.
namespace UnityEngine
{
    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;
        public static void DrawLine(Vector3 from, Vector3 to) { }
    }

    // JsonUtility and Instantiate call these around (de)serialization, as Unity does.
    public interface ISerializationCallbackReceiver
    {
        void OnBeforeSerialize();
        void OnAfterDeserialize();
    }
}
