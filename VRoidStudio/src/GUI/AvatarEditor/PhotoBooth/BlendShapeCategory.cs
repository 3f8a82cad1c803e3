/*
 * Groups a named set of facial blend-shape setters so they can all be applied to one model at
 * once. It also keeps a translated label in step with the current language.
 */
using System.Collections.Generic;
using System.Linq;
using MilaBex.UI;
using UnityEngine;

namespace VRoidStudio.GUI.AvatarEditor.PhotoBooth
{
    class BlendShapeCategory : ViewModelBase
    {
        private string displayName;

        public string TranslatedDisplayName { get; private set; }

        public List<ObservableFacialBlendShapeSetter> BlendShapeSet { get; }

        public BlendShapeCategory(BindableResources resources, string displayName, IEnumerable<ObservableFacialBlendShapeSetter> blendShapeSet) : base(resources)
        {
            this.displayName = displayName;
            // ToList copies the incoming sequence once, so a lazy source is not enumerated again
            // on every UpdateModel call.
            BlendShapeSet = blendShapeSet.ToList();
            TranslatedDisplayName = MessagesMap.Current[displayName];
        }

        public void UpdateModel(GameObject go)
        {
            foreach (var blendShape in BlendShapeSet)
            {
                blendShape.UpdateModel(go);
            }
        }

        public void UpdateTranslatedDisplayName()
        {
            TranslatedDisplayName = MessagesMap.Current[displayName];
        }

        protected override void OnUpdateLanguage()
        {
            base.OnUpdateLanguage();
            UpdateTranslatedDisplayName();
            // The change notice is raised only after the label has been re-translated, so bindings
            // read the new text.
            OnPropertyChanged("TranslatedDisplayName");
        }
    }
}
