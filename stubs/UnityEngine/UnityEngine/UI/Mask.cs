// Stand-in for the Unity engine's Mask and RectMask2D: nothing is clipped on screen; a mask marks its graphic's material dirty when it is turned on or off
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class Mask : UIBehaviour, ICanvasRaycastFilter, IMaterialModifier
    {
        public Graphic graphic => GetComponent<Graphic>();
        public virtual Material GetModifiedMaterial(Material baseMaterial) => baseMaterial;
        protected override void OnEnable() { base.OnEnable(); if (graphic != null) graphic.SetMaterialDirty(); }
        protected override void OnDisable() { if (graphic != null) graphic.SetMaterialDirty(); base.OnDisable(); }
    }

    [RequireComponent(typeof(RectTransform))]
    public class RectMask2D : UIBehaviour, ICanvasRaycastFilter
    {
    }
}
