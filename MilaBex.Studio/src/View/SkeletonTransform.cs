/*
 * Turns an unresolved skeleton into a list of per-bone knobs and a list of parent-to-child links,
 * for display. A change to Radius, Matrix or Skeleton rebuilds both lists from scratch by a
 * depth-first walk from RootBone. The walk multiplies each bone's matrix onto its parent's
 * accumulated matrix. A null skeleton clears both lists and deactivates the transform.
 */
using System.Collections.Generic;
using Mux.Markup;
using UnityEngine;
using CyveZo.Common.Algorithm;
using CyveZo.Common.Types;
using Object = UnityEngine.Object;

namespace MilaBex.Studio.View
{
    public sealed partial class SkeletonTransform : Mux.Markup.Transform
    {
        #region BindableProperty

        /// <summary>
        /// Radius, Matrix and Skeleton are the inputs: setting any of them runs UpdateJoints. The
        /// default radius of 1 gives knobs a uniform scale of 2.
        /// </summary>
        public static readonly Xamarin.Forms.BindableProperty RadiusProperty = Xamarin.Forms.BindableProperty.Create(
            "Radius", typeof(float), typeof(SkeletonTransform), 1f,
            Xamarin.Forms.BindingMode.OneWay, null,
            OnInputPropertyChanged
        );

        public static readonly Xamarin.Forms.BindableProperty MatrixProperty = Xamarin.Forms.BindableProperty.Create(
            "Matrix", typeof(Matrix4x4), typeof(SkeletonTransform),
            Matrix4x4.identity,
            Xamarin.Forms.BindingMode.OneWay, null,
            OnInputPropertyChanged
        );

        public static readonly Xamarin.Forms.BindableProperty SkeletonProperty =
            Xamarin.Forms.BindableProperty.Create(
                "Skeleton", typeof(UnresolvedSkeleton), typeof(SkeletonTransform),
                null,
                Xamarin.Forms.BindingMode.OneWay, null,
                OnInputPropertyChanged
            );

        /// <summary>
        /// Knobs and Links are outputs written by UpdateJoints. They have no change callback, so
        /// writing them does not start another rebuild.
        /// </summary>
        public static readonly Xamarin.Forms.BindableProperty KnobsProperty = Xamarin.Forms.BindableProperty.Create(
            "Knobs", typeof(List<Knob>), typeof(SkeletonTransform),
            null,
            Xamarin.Forms.BindingMode.OneWay
        );

        public static readonly Xamarin.Forms.BindableProperty LinksProperty = Xamarin.Forms.BindableProperty.Create(
            "Links", typeof(List<Link>), typeof(SkeletonTransform),
            null,
            Xamarin.Forms.BindingMode.OneWay
        );

        #endregion BindableProperty

        #region Properties

        public float Radius
        {
            get { return (float) GetValue(RadiusProperty); }
            set { SetValue(RadiusProperty, value); }
        }

        public Matrix4x4 Matrix
        {
            get { return (Matrix4x4) GetValue(MatrixProperty); }
            set { SetValue(MatrixProperty, value); }
        }

        public UnresolvedSkeleton Skeleton
        {
            get { return (UnresolvedSkeleton) GetValue(SkeletonProperty); }
            set { SetValue(SkeletonProperty, value); }
        }

        public List<Knob> Knobs
        {
            get { return (List<Knob>) GetValue(KnobsProperty); }
            set { SetValue(KnobsProperty, value); }
        }

        public List<Link> Links
        {
            get { return (List<Link>) GetValue(LinksProperty); }
            set { SetValue(LinksProperty, value); }
        }

        #endregion Properties

        /// <summary>
        /// Placement for one bone marker: the bone's position under Matrix and a uniform scale of
        /// Radius * 2.
        /// </summary>
        public sealed class Knob
        {
            #region Propeties

            public Vector3 Position { get; }
            public Vector3 Scale { get; }

            #endregion Propeties

            #region Constructor

            internal Knob(Vector3 position, Vector3 scale)
            {
                Position = position;
                Scale = scale;
            }

            #endregion Constructor
        }

        /// <summary>
        /// Placement for one segment from a parent bone to its child: the midpoint, a rotation
        /// turning the up axis toward the child, and a scale whose y follows the gap length.
        /// </summary>
        public sealed class Link
        {
            #region Propeties

            public Vector3 Position { get; }
            public Quaternion Rotation { get; }
            public Vector3 Scale { get; }

            #endregion Propeties

            #region Constructor

            internal Link(Vector3 position, Quaternion rotation, Vector3 scale)
            {
                Position = position;
                Rotation = rotation;
                Scale = scale;
            }

            #endregion Constructor
        }

