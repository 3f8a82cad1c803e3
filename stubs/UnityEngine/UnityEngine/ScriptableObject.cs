// Stand-in for the Unity engine's ScriptableObject.
using System;
using System.Collections.Generic;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        internal static readonly List<ScriptableObject> live = new List<ScriptableObject>();

        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));
        public static ScriptableObject CreateInstance(Type type)
        {
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            so.Created();
            return so;
        }

        // Unity wakes a ScriptableObject as it is made or loaded: Awake, then OnEnable.
        internal void Created()
        {
            live.Add(this);
            Engine.Call(this, "Awake");
            Engine.Call(this, "OnEnable");
        }

        internal override void DestroyNow()
        {
            Engine.Call(this, "OnDisable");
            Engine.Call(this, "OnDestroy");
            live.Remove(this);
            destroyed = true;
        }
    }
}
