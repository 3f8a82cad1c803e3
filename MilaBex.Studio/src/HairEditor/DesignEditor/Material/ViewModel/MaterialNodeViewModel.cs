/*
 * Tree node view model for one hair material, giving the tree its name, a colour swatch and a menu
 * to rename, duplicate or delete it. The constructor finds the material's base colour id once by
 * walking its sections, then subscribes to both base-content and transferable-content events from
 * the engine. The name, the colour value, whether the material can be deleted and whether its path
 * is valid are all read from the engine's context each time they are asked for. Because of that,
 * the event handlers only raise change notices, and each handler unsubscribes itself once the
 * material path is no longer valid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MilaBex.Studio.ContextMenu;
using MilaBex.Studio.Engine;
using MilaBex.Studio.HairEditor.DesignEditor.Parameter.ViewModel;
using MilaBex.Studio.HairEditor.Tree;
using CyveZo.Common.SpecificTypes;
using CyveZo.Editing;
using static CyveZo.Editing.Context;
using CyveZo.Editing.Query;
using CyveZo.Editing.Query.AdvancedEdit;
using MilaBex.Studio.HairEditor.DesignEditor;
using UnityEngine;

namespace MilaBex.Studio.HairEditor.DesignEditor.Material.ViewModel
{
    /// <summary>
    /// Tree node for one hair material; its name and group colour come from the engine on each
    /// read, so base-content updates only need to raise change notices.
    /// </summary>
    public sealed class MaterialNodeViewModel : NodeViewModel<DesignEditor.ViewModel>, IBaseContentUpdatedEventListener,
        ITransferableContentUpdatedEventListener
    {
        private readonly Engine.Model _engine;
        private readonly IMaterialParameterViewModel _materialParameter;
        private readonly SharedHairMaterialPath _materialPath;

        /// <summary>
        /// Set only in the constructor. Base-content updates look up the colour value for this id
        /// again, but never look for a new id, so a null id stays null for the life of the node.
        /// </summary>
        private string? _colorId;

        public MaterialNodeViewModel(IMaterialParameterViewModel materialParameter, DesignEditor.ViewModel designEditor, Engine.Model engine, SharedHairMaterialPath materialPath)
            : base(designEditor.Resources, designEditor, null, designEditor.GlobalBus.ColorPalette)
        {
            _materialParameter = materialParameter;
            _engine = engine;
            _materialPath = materialPath;
            // The group colour is the material's main colour: the first base colour of its panel.
            _colorId = FindBaseColorId(engine.Context.ExecuteSyncQuery(new GetHairMaterialQuery(materialPath)).sections);
            engine.AddBaseContentUpdatedEventListener(this);
            engine.AddTransferableContentUpdatedEventListener(this);
        }

        /// <summary>
        /// Depth-first search that returns the first base colour found in section order. For
        /// example, with sections [ColorGroup holding only a MaterialColor, TopCategory holding
        /// ColorGroup{BaseColor "a", BaseColor "b"}], the first group yields null, so the search
        /// goes on and the nested group returns "a".
        /// </summary>
        private static string FindBaseColorId(IEnumerable<ISection> sections)
        {
            foreach (var section in sections)
            {
                // Top categories recurse with no depth limit. A colour group with no base colour,
                // or any other section kind, yields null, so the loop moves on instead of
                // stopping.
                var id = section switch
                {
                    TopCategory topCategory => FindBaseColorId(topCategory.childSections),
                    ColorGroup colorGroup => colorGroup.colors.OfType<BaseColor>().FirstOrDefault()?.colorId,
                    _ => null
                };
                if (id != null)
                    return id;
            }
            return null;
        }

        /// <summary>
        /// Fixed at true, and the setter ignores writes, so a binding cannot make the node
        /// read-only.
        /// </summary>
        public override bool IsEditable
        {
            get => true;
            set
            {
                // nop
            }
        }

        /// <summary>
        /// Fixed at true as well. IsVisibleShown below hides the toggle, so nothing in the tree
        /// offers to change it.
        /// </summary>
        public override bool IsVisible
        {
            get => true;
            set
            {
                // nop
            }
        }

        public override bool IsVisibleShown => false;

        /// <summary>
        /// Queried on every read, so a rename appears once the change notice from
        /// OnBaseContentUpdated makes the binding read it again.
        /// </summary>
        public override string TranslatedDisplayName => _engine.Context.ExecuteSyncQuery(new GetMaterialNameQuery(_materialPath));

        public override bool IsTranslatedDisplayNoteShown => false;

        public override bool IsCheckBoxShown => false;

        public override bool IsTextureThumbnailShown => true;

        public override bool IsMaterialColorShown => false;

        public override bool IsGroupColorShown => true;

        public override IEnumerable<MenuItem> MenuItems
        {
            get
            {
                // Held weakly so menu items kept by an open context menu do not keep the design
                // editor alive; each action does nothing once it has been collected.
                var designEditor = new WeakReference<DesignEditor.ViewModel>(featureViewModel);
                // A new array is built on each read. Delete's enabled state is evaluated at that
                // moment, not when the item is clicked.
                return new[]
                {
                    new MenuItem(
                        "GUI.AvatarEditor.HairEditor.RenameMaterialHistoryCommand",
                        () =>
                        {
                            if (designEditor.TryGetTarget(out var dv))
                            {
                                dv.actionHandler.RenameHairMaterial(_materialPath);
                            }
                        }),
                    new MenuItem(
                        "GUI.AvatarEditor.HairEditor.DuplicateMaterialHistoryCommand",
                        () =>
                        {
                            if (designEditor.TryGetTarget(out var dv))
                            {
                                dv.actionHandler.DuplicateMaterial(_materialPath);
                            }
                        }),
                    new MenuItem(
                        "GUI.AvatarEditor.HairEditor.DeleteMaterialHistoryCommand",
                        () =>
                        {
                            if (designEditor.TryGetTarget(out var dv))
                            {
                                dv.actionHandler.DeleteMaterial(_materialPath);
                            }
                        },
                        isEnabled: _engine.Context.ExecuteSyncQuery(new GetIsMaterialDeletableQuery(_materialPath)),
                        isCareful: true)
                };
            }
        }

        public SharedHairMaterialPath MaterialPath => _materialPath;

        public IMaterialParameterViewModel MaterialParameter => _materialParameter;

        public override UnityEngine.Color GroupColor
        {
            // With no colour id the thumbnail falls back to white.
            get => _colorId == null
                ? UnityEngine.Color.white
                : _engine.Context.ExecuteSyncQuery(new GetBaseColorQuery(_colorId));
            set
            {
                // nop
            }
        }

        /// <summary>
        /// Used by both handlers to tell that the material was deleted, so it must be checked
        /// before any property is read for an invalid path.
        /// </summary>
        public bool IsValid => _engine.Context.ExecuteSyncQuery(new GetIsPathValidQuery(_materialPath));

        public void OnBaseContentUpdated(CyveZo.Editing.Context context)
        {
            // A deleted material unsubscribes from base-content updates here; the transferable
            // listener is removed separately in its own handler.
            if (!IsValid)
            {
                _engine.RemoveBaseContentUpdatedEventListener(this);
                return;
            }
            OnPropertyChanged(nameof(TranslatedDisplayName));
            OnPropertyChanged(nameof(GroupColor));
        }

        public void OnTransferableContentUpdated(string transferableId, TransferableContentType type,
            ITransferableContentUpdatedEventArgs eventArgs)
        {
            // Each listener kind removes only itself, since the two events arrive on their own.
            if (!IsValid)
            {
                _engine.RemoveTransferableContentUpdatedEventListener(this);
                return;
            }
            // Raising this notice makes readers fetch MenuItems again, which evaluates the
            // deletable query anew after transferable content changes.
            OnPropertyChanged(nameof(MenuItems));
        }
    }
}