        public SkeletonTransform()
        {
            InitializeComponent();
        }

        /// <summary>
        /// All three inputs share this handler, so setting Radius, Matrix and Skeleton one after
        /// another rebuilds both lists three times.
        /// </summary>
        private static void OnInputPropertyChanged(Xamarin.Forms.BindableObject sender, object oldValue,
            object newValue)
        {
            var transform = (SkeletonTransform) sender;

            transform.UpdateJoints();
        }

        #region Private

        private void UpdateJoints()
        {
            // The helpers below dereference Skeleton.RootBone, so the null case has to return
            // before reaching them.
            if (Skeleton == null)
            {
                Knobs = null;
                Links = null;
                ActiveSelf = false;
                return;
            }

            // This is turned back on because an earlier null skeleton may have deactivated the
            // transform.
            ActiveSelf = true;

            UpdateKnobs();
            UpdateLinks();
        }

        private void UpdateKnobs()
        {
            var knobs = new List<Knob>();

            var radius = Radius * 2f;

            Vector3 position = default(Vector3);
            Quaternion rotation = default(Quaternion);
            Vector3 scale = default(Vector3);
            // Matrix is decomposed only to place a first knob at its origin; the rotation and
            // scale are discarded.
            MatrixUtil.DecomposeTRS(Matrix, out position, out rotation, out scale);

            knobs.Add(new Knob(position, Vector3.one * radius));

            // The root bone's knob lands at index 1, after the origin entry.
            UpdateKnobsAux(Skeleton.RootBone, Matrix, knobs);

            // This drops the origin entry added above, so the list ends with exactly one knob per
            // bone, root included.
            if (knobs.Count > 0)
                knobs.RemoveAt(0);

            Knobs = knobs;
        }

        private void UpdateKnobsAux(UnresolvedBone bone, Matrix4x4 matrix, List<Knob> knobs)
        {
            var radius = Radius * 2f;

            // This accumulates down the tree: the root gets Matrix * R and its child gets Matrix *
            // R * C, so each position is taken under Matrix.
            var worldMatrix = matrix * bone.Transform.GetLocalToWorld();

            Vector3 position = default(Vector3);
            Quaternion rotation = default(Quaternion);
            Vector3 scale = default(Vector3);
            MatrixUtil.DecomposeTRS(worldMatrix, out position, out rotation, out scale);

            knobs.Add(new Knob(position, Vector3.one * radius));

            // This is a pre-order walk, so a bone's knob comes before its descendants' knobs, and
            // siblings follow the enumeration order of Children.Values.
            foreach (var child in bone.Children.Values)
            {
                UpdateKnobsAux(child, worldMatrix, knobs);
            }
        }

        private void UpdateLinks()
        {
            var links = new List<Link>();

            // With Matrix as the parent, the first link runs from the Matrix origin to the root
            // bone. It is removed below, which leaves one link per non-root bone.
            UpdateLinksAux(Skeleton.RootBone, Matrix, links);

            if (links.Count > 0)
                links.RemoveAt(0);

            Links = links;
        }

        private void UpdateLinksAux(UnresolvedBone bone, Matrix4x4 matrix, List<Link> links)
        {
            var radius = Radius * 2f;

            var worldMatrix = matrix * bone.Transform.GetLocalToWorld();

            Vector3 parentPosition = default(Vector3);
            Vector3 bonePosition = default(Vector3);
            Quaternion rotation = default(Quaternion);
            Vector3 scale = default(Vector3);
            // The incoming matrix is the parent's accumulated transform, so parentPosition is the
            // parent bone's position. Both rotation and scale outputs are overwritten and never
            // used.
            MatrixUtil.DecomposeTRS(matrix, out parentPosition, out rotation, out scale);
            MatrixUtil.DecomposeTRS(worldMatrix, out bonePosition, out rotation, out scale);

            // Example: a parent at (0,0,0), a bone at (0,1,0) and Radius 0.1 give v=(0,1,0),
            // pos=(0,0.5,0) and an identity rotation.
            var v = bonePosition - parentPosition;
            var pos = (parentPosition + bonePosition) * 0.5f;
            var p = Quaternion.FromToRotation(Vector3.up, v);
            // The length is shortened by radius and clamped to [0,1]. For the example above, y =
            // Clamp01(1 - 0.2 + 0.001) = 0.801; bones at the same spot give 0. The x and z values
            // are the link thickness, radius.
            var s = new Vector3(radius, Mathf.Clamp01(v.magnitude - radius + 0.001f), radius);

            links.Add(new Link(pos, p, s));

            foreach (var child in bone.Children.Values)
            {
                UpdateLinksAux(child, worldMatrix, links);
            }
        }

        #endregion Private
    }
}
