/*
 * An editable material record. Serialized color, texture-id, render-queue, prototype and tag data
 * sit beside runtime-only references to a Unity Material and its textures. Setters only store
 * values, and six of them raise PropertyChanged when the value changes; nothing reaches the
 * Material until Apply copies colors, textures and render queue onto it. For painting,
 * StartEditing points the material at a separate editing texture, SyncEditing copies its pixels
 * into the main texture, and EndEditing copies once more and switches back to the main texture.
 */
using System;
using UnityEngine;
using MilaBex.UI;

namespace VRoidStudio.Application
{
    [Serializable]
    public class VRoidMaterial : BindableBase
    {
        /// <summary>
        /// The constructor writes 4; deserialized data keeps whatever version it held.
        /// </summary>
        [SerializeField]
        private int _VroidMaterialVersion;

        public int VroidMaterialVersion
        {
            get { return _VroidMaterialVersion; }
            set { _VroidMaterialVersion = value; }
        }
        
        [SerializeField]
        private string _Id;

        public string Id
        {
            get { return _Id; }
            protected set { _Id = value; }
        }

        [SerializeField]
        private ScreenColor _Color;

        public ScreenColor Color
        {
            get
            {
                return _Color;
            }
            set
            {
                // Raises PropertyChanged only when ScreenColor.Equals reports a difference; the
                // Material keeps the old color until Apply runs.
                if (!_Color.Equals(value))
                {
                    _Color = value;
                    OnPropertyChanged(nameof(Color));
                }
            }
        }

        [SerializeField]
        protected ScreenColor _ShadeColor;

        public ScreenColor ShadeColor
        {
            get
            {
                return _ShadeColor;
            }
            set
            {
                if (!_ShadeColor.Equals(value))
                {
                    _ShadeColor = value;
                    OnPropertyChanged(nameof(ShadeColor));
                }
            }
        }

        [SerializeField]
        private ScreenColor _HighlightColor;

        public ScreenColor HighlightColor
        {
            get
            {
                return _HighlightColor;
            }
            set
            {
                if (!_HighlightColor.Equals(value))
                {
                    _HighlightColor = value;
                    OnPropertyChanged(nameof(HighlightColor));
                }
            }
        }

        [SerializeField]
        private ScreenColor _OutlineColor;

        public ScreenColor OutlineColor
        {
            get
            {
                return _OutlineColor;
            }
            set
            {
                if (!_OutlineColor.Equals(value))
                {
                    _OutlineColor = value;
                    OnPropertyChanged(nameof(OutlineColor));
                }
            }
        }

        [SerializeField]
        private string _MainTextureId;

        /// <summary>
        /// Stored without change notification; the constructor seeds it with a new GUID instead of
        /// taking it as a parameter.
        /// </summary>
        public string MainTextureId
        {
            get
            {
                return _MainTextureId;
            }
            set
            {
                _MainTextureId = value;
            }
        }
        
        [SerializeField]
        private string _SphereAddTextureId;

        /// <summary>
        /// Backed by _SphereAddTextureId; GetSphereAddTextureId appends it to a MaterialSet prefix.
        /// </summary>
        public string SphereAddTextureIdBase
        {
            get
            {
                return _SphereAddTextureId;
            }
            set
            {
                _SphereAddTextureId = value;
            }
        }
        
        [SerializeField]
        private int _RenderQueue;

        public int RenderQueue
        {
            get
            {
                return _RenderQueue;
            }
            set
            {
                _RenderQueue = value;
            }
        }
        
        [SerializeField]
        private string _PrototypeId;

        public string PrototypeId
        {
            get
            {
                return _PrototypeId;
            }
            set
            {
                _PrototypeId = value;
            }
        }

        [SerializeField]
        private string[] _Tags;

        /// <summary>
        /// The setter stores the given array itself, so later edits to the caller's array show up
        /// here.
        /// </summary>
        public string[] Tags
        {
            get
            {
                return _Tags;
            }
            set
            {
                if (value == null)
                {
                    new ArgumentNullException();
                }
                _Tags = value;
            }
        }
        
        /// <summary>
        /// This field and the Texture and Material fields below lack SerializeField, so they are
        /// not kept in serialized data and are empty after loading until set again; Apply
        /// dereferences _Material.
        /// </summary>
        private Texture2D _MainTexture;

        public Texture2D MainTexture
        {
            get
            {
                return _MainTexture;
            }
            set
            {
                if (_MainTexture != value)
                {
                    _MainTexture = value;
                    OnPropertyChanged(nameof(MainTexture));
                }
            }
        }

        /// <summary>
        /// Set by StartEditing and cleared by EndEditing; while it is non-null, Apply shows it in
        /// place of _MainTexture.
        /// </summary>
        private Texture2D editingMainTexture;

        private Texture2D _GuideTexture;

        public Texture2D GuideTexture
        {
            get
            {
                return _GuideTexture;
            }
            set
            {
                _GuideTexture = value;
            }
        }

        private Texture _SphereAddTexture;

        public Texture SphereAddTexture
        {
            get
            {
                return _SphereAddTexture;
            }
            set
            {
                _SphereAddTexture = value;
            }
        }

        private Material _Material;

