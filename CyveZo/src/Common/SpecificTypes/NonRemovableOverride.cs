/*
 * Holds a two-state setting, either use-default or override with a value id and an optional
 * disable flag id, and converts it to and from its protobuf message. Status and the private flag
 * object change together. SetDefault clears the flag and sets status UseDefault, and
 * SetOverrideWithDisableFlag builds a new flag and sets status Override, so a non-null flag exists
 * exactly when status is Override. The constructor starts every instance in the default state, and
 * FromProtobuf restores state only through these two setters. ToProtobuf writes back only the
 * empty oneof or the nested flag message.
 */
using System;

namespace CyveZo.Common.SpecificTypes {
    /// <summary>
    /// Abstract, so concrete override kinds derive from it. Derived classes can call
    /// CopySpecificDeep to carry this state into a clone.
    /// </summary>
    public abstract class NonRemovableOverride : IProtobufConvertibleObject<CyveZo.Protobuf.Specifics.NonRemovableOverride> {
        private OverrideWithDisableFlag overrideWithDisableFlag = null;

        public NonRemovableOverrideStatus Status { get; private set; }

        /// <summary>
        /// Guards reads so callers cannot see the null flag of the default state. Check Status
        /// before reading.
        /// </summary>
        public OverrideWithDisableFlag OverrideWithDisableFlag {
            get {
                if (this.Status != NonRemovableOverrideStatus.Override) {
                    throw new InvalidOperationException("Cannot get OverrideWithDisableFlag when OverrideStatus != Override");
                }
                return this.overrideWithDisableFlag;
            }
        }

        public NonRemovableOverride() {
            this.SetDefault();
        }

        /// <summary>
        /// Copies the status and the flag reference into the clone, so the flag object is shared
        /// rather than duplicated. OverrideWithDisableFlag has only get-only properties, so neither
        /// copy can change it through the other.
        /// </summary>
        protected void CopySpecificDeep(NonRemovableOverride cloned) {
            cloned.Status = this.Status;
            cloned.overrideWithDisableFlag = this.overrideWithDisableFlag;
        }

        /// <summary>
        /// Null and empty override ids fail with different exception types, while the disable flag
        /// id may be null or empty. Both assignments follow validation, so a failing call leaves
        /// the previous state untouched.
        /// </summary>
        public void SetOverrideWithDisableFlag(string overrideValueId, string disableFlagId = null) {
            if (overrideValueId == null) {
                throw new ArgumentNullException("overrideValueId");
            }
            if (string.IsNullOrEmpty(overrideValueId)) {
                throw new ArgumentException("overrideValueId is an empty string");
            }
            this.overrideWithDisableFlag = new OverrideWithDisableFlag(overrideValueId, disableFlagId);
            this.Status = NonRemovableOverrideStatus.Override;
        }

        public void SetDefault() {
            this.overrideWithDisableFlag = null;
            this.Status = NonRemovableOverrideStatus.UseDefault;
        }

        public CyveZo.Protobuf.Specifics.NonRemovableOverride ToProtobuf() {
            var nonRemovableOverrideProto = new CyveZo.Protobuf.Specifics.NonRemovableOverride();
            switch (this.Status) {
                case NonRemovableOverrideStatus.UseDefault:
                    nonRemovableOverrideProto.ClearOverrideStatus();
                    break;
                case NonRemovableOverrideStatus.Override:
                    // Reads through the public property, whose status check passes here because
                    // this case is Override.
                    nonRemovableOverrideProto.OverrideWithDisableFlag = new CyveZo.Protobuf.Specifics.OverrideWithDisableFlag() {
                        OverrideValueId = this.OverrideWithDisableFlag.OverrideValueId,
                        DisableValueId = this.OverrideWithDisableFlag.DisableValueId,
                    };
                    break;
                default:
                    throw new InvalidOperationException(
                        string.Format("Unknown NonRemovableOverrideStatus: {0}", this.Status));
            }
            return nonRemovableOverrideProto;
        }

        /// <summary>
        /// Each accepted case goes through a setter, so the status and flag invariant holds after
        /// loading. Example: a message in the OverrideValueId case with value "v1" loads as
        /// Override with flag ("v1", null). ToProtobuf then writes it back in the
        /// OverrideWithDisableFlag case, not the OverrideValueId case.
        /// </summary>
        public void FromProtobuf(int schemaVersion, CyveZo.Protobuf.Specifics.NonRemovableOverride serialized) {
            switch (serialized.OverrideStatusCase) {
                case CyveZo.Protobuf.Specifics.NonRemovableOverride.OverrideStatusOneofCase.None:
                    SetDefault();
                    break;

                case CyveZo.Protobuf.Specifics.NonRemovableOverride.OverrideStatusOneofCase.OverrideValueId:
                    SetOverrideWithDisableFlag(serialized.OverrideValueId, null);
                    break;
                
                case CyveZo.Protobuf.Specifics.NonRemovableOverride.OverrideStatusOneofCase.OverrideWithDisableFlag:
                    SetOverrideWithDisableFlag(
                        serialized.OverrideWithDisableFlag.OverrideValueId,
                        serialized.OverrideWithDisableFlag.DisableValueId
                    );
                    break;
                
                // The setters shown offer no matching state, so DontCare is refused instead of
                // being mapped to either state.
                case CyveZo.Protobuf.Specifics.NonRemovableOverride.OverrideStatusOneofCase.DontCare:
                    throw new InvalidOperationException("Cannot convert DontCare state NonRemovableOverride");
                
                default:
                    throw new InvalidOperationException("Unknown OverrideStatus for NonRemovableOverride");
            }
        }
    }

    /// <summary>
    /// Immutable pair of the override value id, which must be non-empty, and an optional disable
    /// value id, which may be null.
    /// </summary>
    public sealed class OverrideWithDisableFlag {
        public string OverrideValueId { get; }
        public string DisableValueId { get; }

        public OverrideWithDisableFlag(string overrideValueId, string disableValueId) {
            if (string.IsNullOrEmpty(overrideValueId)) {
                throw new ArgumentException("overrideValueId is null or empty");
            }
            this.OverrideValueId = overrideValueId;
            this.DisableValueId = disableValueId;
        }
    }
}
