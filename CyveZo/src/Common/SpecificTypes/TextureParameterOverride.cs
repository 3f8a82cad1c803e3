/*
 * Keeps a three-state choice for a texture parameter: use the default, point at a specific
 * override id, or point at a global resource override id, with Status telling which. The setters
 * validate the id and switch Status, and the getters refuse to answer for an inactive state.
 * ToProtobuf and FromProtobuf map the three states onto a protobuf oneof, where an unset oneof
 * means the default.
 */
using System;
using CyveZo.Protobuf;
using CyveZo.Protobuf.Specifics;

namespace CyveZo.Common.SpecificTypes
{
    public sealed class TextureParameterOverride : IProtobufConvertibleObject<Protobuf.Specifics.TextureParameterOverride>
    {
        public TextureParameterOverrideStatus Status { get; private set; }

        /// <summary>
        /// Throws InvalidOperationException unless Status is SpecificOverride;
        /// GlobalResourceOverrideId below applies the same two checks for its own state.
        /// </summary>
        public string SpecificOverrideId
        {
            get
            {
                if (Status != TextureParameterOverrideStatus.SpecificOverride)
                    throw new InvalidOperationException();

                if (specificOverrideId == null)
                    throw new InvalidOperationException();

                return specificOverrideId;
            }
        }

        public string GlobalResourceOverrideId
        {
            get
            {
                if (Status != TextureParameterOverrideStatus.GlobalResourceOverride)
                    throw new InvalidOperationException();

                if (globalResourceOverrideId == null)
                    throw new InvalidOperationException();

                return globalResourceOverrideId;
            }
        }

        /// <summary>
        /// Both fields can hold a value while Status selects only one, since each setter overwrites
        /// just its own field. The getters and ToProtobuf read only the field Status selects.
        /// </summary>
        private string specificOverrideId;
        private string globalResourceOverrideId;

        /// <summary>
        /// A new instance starts in UseDefault with both ids null.
        /// </summary>
        public TextureParameterOverride()
        {
            SetDefault();
        }

        /// <summary>
        /// Copies both backing fields as they are, including one that Status does not select, so
        /// the clone matches this instance field for field.
        /// </summary>
        public TextureParameterOverride CloneSpecificDeep()
        {
            return new TextureParameterOverride
            {
                Status = this.Status,
                specificOverrideId = this.specificOverrideId,
                globalResourceOverrideId = this.globalResourceOverrideId,
            };
        }

        /// <summary>
        /// The null check runs first, so null gets ArgumentNullException, and the IsNullOrEmpty
        /// check then catches only the empty string, which gets ArgumentException. On either throw,
        /// the current id and Status are left unchanged.
        /// </summary>
        public void SetSpecificOverrideId(string specificOverrideId)
        {
            if (specificOverrideId == null)
                throw new ArgumentNullException("overrideValueId");

            if (string.IsNullOrEmpty(specificOverrideId))
                throw new ArgumentException("overrideValueId is an empty string");

            this.specificOverrideId = specificOverrideId;
            this.Status = TextureParameterOverrideStatus.SpecificOverride;
        }

        public void SetGlobalResourceOverrideId(string globalResourceOverrideId)
        {
            if (globalResourceOverrideId == null)
                throw new ArgumentNullException("overrideValueId");

            if (string.IsNullOrEmpty(globalResourceOverrideId))
                throw new ArgumentException("overrideValueId is an empty string");

            this.globalResourceOverrideId = globalResourceOverrideId;
            this.Status = TextureParameterOverrideStatus.GlobalResourceOverride;
        }

        /// <summary>
        /// Clears both ids, so an id set earlier is dropped rather than kept behind the UseDefault
        /// status.
        /// </summary>
        public void SetDefault()
        {
            this.specificOverrideId = null;
            this.globalResourceOverrideId = null;
            this.Status = TextureParameterOverrideStatus.UseDefault;
        }

        /// <summary>
        /// Writes only the active id. UseDefault leaves the oneof unset, which FromProtobuf reads
        /// back as None and turns into SetDefault again.
        /// </summary>
        public Protobuf.Specifics.TextureParameterOverride ToProtobuf()
        {
            var serialized = new Protobuf.Specifics.TextureParameterOverride();
            switch (Status)
            {
                case TextureParameterOverrideStatus.UseDefault:
                    serialized.ClearOverrideStatus();
                    break;

                case TextureParameterOverrideStatus.SpecificOverride:
                    serialized.SpecificOverrideId = this.specificOverrideId;
                    break;

                case TextureParameterOverrideStatus.GlobalResourceOverride:
                    serialized.GlobalResourceOverrideId = this.globalResourceOverrideId;
                    break;

                default:
                    throw new InvalidOperationException(string.Format("Unknown NonRemovableOverrideStatus: {0}", Status));
            }

            return serialized;
        }

        /// <summary>
        /// Goes through the public setters, so a serialized empty id is rejected with
        /// ArgumentException. A DontCare case or any unknown case throws InvalidOperationException.
        /// </summary>
        public void FromProtobuf(int schemaVersion, Protobuf.Specifics.TextureParameterOverride serialized)
        {
            switch (serialized.OverrideStatusCase)
            {
                case Protobuf.Specifics.TextureParameterOverride.OverrideStatusOneofCase.None:
                    SetDefault();
                    break;

                case Protobuf.Specifics.TextureParameterOverride.OverrideStatusOneofCase.SpecificOverrideId:
                    SetSpecificOverrideId(serialized.SpecificOverrideId);
                    break;

                case Protobuf.Specifics.TextureParameterOverride.OverrideStatusOneofCase.GlobalResourceOverrideId:
                    SetGlobalResourceOverrideId(serialized.GlobalResourceOverrideId);
                    break;

                case Protobuf.Specifics.TextureParameterOverride.OverrideStatusOneofCase.DontCare:
                    throw new InvalidOperationException("Cannot convert DontCare state NonRemovableOverride");

                default:
                    throw new InvalidOperationException("Unknown OverrideStatus for NonRemovableOverride");
            }
        }
    }
}
