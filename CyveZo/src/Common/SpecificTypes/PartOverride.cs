/*
 * Represents one of three override states for a Part: Override with a replacement part, Removed,
 * or DontCare. The setters keep overridePart non-null exactly when the status is Override.
 * ToProtobuf and FromProtobuf map these states onto the protobuf oneof, one field per state.
 */
using System;
using Google.Protobuf.WellKnownTypes;

namespace CyveZo.Common.SpecificTypes
{
    public sealed class PartOverride : IProtobufConvertibleObject<Protobuf.Specifics.PartOverride>{
	    public PartOverrideStatus Status { get; private set; }
		private Part overridePart;
		/// <summary>
		/// Reading the part in any state other than Override throws, so callers check Status first.
		/// </summary>
		public Part OverridePart {
			get {
				if (Status != PartOverrideStatus.Override) {
					throw new InvalidOperationException("Cannot get OverrideValueId when OverrideStatus != Override");
				}
				return overridePart;
			}
		}

        /// <summary>
        /// A null part is rejected, so the Override state always carries a part.
        /// </summary>
        public void SetOverridePart(Part partOverride) {
			if (partOverride == null) throw new ArgumentNullException(nameof(partOverride));
            overridePart = partOverride;
            Status = PartOverrideStatus.Override;
        }

        public void SetRemoved() {
            overridePart = null;
            Status = PartOverrideStatus.Removed;
        }

        public void SetDontCare() {
            overridePart = null;
            Status = PartOverrideStatus.DontCare;
        }

        /// <summary>
        /// The part is deep cloned. In the Removed and DontCare states it is null, and the
        /// null-conditional call keeps it null.
        /// </summary>
        public PartOverride CloneSpecificDeep() {
			return new PartOverride {
				Status = Status,
				overridePart = overridePart?.CloneSpecificDeep()
			};
        }
        
        public Protobuf.Specifics.PartOverride ToProtobuf() {
			var result = new Protobuf.Specifics.PartOverride();
			// Each status sets exactly one oneof field. Removed and DontCare use an Empty message
			// only as a marker.
			switch (Status) {
			case PartOverrideStatus.Removed:
				result.Removed = new Empty();
				break;
			case PartOverrideStatus.Override:
				result.OverridePart = overridePart.ToProtobuf();
				break;
			case PartOverrideStatus.DontCare:
				result.DontCare = new Empty();
				break;
			default:
				// Any status value outside the three known members ends here.
				throw new InvalidOperationException($"Unknown PartOverrideStatus: {Status}");
			}

			return result;
		}

		public void FromProtobuf(int schemaVersion, Protobuf.Specifics.PartOverride serialized) {
			// None means no oneof field was set in the message, so there is no state to restore.
			if (serialized.OverrideStatusCase == Protobuf.Specifics.PartOverride.OverrideStatusOneofCase.None) {
				throw new InvalidOperationException($"Cannot convert None state PartOverride");
			}

			// At most one oneof field is non-null, so the checks can be tested in any order.
			if (serialized.Removed != null) {
				SetRemoved();
			} else if (serialized.OverridePart != null) {
				// The part is rebuilt from its own message with the same schema version and then
				// set through SetOverridePart.
				var overridePart = new Part();
				overridePart.FromProtobuf(schemaVersion, serialized.OverridePart);
				SetOverridePart(overridePart);
			} else if (serialized.DontCare != null) {
				SetDontCare();
			} else {
				throw new InvalidOperationException("Unknown OverrideStatus for RemovableOverride");
			}
		}
    }
}
