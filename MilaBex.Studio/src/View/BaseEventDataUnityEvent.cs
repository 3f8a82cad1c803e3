/*
 * Serializable UnityEvent subclass passing BaseEventData, so Unity can serialize and show it.
 */
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace MilaBex.Studio.View
{
    [Serializable]
    public sealed class BaseEventDataUnityEvent : UnityEvent<BaseEventData>
    {
    }
}
