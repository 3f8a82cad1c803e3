/*
 * Keeps a dictionary from shared hair material paths to a main colour. It is rebuilt in full from
 * the engine's "Base" materials at construction and again whenever the engine reports base content
 * updated. For each material the rebuild finds its colour group, takes the first base colour id in
 * it and resolves that id to a colour through another synchronous query; materials that yield no
 * id get no entry. Registered listeners are notified once after each rebuild, so by the time
 * OnUpdated runs, MaterialThumbnails already holds the new entries.
 */
using System.Collections.Generic;
using System.Linq;
using MilaBex.Studio.Engine;
using CyveZo.Common.SpecificTypes;
using CyveZo.Editing;
using CyveZo.Editing.Query;
using CyveZo.Editing.Query.AdvancedEdit;
using UnityEngine;

namespace MilaBex.Studio.HairEditor.DesignEditor.Material.Model
{
    /// <summary>
    /// Immutable holder for the colour shown for one material.
    /// </summary>
    public sealed class MaterialThumbnail
    {
        public UnityEngine.Color MainColor { get; }
        public MaterialThumbnail(UnityEngine.Color mainColor)
        {
            MainColor = mainColor;
        }
    }

    internal sealed class MaterialThumbnailCollectionModel : IBaseContentUpdatedEventListener
    {
        private readonly Engine.Model _engine;

        public IReadOnlyDictionary<SharedHairMaterialPath, MaterialThumbnail> MaterialThumbnails =>
            _materialThumbnails;

        private readonly EventListenerCollection<IMaterialThumbnailCollectionUpdatedListener>
            _updatedEventListeners = new EventListenerCollection<IMaterialThumbnailCollectionUpdatedListener>();

        /// <summary>
        /// Backing store exposed read-only through MaterialThumbnails; rebuilds change its
        /// contents, not the instance, so callers holding the view see each rebuild.
        /// </summary>
        private readonly Dictionary<SharedHairMaterialPath, MaterialThumbnail> _materialThumbnails =
            new Dictionary<SharedHairMaterialPath, MaterialThumbnail>();

        public MaterialThumbnailCollectionModel(Engine.Model engine)
        {
            _engine = engine;
            // Registered before the initial build, so every later base-content update triggers a
            // full rebuild.
            _engine.AddBaseContentUpdatedEventListener(this);
            UpdateMaterialThumbnails();
        }

        public void AddUpdatedEventListener(IMaterialThumbnailCollectionUpdatedListener listener)
        {
            _updatedEventListeners.Add(listener);
        }

        public void RemoveUpdatedEventListener(IMaterialThumbnailCollectionUpdatedListener listener)
        {
            _updatedEventListeners.Remove(listener);
        }

        public void OnBaseContentUpdated(CyveZo.Editing.Context context)
        {
            UpdateMaterialThumbnails();
        }

        private void UpdateMaterialThumbnails()
        {
            // Clearing first drops entries for materials that were removed or lost their base
            // colour since the last rebuild.
            _materialThumbnails.Clear();

            var materialPaths = _engine.Context.ExecuteSyncQuery(new GetAllMaterialsQuery("Base"));

            foreach (var materialPath in materialPaths)
            {
                var result = _engine.Context.ExecuteSyncQuery(new GetHairMaterialQuery(materialPath));

                // Top categories are flattened one level so a colour group nested inside a
                // category is found too; the last colour group wins. Null if no section is
                // a colour group at all.
                var colorGroup = result.sections
                    .SelectMany<ISection, ISection>(s => s is TopCategory category ? category.childSections : new[] {s})
                    .LastOrDefault(s => s is ColorGroup) as ColorGroup;

                if (colorGroup == null)
                    continue;

                string? baseColorId = null;
                foreach (var color in colorGroup.colors)
                {
                    switch (color)
                    {
                        case BaseColor baseColor:
                        {
                            // Only the first base colour counts: for colours [BaseColor "a",
                            // MaterialColor, BaseColor "b"] the id is "a".
                            if (baseColorId == null)
                            {
                                baseColorId = baseColor.colorId;
                            }
                            break;
                        }
                        case MaterialColor _:
                        case ColorSubGroup _:
                        {
                            break;
                        }
                        default:
                            // An unrecognised colour kind aborts the whole rebuild mid-loop,
                            // leaving the dictionary partly filled and listeners not notified.
                            throw new System.InvalidOperationException(
                                $"Unknown {nameof(IColor)}: {color?.GetType().ToString() ?? "null"}");
                    }
                }

                if (baseColorId != null)
                {
                    var color = _engine.Context.ExecuteSyncQuery(new GetBaseColorQuery(baseColorId));
                    _materialThumbnails[materialPath] = new MaterialThumbnail(color);
                }
            }

            _updatedEventListeners.ForEachSafe(listener => { listener.OnUpdated(); });
        }
    }
}
