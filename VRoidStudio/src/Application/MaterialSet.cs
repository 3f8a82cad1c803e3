/*
 * A serializable, observable list of VRoidMaterial entries, with a GUID id, a version number and
 * the prefix that VRoidMaterial.GetSphereAddTextureId prepends. Add and Remove raise
 * PropertyChanged for Materials, lookups match on Id, and DistinctMaterials collapses entries that
 * share an Id.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using UnityEngine;

namespace VRoidStudio.Application
{
    [Serializable]
    public class MaterialSet : BindableBase
    {
        [SerializeField]
        private int _MaterialSetVersion;

        public int MaterialSetVersion
        {
            get { return _MaterialSetVersion; }
            set { _MaterialSetVersion = value; }
        }
        
        [SerializeField]
        private string _Id;

        public string Id => _Id;
        
        [SerializeField]
        private List<VRoidMaterial> _Materials;

        /// <summary>
        /// AsReadOnly wraps the current list without copying it, so the view sees later Add and
        /// Remove calls; a view taken before DistinctMaterials keeps showing the replaced list.
        /// </summary>
        public ReadOnlyCollection<VRoidMaterial> Materials => _Materials.AsReadOnly();

        [SerializeField]
        private string _SphereAddTextureIdPrefix;
        
        public string SphereAddTextureIdPrefix
        {
            get { return _SphereAddTextureIdPrefix; }
            set { _SphereAddTextureIdPrefix = value; }
        }

        public MaterialSet(string sphereAddTextureIdPrefix)
        {
            // A newly built set starts at version 1 with a fresh GUID id; deserialized sets keep
            // their stored values.
            _MaterialSetVersion = 1;
            _Id = Guid.NewGuid().ToString();
            _Materials = new List<VRoidMaterial>();
            _SphereAddTextureIdPrefix = sphereAddTextureIdPrefix;
        }
        
        public void Add(VRoidMaterial material)
        {
          _Materials.Add(material);
          OnPropertyChanged(nameof(Materials));
        }

        public void Remove(VRoidMaterial material)
        {
          // Removes only the first equal entry, and raises PropertyChanged even when nothing
          // matched.
          _Materials.Remove(material);
          OnPropertyChanged(nameof(Materials));
        }

        public VRoidMaterial GetMaterialById(string id)
        {
            // Returns the first material whose Id matches, or null when none does.
            return _Materials.Find(m => m.Id == id);
        }
        
        public void DistinctMaterials()
        {
            // Keeps the first material for each Id in list order, so Ids [a, b, a] become [a, b];
            // unlike Add and Remove, this raises no PropertyChanged.
            _Materials = _Materials.Distinct(new CompareSelector<VRoidMaterial, string>((vroidMaterial) => vroidMaterial.Id)).ToList();
        }
    }
}
