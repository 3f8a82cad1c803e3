/*
 * A named width curve that Unity serialises through its private fields, with the display name
 * translated through the current message map.
 */
using System;
using UnityEngine;

namespace VRoidStudio.HairEditor
{
    [Serializable]
    class HairWidthCurve
    {
        [SerializeField]
        string _DisplayName;

        [SerializeField]
        uint _Id;

        [SerializeField]
        Curve _Curve;

        public string DisplayName
        {
            get { return _DisplayName; }
            set { _DisplayName = value; }
        }

        public uint Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        public Curve Curve
        {
            get { return _Curve; }
            set { _Curve = value; }
        }

        public HairWidthCurve(uint id, string displayName, Curve curve)
        {
            Id = id;
            DisplayName = displayName;
            Curve = curve;
            TranslatedDisplayName = MilaBex.UI.MessagesMap.Current[DisplayName];
        }

        /// <summary>
        /// Set at construction and not serialised; call UpdateTranslatedDisplayName after
        /// MessagesMap.Current changes, or it keeps the old text.
        /// </summary>
        public string TranslatedDisplayName { get; private set; }

        public void UpdateTranslatedDisplayName()
        {
            TranslatedDisplayName = MilaBex.UI.MessagesMap.Current[DisplayName];
        }
    }
}
