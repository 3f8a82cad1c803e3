/*
 * Data record for a shared hair material: its own id, an optional template, the ids of the body
 * material, of the overlay and emission colours and of their disable flags, and a display name. It
 * converts to and from the protobuf message field by field. The template is its only nested
 * object: it is cloned deeply and sent through the message's optional template field, and null
 * maps to a cleared field. The deserializing constructor and FromProtobuf copy the same fields in
 * the same way.
 */
using CyveZo.Protobuf.Specifics;

namespace CyveZo.Common.SpecificTypes.SharedMaterial
{
	public sealed class HairMaterial : IProtobufConvertibleObject<Protobuf.Specifics.HairMaterial>
	{
		public string SharedHairMaterialId { get; set; }

		public HairMaterialTemplate Template { get; set; }

		public string BodyMaterialId { get; set; }

		public string OverlayColorId { get; set; }

		public string OverlayColorDisableFlagId { get; set; }

		public string EmissionColorId { get; set; }

		public string EmissionColorDisableFlagId { get; set; }

		public string Name { get; set; }

		/// <summary>
		/// Stores each value as given; no argument is checked for null.
		/// </summary>
		public HairMaterial(
			string sharedHairMaterialId,
			HairMaterialTemplate template,
			string bodyMaterialId,
			string overlayColorId,
			string overlayColorDisableFlagId,
			string emissionColorId,
			string emissionColorDisableFlagId,
			string name)
		{
			SharedHairMaterialId = sharedHairMaterialId;
			Template = template;
			BodyMaterialId = bodyMaterialId;
			OverlayColorId = overlayColorId;
			OverlayColorDisableFlagId = overlayColorDisableFlagId;
			EmissionColorId = emissionColorId;
			EmissionColorDisableFlagId = emissionColorDisableFlagId;
			Name = name;
		}

		public HairMaterial(int schemaVersion, Protobuf.Specifics.HairMaterial serialized)
		{
			SharedHairMaterialId = serialized.SharedHairMaterialId;
			// A missing template in the message becomes null, not a template with an empty id.
			Template = serialized.Template == null ? null : new HairMaterialTemplate(schemaVersion, serialized.Template);
			BodyMaterialId = serialized.BodyMaterialId;
			OverlayColorId = serialized.OverlayColorId;
			OverlayColorDisableFlagId = serialized.OverlayColorDisableFlagId;
			EmissionColorId = serialized.EmissionColorId;
			EmissionColorDisableFlagId = serialized.EmissionColorDisableFlagId;
			Name = serialized.Name;
		}

		public HairMaterial CloneSpecificDeep()
		{
			// Strings are immutable, so only the template needs a new instance for the copy to be
			// independent.
			return new HairMaterial(
				SharedHairMaterialId,
				Template?.CloneSpecificDeep(),
				BodyMaterialId,
				OverlayColorId,
				OverlayColorDisableFlagId,
				EmissionColorId,
				EmissionColorDisableFlagId,
				Name);
		}

		public Protobuf.Specifics.HairMaterial ToProtobuf()
		{
			Protobuf.Specifics.HairMaterial serialized = new Protobuf.Specifics.HairMaterial();

			serialized.SharedHairMaterialId = SharedHairMaterialId;

			// Clearing the optional field keeps a null template distinct from a present one when
			// the message is read back.
			if (Template == null) serialized.ClearOptionalTemplate();
			else serialized.Template = Template.ToProtobuf();

			serialized.BodyMaterialId = BodyMaterialId;
			serialized.OverlayColorId = OverlayColorId;
			serialized.OverlayColorDisableFlagId = OverlayColorDisableFlagId;
			serialized.EmissionColorId = EmissionColorId;
			serialized.EmissionColorDisableFlagId = EmissionColorDisableFlagId;
			serialized.Name = Name;

			return serialized;
		}

		public void FromProtobuf(int schemaVersion, Protobuf.Specifics.HairMaterial serialized)
		{
			SharedHairMaterialId = serialized.SharedHairMaterialId;
			Template = serialized.Template == null ? null : new HairMaterialTemplate(schemaVersion, serialized.Template);
			BodyMaterialId = serialized.BodyMaterialId;
			OverlayColorId = serialized.OverlayColorId;
			OverlayColorDisableFlagId = serialized.OverlayColorDisableFlagId;
			EmissionColorId = serialized.EmissionColorId;
			EmissionColorDisableFlagId = serialized.EmissionColorDisableFlagId;
			Name = serialized.Name;
		}
	}
}
