/*
 * Serializable UnityEvent subclass passing PointerEventData, so Unity can serialize and show it.
 */
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace MilaBex.Studio.View
{
    [Serializable]
    public sealed class PointerEventDataUnityEvent : UnityEvent<PointerEventData>
    {
    }
}
