/*
 * Collects the nine transform components of one bone, as the pose parser sets them one at a time,
 * and turns them into a Transform. Each setter overwrites the previous value. Build then converts
 * the values: the x translation is negated and all translation is divided by 100, the rotations
 * about Y and Z are negated, and scale passes through unchanged.
 */
using UnityEngine;

namespace CyveZo.Common.AssetTypes
{
    public sealed class SingleBoneTransformBuilder
    {
        public SingleBoneTransformBuilder()
        {
            this.translateX = null;
            this.translateY = null;
            this.translateZ = null;

            this.rotateX = null;
            this.rotateY = null;
            this.rotateZ = null;

            this.scaleX = null;
            this.scaleY = null;
            this.scaleZ = null;
        }

        public void SetTranslateX(float value)
        {
            this.translateX = value;
        }

        public void SetTranslateY(float value)
        {
            this.translateY = value;
        }

        public void SetTranslateZ(float value)
        {
            this.translateZ = value;
        }

        public void SetRotateX(float value)
        {
            this.rotateX = value;
        }

        public void SetRotateY(float value)
        {
            this.rotateY = value;
        }

        public void SetRotateZ(float value)
        {
            this.rotateZ = value;
        }

        public void SetScaleX(float value)
        {
            this.scaleX = value;
        }

        public void SetScaleY(float value)
        {
            this.scaleY = value;
        }

        public void SetScaleZ(float value)
        {
            this.scaleZ = value;
        }

        /// <summary>
        /// Every component must have been set before this call, because an unset one is null and
        /// its cast to double throws InvalidOperationException. Example: a translate of (250, 30,
        /// -40) becomes a position of (-2.5, 0.3, -0.4).
        /// </summary>
        public Types.Transform Build()
        {
            // Adjust values to fit VRoid.

            var translate = new Vector3(
                (float)-(double)this.translateX / 100.0f,
                (float)(double)this.translateY / 100.0f,
                (float)(double)this.translateZ / 100.0f);

            // Angles are in degrees. In Unity the rightmost quaternion acts on a vector first, so
            // the X rotation applies first, then Y, then Z. The sign flips on Y and Z match the
            // negated x translation, together forming a mirror across the X axis.
            var rotate = Quaternion.identity *
                         Quaternion.AngleAxis((float)-(double)this.rotateZ, new Vector3(0.0f, 0.0f, 1.0f)) *
                         Quaternion.AngleAxis((float)-(double)this.rotateY, new Vector3(0.0f, 1.0f, 0.0f)) *
                         Quaternion.AngleAxis((float)(double)this.rotateX, new Vector3(1.0f, 0.0f, 0.0f));

            var scale = new Vector3(
                (float)(double)this.scaleX,
                (float)(double)this.scaleY,
                (float)(double)this.scaleZ);

            return new Types.Transform
            {
                Position = translate,
                Rotation = rotate,
                Scale = scale,
            };
        }

        /// <summary>
        /// A null value means that component has not been set yet.
        /// </summary>
        private float? translateX, translateY, translateZ;
        private float? rotateX, rotateY, rotateZ;
        private float? scaleX, scaleY, scaleZ;
    }
}
