/*
 * Forwards each of the five pointer callbacks (enter, exit, down, up and click) unchanged to a
 * matching UnityEvent. Listeners can be wired in the Inspector or added in code.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace MilaBex.UI.Component
{
    /// <summary>
    ///     Canvasに配置されたGameObjectのイベント受信時の処理．<br />
    ///     GameObjectに付与すると，GameObjectが操作された時にイベントに対応したUnityEventを実行する
    /// </summary>
    public class PointerEventEmitter : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler,
        IPointerUpHandler, IPointerClickHandler
    {
        /// <summary>
        /// Created up front, so the null-conditional invokes only matter if a field is later set to
        /// null.
        /// </summary>
        public PointerEventDataUnityEvent PointerEnterCallback = new PointerEventDataUnityEvent();
        public PointerEventDataUnityEvent PointerExitCallback = new PointerEventDataUnityEvent();
        public PointerEventDataUnityEvent PointerDownCallback = new PointerEventDataUnityEvent();
        public PointerEventDataUnityEvent PointerUpCallback = new PointerEventDataUnityEvent();
        public PointerEventDataUnityEvent PointerClickCallback = new PointerEventDataUnityEvent();

        /// <summary>
        ///     カーソルがこのGameObjectに入ったとき
        /// </summary>
        public void OnPointerEnter(PointerEventData data)
        {
            PointerEnterCallback?.Invoke(data);
        }

        /// <summary>
        ///     カーソルがこのGameObjectから外れたとき
        /// </summary>
        public void OnPointerExit(PointerEventData data)
        {
            PointerExitCallback?.Invoke(data);
        }

        /// <summary>
        /// Handling the press also lets Unity deliver the later up and click events to this object,
        /// since those go to the object that received the press.
        /// </summary>
        public void OnPointerDown(PointerEventData data)
        {
            PointerDownCallback?.Invoke(data);
        }

        public void OnPointerUp(PointerEventData data)
        {
            PointerUpCallback?.Invoke(data);
        }

        public void OnPointerClick(PointerEventData data)
        {
            PointerClickCallback?.Invoke(data);
        }

        /// <summary>
        /// Serializable so Unity can store these event fields and show them in the Inspector.
        /// </summary>
        [Serializable]
        public sealed class PointerEventDataUnityEvent : UnityEvent<PointerEventData>
        {
        }
    }
}
