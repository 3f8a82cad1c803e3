/*
 * Serializable description of a cross-section profile as 2D points, plus a set of preset shapes.
 * Each property wraps a private [SerializeField] backing field, so Unity's serializer stores the
 * fields while code uses the properties. The presets span x from -0.5 to 0.5 with a height of
 * 0.25, and ConnectedPoints holds indices into Points. IsClosed, UScale and UOffset are stored
 * alongside the shape and are not read here.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace VRoidStudio.HairEditor
{
    [Serializable]
    class HairCrossSection
    {
        [SerializeField]
        uint _Id;
        public uint Id { get => _Id; set => _Id = value; }

        [SerializeField]
        string _DisplayName;
        public string DisplayName { get => _DisplayName; set => _DisplayName = value; }

        [SerializeField]
        List<Vector2> _Points;
        public List<Vector2> Points { get => _Points; set => _Points = value; }

        [SerializeField]
        List<int> _ConnectedPoints;
        public List<int> ConnectedPoints { get => _ConnectedPoints; set => _ConnectedPoints = value; }

        [SerializeField]
        bool _IsClosed;
        public bool IsClosed { get => _IsClosed; set => _IsClosed = value; }

        /// <summary>
        /// Defaults to 1, the value every preset except Triangle2 and UnfilledTriangle2 uses.
        /// </summary>
        [SerializeField]
        float _UScale = 1;
        public float UScale { get => _UScale; set => _UScale = value; }

        [SerializeField]
        float _UOffset;
        public float UOffset { get => _UOffset; set => _UOffset = value; }

        /// <summary>
        /// Looks DisplayName up as a key in MilaBex.UI.MessagesMap.Current, so presets hold message
        /// keys rather than shown text.
        /// </summary>
        public string TranslatedDisplayName { get => MilaBex.UI.MessagesMap.Current[DisplayName]; }

        /// <summary>
        /// Presets are single shared static instances whose setters and lists stay mutable, so a
        /// change to one is seen by every user of that preset; all keep the default Id of 0.
        /// Diamond lists four points around the origin, with indices 1 and 3, the bottom and top
        /// points, in ConnectedPoints.
        /// </summary>
        internal static readonly HairCrossSection Diamond = new HairCrossSection
        {
            DisplayName = "GUI.AvatarEditor.HairEditor.HairEditorViewModel.Diamond",
            Points = new List<Vector2>() {
                new Vector2(-0.5f, 0),
                new Vector2(0, -0.25f),
                new Vector2(0.5f, 0),
                new Vector2(0, 0.25f),
            },
            ConnectedPoints = new List<int>(){ 1, 3 },
            IsClosed = true,
            UScale = 1,
            UOffset = 0,
        };

        /// <summary>
        /// Points run left, right, apex, and the apex, index 2, is the connected point.
        /// </summary>
        internal static readonly HairCrossSection Triangle = new HairCrossSection
        {
            DisplayName = "GUI.AvatarEditor.HairEditor.HairEditorViewModel.Triangle",
            Points = new List<Vector2>() {
                new Vector2(-0.5f, 0),
                new Vector2(0.5f, 0),
                new Vector2(0, 0.25f)
            },
            ConnectedPoints = new List<int>(){ 2 },
            IsClosed = true,
            UScale = 1,
            UOffset = 0,
        };

        /// <summary>
        /// Same points as Triangle in another order, right, apex, left, so the apex is index 1;
        /// marked open rather than closed.
        /// </summary>
        internal static readonly HairCrossSection UnfilledTriangle = new HairCrossSection
        {
            DisplayName = "GUI.AvatarEditor.HairEditor.HairEditorViewModel.UnfilledTriangle",
            Points = new List<Vector2>() {
                new Vector2(0.5f, 0),
                new Vector2(0, 0.25f),
                new Vector2(-0.5f, 0)
            },
            ConnectedPoints = new List<int>(){ 1 },
            IsClosed = false,
            UScale = 1,
            UOffset = 0,
        };

        /// <summary>
        /// Two points, a single segment from right to left, with no connected points.
        /// </summary>
        internal static readonly HairCrossSection Flat = new HairCrossSection
        {
            DisplayName = "GUI.AvatarEditor.HairEditor.HairEditorViewModel.Flat",
            Points = new List<Vector2>() {
                new Vector2(0.5f, 0),
                new Vector2(-0.5f, 0),
            },
            ConnectedPoints = new List<int>(),
            IsClosed = false,
            UScale = 1,
            UOffset = 0,
        };

        /// <summary>
        /// Geometry identical to UnfilledTriangle; only UScale 0.75 and UOffset 0.5 differ.
        /// </summary>
        internal static readonly HairCrossSection UnfilledTriangle2 = new HairCrossSection
        {
            DisplayName = "GUI.AvatarEditor.HairEditor.HairEditorViewModel.UnfilledTriangle2",
            Points = new List<Vector2>() {
                new Vector2(0.5f, 0),
                new Vector2(0, 0.25f),
                new Vector2(-0.5f, 0)
            },
            ConnectedPoints = new List<int>(){ 1 },
            IsClosed = false,
            UScale = 0.75f,
            UOffset = 0.5f,
        };

        /// <summary>
        /// Geometry identical to Triangle; only UScale 0.75 and UOffset 0.25 differ.
        /// </summary>
        internal static readonly HairCrossSection Triangle2 = new HairCrossSection
        {
            DisplayName = "GUI.AvatarEditor.HairEditor.HairEditorViewModel.Triangle2",
            Points = new List<Vector2>() {
                new Vector2(-0.5f, 0),
                new Vector2(0.5f, 0),
                new Vector2(0, 0.25f)
            },
            ConnectedPoints = new List<int>(){ 2 },
            IsClosed = true,
            UScale = 0.75f,
            UOffset = 0.25f,
        };

        /// <summary>
        /// Geometry identical to UnfilledTriangle with UScale 1; UOffset 0.33333334 is the float
        /// nearest one third.
        /// </summary>
        internal static readonly HairCrossSection UnfilledTriangleCompatibleWithTriangle = new HairCrossSection
        {
            DisplayName = "GUI.AvatarEditor.HairEditor.HairEditorViewModel.UnfilledTriangleCompatibleWithTriangle",
            Points = new List<Vector2>() {
                new Vector2(0.5f, 0),
                new Vector2(0, 0.25f),
                new Vector2(-0.5f, 0)
            },
            ConnectedPoints = new List<int>(){ 1 },
            IsClosed = false,
            UScale = 1,
            UOffset = 0.33333334f
        };
    }
}
