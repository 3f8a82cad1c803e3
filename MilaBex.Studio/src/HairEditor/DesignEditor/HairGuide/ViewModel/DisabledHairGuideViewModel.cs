/*
 * Hair guide view model for a guide that cannot be edited. Its body reports itself as
 * non-interactive, and all four body pointer handlers are empty, so clicks and drags on the body
 * do nothing. It exposes a read-only view over a handle collection that this class never fills, so
 * Handles stays empty. Listener registration and mesh generation still come from the base
 * constructor.
 */
#nullable enable
using System.Collections.ObjectModel;
using MilaBex.Studio.Engine;
using CyveZo.Common.SpecificTypes;
using static CyveZo.Editing.Context;
using CyveZo.Editing.Query;
using Model = MilaBex.Studio.Engine.Model;

namespace MilaBex.Studio.HairEditor.DesignEditor.HairGuide.ViewModel
{
	public sealed class DisabledHairGuideViewModel : HairGuideViewModel, ISkeletonUpdatedEventListener, ITransferableContentUpdatedEventListener
	{
		public override bool IsBodyInteractable => false;
		public override ReadOnlyObservableCollection<HandleViewModelBase> Handles { get { return this._readOnlyHandles; } }

		/// <summary>
		/// Nothing in this class adds to this collection; it only backs the read-only wrapper
		/// below.
		/// </summary>
		private readonly ObservableCollection<HandleViewModelBase> _handles = new ObservableCollection<HandleViewModelBase>();
		private readonly ReadOnlyObservableCollection<HandleViewModelBase> _readOnlyHandles;

		internal DisabledHairGuideViewModel(MilaBex.Studio.HairEditor.DesignEditor.ViewModel designEditor, Common3DViewModel common3d, Engine.Model engine, IHairGroupPath hairGroupPath) : base(designEditor, common3d, engine, hairGroupPath)
		{
			// The wrapper reflects the inner collection live, so callers see the same (empty)
			// contents and change notifications.
			this._readOnlyHandles = new ReadOnlyObservableCollection<HandleViewModelBase>(this._handles);
		}

		/// <summary>
		/// Body input is ignored while the guide is disabled.
		/// </summary>
		internal override void OnBodyPointerClick3D(UI.Component.EventSystem3D.PointerInfo pointerInfo)
		{
		}

		internal override void OnBodyBeginDrag3D(UI.Component.EventSystem3D.PointerInfo pointerInfo)
		{
		}

		internal override void OnBodyDrag3D(UI.Component.EventSystem3D.PointerInfo pointerInfo)
		{
		}

		internal override void OnBodyEndDrag3D(UI.Component.EventSystem3D.PointerInfo pointerInfo)
		{
		}
	}
}