        public Material Material
        {
            get
            {
                return _Material;
            }
            set
            {
                // A newly assigned Material gets no colors or textures from this record until
                // Apply runs.
                if (_Material != value)
                {
                    _Material = value;
                    OnPropertyChanged(nameof(Material));
                }
            }
        }

        public VRoidMaterial(string id, ScreenColor color, ScreenColor shadeColor, ScreenColor highlightColor,
            ScreenColor outlineColor, Material material, Texture2D mainTexture, Texture2D guideTexture, string sphereAddTextureIdBase, Texture sphereAddtexture, int renderQueue,
            string prototypeId, string[] tags)
        {
            _VroidMaterialVersion = 4;
            _Id = id;
            _Color = color;
            _ShadeColor = shadeColor;
            _HighlightColor = highlightColor;
            _OutlineColor = outlineColor;
            _Material = material;
            _MainTexture = mainTexture;
            // A fresh GUID on each construction, so two materials built from the same texture
            // still get different MainTextureIds.
            _MainTextureId = Guid.NewGuid().ToString();
            _GuideTexture = guideTexture;
            _SphereAddTexture = sphereAddtexture;
            _SphereAddTextureId = sphereAddTextureIdBase;

            _RenderQueue = renderQueue;
            _PrototypeId = prototypeId;
            _Tags = tags;

            // Only textures are pushed here; colors, the sphere-add texture and the render queue
            // wait for Apply. A null material throws at this point.
            _Material.SetTexture("_MainTex", _MainTexture);
            _Material.SetTexture("_ShadeTexture", _MainTexture);
        }

        public string GetSphereAddTextureId(MaterialSet materialSet)
        {
            // Plain concatenation: prefix "P" and base "/Matcaps/Matcap_Rim" give
            // "P/Matcaps/Matcap_Rim", and a null base yields the prefix alone.
            return materialSet.SphereAddTextureIdPrefix + SphereAddTextureIdBase;
        }
        
        /// <summary>
        /// Copies the four colors, the displayed texture, the sphere-add texture and the render
        /// queue onto the Material; one texture feeds both _MainTex and _ShadeTexture.
        /// </summary>
        public void Apply()
        {
            _Material.SetColor("_Color", Color.Color);
            _Material.SetColor("_ShadeColor", ShadeColor.Color);
            _Material.SetColor("_EmissionColor", HighlightColor.Color);
            _Material.SetColor("_OutlineColor", OutlineColor.Color);

            // While an edit is open, the editing texture takes precedence, so its changes show
            // before they are copied into _MainTexture.
            if (editingMainTexture != null)
            {
                _Material.SetTexture("_MainTex", editingMainTexture);
                _Material.SetTexture("_ShadeTexture", editingMainTexture);
            }
            else
            {
                _Material.SetTexture("_MainTex", _MainTexture);
                _Material.SetTexture("_ShadeTexture", _MainTexture);
            }
            _Material.SetTexture("_SphereAdd", _SphereAddTexture);

            _Material.renderQueue = _RenderQueue;
        }

        /// <summary>
        /// _MainTexture stays unchanged until SyncEditing or EndEditing copies into it, and that
        /// copy requires the editing texture to have the same size.
        /// </summary>
        public void StartEditing(Texture2D editingMainTexture)
        {
            this.editingMainTexture = editingMainTexture;
            Apply();
        }

        public void EndEditing()
        {
            // If CopyTexture throws on a size mismatch, editingMainTexture stays set and Apply is
            // skipped, so the material keeps showing the editing texture.
            if (editingMainTexture != null && _MainTexture != null)
            {
                CopyTexture(editingMainTexture, _MainTexture);
            }
            editingMainTexture = null;
            Apply();
        }

        /// <summary>
        /// Performs the same copy as EndEditing but stays in edit mode; with no edit open or no
        /// main texture, it does nothing.
        /// </summary>
        public void SyncEditing()
        {
            if (editingMainTexture != null && _MainTexture != null)
            {
                CopyTexture(editingMainTexture, _MainTexture);
            }
        }

        /// <summary>
        /// Copies through the GPU: Blit draws src into a temporary ARGB32 render texture,
        /// ReadPixels reads that back into dst's CPU pixels, and dst.Apply uploads them again.
        /// </summary>
        private void CopyTexture(Texture src, Texture2D dst)
        {
            // Sizes must match exactly (2048x2048 into 1024x1024 throws), because ReadPixels
            // copies a rectangle the size of dst from the render target.
            if ((src.width != dst.width) ||
                (src.height != dst.height))
            {
                throw new InvalidOperationException("CopyTexture() requires that the size of src and the size of dst are the same.");
            }
            // ReadPixels reads from RenderTexture.active, so the current target is saved here and
            // restored in finally, even when a step throws.
            var tempActive = RenderTexture.active;
            RenderTexture tempTexture = null;
            try
            {
                tempTexture = RenderTexture.GetTemporary(src.width, src.height, 0, RenderTextureFormat.ARGB32, RenderTextureReadWrite.Default);
                tempTexture.Create();
                Graphics.Blit(src, tempTexture);
                RenderTexture.active = tempTexture;
                dst.ReadPixels(new Rect(0, 0, dst.width, dst.height), 0, 0);
                dst.Apply();
            }
            finally
            {
                if (tempTexture != null)
                {
                    RenderTexture.ReleaseTemporary(tempTexture);
                }
                RenderTexture.active = tempActive;
            }
        }
    }
}
