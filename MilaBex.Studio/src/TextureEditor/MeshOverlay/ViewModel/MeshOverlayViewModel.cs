/*
 * Binds one mesh to the texture editor as an overlay that can be made the editor's active overlay.
 * The overlay's texture paths, mesh and editable image path are fixed at construction. Active
 * state, stroke commands and pointer parameters all come from the shared texture-editor view
 * model, so this class keeps no editing state of its own.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityTablet;
using MilaBex.UI;
using MilaBex.UI.TextureSource;
using CyveZo.Common;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.Types;
using CyveZo.Editing;
using static CyveZo.Editing.Context;

namespace MilaBex.Studio.TextureEditor.MeshOverlay.ViewModel
{
    public sealed class MeshOverlayViewModel : ViewModel3DBase
    {
        public TexturePath[] ReferringTexturePaths { get; }
        public UnresolvedMesh Mesh { get; }
        public EditableImagePath EditableImagePath { get; }

        /// <summary>
        /// Reference comparison: true only while the editor holds this exact instance, even if
        /// another overlay has the same mesh and paths.
        /// </summary>
        public bool IsActive => ReferenceEquals(_textureEditor.ActiveMeshOverlay, this);

        private readonly TextureEditor.ViewModel _textureEditor;

        public UnityTabletPlugin UnityTabletPlugin => _textureEditor.GlobalBus.UnityTabletPlugin;

        public MeshOverlayViewModel(BindableResources resources, Common3DViewModel common3d,
            TextureEditor.ViewModel textureEditor,
            IEnumerable<TexturePath> referringTexturePaths, UnresolvedMesh mesh, EditableImagePath editableImagePath)
            : base(resources, common3d)
        {
            _textureEditor = textureEditor;
            // Copied into an array once, so later changes to the source sequence are not seen
            // here.
            ReferringTexturePaths = referringTexturePaths.ToArray();
            Mesh = mesh;
            EditableImagePath = editableImagePath;
        }

        /// <summary>
        /// Setting the editor's active overlay does not notify bindings of IsActive. This must be
        /// called on each overlay when the active one changes so bound views re-read the flag.
        /// </summary>
        public void OnActiveMeshOverlayChanged()
        {
            OnPropertyChanged(nameof(IsActive));
        }

        /// <summary>
        /// Only assigns the editor's field; it raises no IsActive notification here.
        /// </summary>
        public void SetActive()
        {
            _textureEditor.ActiveMeshOverlay = this;
        }

        public CyveZo.Editing.History.Command.ISyncCommand<HistoryManagerContext, CyveZo.Common.SpecificTypes.Model> GetBeginStrokeCommand3D(
            PointerEvent pointerEvent)
        {
            return _textureEditor.GetStrokeBeginCommand3D(pointerEvent);
        }

        /// <summary>
        /// Pure pass-through: all three out values are whatever the texture editor computes for
        /// this pointer event.
        /// </summary>
        public void GetPointerParameter3D(PointerEvent pointerEvent, out float pointerRadius,
            out UnityEngine.Color pointerColor,
            out ITextureSource pointerTextureSource)
        {
            _textureEditor.GetPointerParameter3D(pointerEvent, out pointerRadius, out pointerColor,
                out pointerTextureSource);
        }
    }
}
