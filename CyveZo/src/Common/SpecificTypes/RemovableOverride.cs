/*
 * Holds a three-state override: use the default, explicitly removed, or override with a non-empty
 * value id, which is kept only in the Override state. The setters keep the id and the status in
 * step. The protobuf round trip maps the states onto the message's OverrideStatus oneof: no case
 * for UseDefault, an Empty for Removed, and the id string for Override.
 */
using System;
using CyveZo.Protobuf.Specifics;
using Google.Protobuf.WellKnownTypes;


namespace CyveZo.Common.SpecificTypes
{
	public abstract class RemovableOverride : IProtobufConvertibleObject<Protobuf.Specifics.RemovableOverride>
	{
		public RemovableOverrideStatus Status { get; private set; }

		private string overrideValueId;
		public string OverrideValueId
		{
			get
			{
				// Reading the id in any other state throws, because the setters leave it null
				// there.
				if (Status != RemovableOverrideStatus.Override) throw new InvalidOperationException("Cannot get OverrideValueId when OverrideStatus != Override");

				return overrideValueId;
			}
		}

		public RemovableOverride()
		{
			SetDefault();
		}

		public void SetOverrideValueId(string overrideValueId)
		{
			if (overrideValueId == null) throw new ArgumentNullException("overrideValueId");
			// The null case was rejected just above, so this line only catches the empty string.
			if (string.IsNullOrEmpty(overrideValueId)) throw new ArgumentException("overrideValueId is an empty string");

			this.overrideValueId = overrideValueId;
			Status = RemovableOverrideStatus.Override;
		}

		public void SetDefault()
		{
			overrideValueId = null;
			Status = RemovableOverrideStatus.UseDefault;
		}

		public void SetRemoved()
		{
			overrideValueId = null;
			Status = RemovableOverrideStatus.Removed;
		}

		public Protobuf.Specifics.RemovableOverride ToProtobuf()
		{
			Protobuf.Specifics.RemovableOverride serialized = new Protobuf.Specifics.RemovableOverride();

			switch (Status)
			{
				case RemovableOverrideStatus.UseDefault:
					serialized.ClearOverrideStatus();
					break;
				case RemovableOverrideStatus.Removed:
					serialized.Removed = new Empty();
					break;
				case RemovableOverrideStatus.Override:
					serialized.OverrideValueId = overrideValueId;
					break;
				default:
					throw new InvalidOperationException(string.Format("Unknown NonRemovableOverrideStatus: {0}", Status));
			}

			return serialized;
		}

		public void FromProtobuf(int schemaVersion, Protobuf.Specifics.RemovableOverride serialized)
		{
			// An unset oneof reads back as UseDefault.
			if (serialized.OverrideStatusCase == Protobuf.Specifics.RemovableOverride.OverrideStatusOneofCase.None)
			{
				SetDefault();
				return;
			}

			// Removed is message-typed, so a non-null value means that case is the one set.
			if (serialized.Removed != null)
			{
				SetRemoved();
				return;
			}

			if (serialized.OverrideValueId != null)
			{
				SetOverrideValueId(serialized.OverrideValueId);
				return;
			}

			// DontCare has no matching state here, so it is rejected rather than mapped.
			if (serialized.DontCare != null) throw new InvalidOperationException("Cannot convert DontCare state NonRemovableOverride");

			throw new InvalidOperationException("Unknown OverrideStatus for RemovableOverride");
		}
	}
}
