/*
 * View model for one facial blend shape slider. It keeps a weight and writes it, optionally
 * inverted and clamped to 0..100, to the blend shape named by the key on the SkinnedMeshRenderer
 * of the model's Face child. Setting Value stores, applies and notifies; UpdateModel points at
 * another model and re-applies the stored weight; a language change refreshes TranslatedName.
 */
using UnityEngine;
using MilaBex.UI;
using MilaBex.UI.Messages;
using System;

namespace VRoidStudio
{
    internal class ObservableFacialBlendShapeSetter : ViewModelBase
    {
        GameObject gameObject;
        SkinnedMeshRenderer smr;
        string blendShapeKey;
        string name;
        /// <summary>
        /// Stored as given, neither clamped nor inverted; Value returns this raw number.
        /// </summary>
        float blendShapeWeight;
        bool isInverted;

        public string Key => blendShapeKey;

        public string TranslatedName { get; private set; }

        public float Value
        {
            get
            {
                return GetCurrentValue();
            }
            set
            {
                SetCurrentValue(value);
            }
        }

        public ObservableFacialBlendShapeSetter(BindableResources resources, GameObject gameObject, string blendShapeKey, string displayName, bool isInverted = false) : base(resources)
        {
            this.gameObject = gameObject;
            this.blendShapeKey = blendShapeKey;
            this.name = displayName;
            this.isInverted = isInverted;

            if (gameObject != null)
            {
                // Null when the model has no child named Face or that child has no
                // SkinnedMeshRenderer; ApplyBlendShapeWeight then does nothing.
                smr = gameObject.transform.Find("Face")?.GetComponent<SkinnedMeshRenderer>() ?? null;
            }
            TranslatedName = MessagesMap.Current[name];
        }

        public void UpdateModel(GameObject go)
        {
            gameObject = go;
            // Unlike the constructor, go is dereferenced without a null check, so it must not be
            // null.
            smr = gameObject.transform.Find("Face")?.GetComponent<SkinnedMeshRenderer>() ?? null;
            // Re-applies the weight kept from earlier Value sets onto the new model's face.
            ApplyBlendShapeWeight();
        }

        protected override void OnUpdateLanguage()
        {
            base.OnUpdateLanguage();
            TranslatedName = MessagesMap.Current[name];
            OnPropertyChanged("TranslatedName");
        }

        float GetCurrentValue()
        {
            return blendShapeWeight;
        }

        void ApplyBlendShapeWeight()
        {
            if (smr == null) return;

            // Looked up by name on each apply, so a shape missing from this mesh only logs a
            // warning.
            var blendShapeIndex = smr.sharedMesh.GetBlendShapeIndex(blendShapeKey);
            if (blendShapeIndex < 0)
            {
                Debug.LogWarning("BlendShapeKey: " + blendShapeKey + " not found");
                return;
            }


            smr.SetBlendShapeWeight(blendShapeIndex, CalcWeight(blendShapeWeight, isInverted));
        }

        void SetCurrentValue(float val)
        {
            blendShapeWeight = val;
            ApplyBlendShapeWeight();
            // Notifies even when the weight could not be applied to a mesh.
            OnPropertyChanged(nameof(Value));
        }

        static float CalcWeight(float value, bool invert)
        {
            // Inverts first, then clamps: 30 inverted gives 70, 120 gives 100, and 120 inverted
            // gives -20, clamped to 0.
            return Math.Max(Math.Min(invert ? (100 - value) : value, 100.0f), 0.0f);
        }
    }
}
