/*
 * Five Handle event objects are created when this view is built and exposed as C# events whose add
 * and remove call AddListener and RemoveListener directly. On awake the view hands those same
 * objects to Body, which raises them. Because the objects exist from construction, subscribers can
 * attach before or after awake and still receive every event Body raises.
 */
using Mux.Markup;
using UnityEngine;
using UnityEngine.Events;
using MilaBex.UI.Component;
using static MilaBex.UI.Component.EventSystem3D;

namespace MilaBex.UI.View
{
	public sealed class Handle : Component<Component.Handle>
	{
		/// <summary>
		/// Initialized with the instance, not in awake, so listeners added before awake are kept
		/// once Body takes these objects.
		/// </summary>
		private Component.Handle.PointerEnter3DEvent _pointerEnter3D = new Component.Handle.PointerEnter3DEvent();
		private Component.Handle.PointerExit3DEvent _pointerExit3D = new Component.Handle.PointerExit3DEvent();
		private Component.Handle.BeginDrag3DEvent _beginDrag3D = new Component.Handle.BeginDrag3DEvent();
		private Component.Handle.Drag3DEvent _drag3D = new Component.Handle.Drag3DEvent();
		private Component.Handle.EndDrag3DEvent _endDrag3D = new Component.Handle.EndDrag3DEvent();

		public event UnityAction<PointerInfo> PointerEnter3D
		{
			add => _pointerEnter3D.AddListener(value);
			remove => _pointerEnter3D.RemoveListener(value);
		}

		public event UnityAction<PointerInfo> PointerExit3D
		{
			add => _pointerExit3D.AddListener(value);
			remove => _pointerExit3D.RemoveListener(value);
		}

		public event UnityAction<PointerInfo> BeginDrag3D
		{
			add => _beginDrag3D.AddListener(value);
			remove => _beginDrag3D.RemoveListener(value);
		}

		public event UnityAction<PointerInfo> Drag3D
		{
			add => _drag3D.AddListener(value);
			remove => _drag3D.RemoveListener(value);
		}

		public event UnityAction<PointerInfo> EndDrag3D
		{
			add => _endDrag3D.AddListener(value);
			remove => _endDrag3D.RemoveListener(value);
		}

		protected override void AwakeInMainThread()
		{
			base.AwakeInMainThread();
			
			// Body gets the objects themselves, so later subscriptions through the events still
			// reach Body.
			Body.PointerEnter3D = _pointerEnter3D;
			Body.PointerExit3D = _pointerExit3D;
			Body.BeginDrag3D = _beginDrag3D;
			Body.Drag3D = _drag3D;
			Body.EndDrag3D = _endDrag3D;
		}
	}
}
