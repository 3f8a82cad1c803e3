// Stand-in for the Unity engine's object model (shared/PLAN.md, stubs/UnityEngine).
using System;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        public override string ToString() => $"{name} ({GetType().Name})";
    }

    public class Component : Object
    {
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
    }
}
