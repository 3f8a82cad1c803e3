/*
 * Converts a material asset and its shader parameters between objects using Unity value types and
 * the matching protobuf messages. Material.ToProtobuf builds the asset header (schema version, id,
 * resource name and dependency ids), copies the scalar fields and serializes each parameter
 * through its own ToProtobuf. Material.FromProtobuf does the reverse and hands the header's schema
 * version to each parameter's FromProtobuf. Texture parameters hold a three-way reference (none,
 * asset or global resource) that maps onto a protobuf oneof, and only the asset case adds a
 * dependency.
 */
using Google.Protobuf.Collections;
using System;
using System.Collections.Generic;
using System.Linq;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.Types.Serializable;
using CyveZo.Protobuf;

namespace CyveZo.Common.AssetTypes
{
	public sealed class Material : IProtobufConvertibleAsset<Protobuf.Material>
	{
		public string ResourceName { get; set; }
		public string PresetMaterialId { get; set; }
		public LocalizedString Name { get; set; }
		public string ObjectName { get; set; }
		public string ShaderId { get; set; }
		public int RenderQueue { get; set; }
		public string[] ShaderKeywords { get; set; }
		/// <summary>
		/// The five parameter dictionaries are written out by Values only and rebuilt keyed by each
		/// parameter's Key, so a dictionary key that differs from its parameter's Key does not
		/// survive a round trip.
		/// </summary>
		public Dictionary<string, MaterialColorParameter> ColorParameters { get; set; }
		public Dictionary<string, MaterialFloatParameter> FloatParameters { get; set; }
		public Dictionary<string, MaterialMatrixParameter> MatrixParameters { get; set; }
		public Dictionary<string, MaterialTextureParameter> TextureParameters { get; set; }
		public Dictionary<string, MaterialVectorParameter> VectorParameters { get; set; }
		public string GuideTextureId { get; set; }

		/// <summary>
		/// Needs ShaderKeywords and all five dictionaries to be non-null, since they are enumerated
		/// unconditionally; the id is passed in because this class does not store it.
		/// </summary>
		public Protobuf.Material ToProtobuf(string id)
		{
			var props = new Protobuf.Material();

			props.AssetHeader = new Protobuf.AssetHeader
			{
				SchemaVersion = SchemaVersionConstants.CurrentSchemaVersion,
				Id = id,
				ResourceName = ResourceName,
			};

			// A null preset, or a preset equal to the material's own id, adds no dependency, so a
			// material that is its own preset does not list itself.
			if (PresetMaterialId != null && PresetMaterialId != id)
			{
				props.AssetHeader.Dependency.Add(PresetMaterialId);
			}

			// Dependency order is preset, shader, asset textures in dictionary order, then guide
			// texture; duplicates are not removed, so two texture parameters sharing an asset id
			// add it twice.
			props.AssetHeader.Dependency.Add(ShaderId);
			foreach (var textureParameter in TextureParameters.Values)
			{
				// Checking Type first matters because DefaultTextureAssetId throws for None and
				// GlobalResource parameters; global resources are never listed as dependencies.
				if (textureParameter.Type == MaterialTextureParameterReferenceType.Asset)
				{
					props.AssetHeader.Dependency.Add(textureParameter.DefaultTextureAssetId);
				}
			}
			if (GuideTextureId != null)
			{
				props.AssetHeader.Dependency.Add(GuideTextureId);
			}

			// A null preset is written as the material's own id. For example, id "m1" with
			// PresetMaterialId null writes "m1", so after FromProtobuf PresetMaterialId is "m1",
			// not null.
			props.PresetMaterialId = PresetMaterialId ?? id;
			props.Name = Name;
			props.ObjectName = ObjectName;
			props.ShaderId = ShaderId;
			props.RenderQueue = RenderQueue;
			props.ShaderKeywords.AddRange(ShaderKeywords);
			props.ColorParameters.Add(ColorParameters.Values.Select(x => x.ToProtobuf()));
			props.FloatParameters.Add(FloatParameters.Values.Select(x => x.ToProtobuf()));
			props.MatrixParameters.Add(MatrixParameters.Values.Select(x => x.ToProtobuf()));
			props.TextureParameters.Add(TextureParameters.Values.Select(x => x.ToProtobuf()));
			props.VectorParameters.Add(VectorParameters.Values.Select(x => x.ToProtobuf()));
			props.GuideTextureId = GuideTextureId;

			return props;
		}

		/// <summary>
		/// Overwrites every property from the message and requires AssetHeader to be present; the
		/// header's id and dependency list are not read back, since ToProtobuf rebuilds the
		/// dependencies from the fields.
		/// </summary>
		public void FromProtobuf(Protobuf.Material serialized)
		{
			ResourceName = serialized.AssetHeader.ResourceName;
			Name = serialized.Name;
			PresetMaterialId = serialized.PresetMaterialId;
			ObjectName = serialized.ObjectName;
			ShaderId = serialized.ShaderId;
			RenderQueue = serialized.RenderQueue;
			ShaderKeywords = serialized.ShaderKeywords.ToArray();
			// ToDictionary throws ArgumentException if two entries share a Key, so duplicate keys
			// in the message make the whole load fail.
			ColorParameters = serialized.ColorParameters.ToDictionary(
				x => x.Key,
				x =>
				{
					var result = new MaterialColorParameter();
					// Each parameter gets the header's schema version, not a version of its own.
					result.FromProtobuf(serialized.AssetHeader.SchemaVersion, x);
					return result;
				});
			FloatParameters = serialized.FloatParameters.ToDictionary(
				x => x.Key,
				x =>
				{
					var result = new MaterialFloatParameter();
					result.FromProtobuf(serialized.AssetHeader.SchemaVersion, x);
					return result;
				});
			MatrixParameters = serialized.MatrixParameters.ToDictionary(
				x => x.Key,
				x =>
				{
					var result = new MaterialMatrixParameter();
					result.FromProtobuf(serialized.AssetHeader.SchemaVersion, x);
					return result;
				});
			TextureParameters = serialized.TextureParameters.ToDictionary(
				x => x.Key,
				x =>
				{
					var result = new MaterialTextureParameter();
					result.FromProtobuf(serialized.AssetHeader.SchemaVersion, x);
					return result;
				});
			VectorParameters = serialized.VectorParameters.ToDictionary(
				x => x.Key,
				x =>
				{
					var result = new MaterialVectorParameter();
					result.FromProtobuf(serialized.AssetHeader.SchemaVersion, x);
					return result;
				});
			GuideTextureId = serialized.GuideTextureId;
		}
	}

	/// <summary>
	/// Round-trips a named color through the ToVRoid and ToUnity extension conversions.
	/// </summary>
	public sealed class MaterialColorParameter : IProtobufConvertibleObject<Protobuf.MaterialColorParameter>
	{
		public string Key { get; set; }
		public UnityEngine.Color DefaultValue { get; set; }

		public Protobuf.MaterialColorParameter ToProtobuf()
		{
			return new Protobuf.MaterialColorParameter
			{
				Key = Key,
				DefaultValue = DefaultValue.ToVRoid(),
			};
		}

		public void FromProtobuf(int schemaVersion, Protobuf.MaterialColorParameter serialized)
		{
			Key = serialized.Key;
			DefaultValue = serialized.DefaultValue.ToUnity();
		}
	}

	public sealed class MaterialFloatParameter : IProtobufConvertibleObject<Protobuf.MaterialFloatParameter>
	{
		public string Key { get; set; }
		public float DefaultValue { get; set; }

		public Protobuf.MaterialFloatParameter ToProtobuf()
		{
			return new Protobuf.MaterialFloatParameter
			{
				Key = Key,
				DefaultValue = DefaultValue,
			};
		}

		public void FromProtobuf(int schemaVersion, Protobuf.MaterialFloatParameter serialized)
		{
			Key = serialized.Key;
			DefaultValue = serialized.DefaultValue;
		}
	}

	/// <summary>
	/// Round-trips a named 4x4 matrix through the same ToVRoid and ToUnity extensions as the other
	/// parameter kinds.
	/// </summary>
	public sealed class MaterialMatrixParameter : IProtobufConvertibleObject<Protobuf.MaterialMatrixParameter>
	{
		public string Key { get; set; }
		public UnityEngine.Matrix4x4 DefaultValue { get; set; }

		public Protobuf.MaterialMatrixParameter ToProtobuf()
		{
			return new Protobuf.MaterialMatrixParameter
			{
				Key = Key,
				DefaultValue = DefaultValue.ToVRoid(),
			};
		}

		public void FromProtobuf(int schemaVersion, Protobuf.MaterialMatrixParameter serialized)
		{
			Key = serialized.Key;
			DefaultValue = serialized.DefaultValue.ToUnity();
		}
	}

	/// <summary>
	/// Type together with the two private id fields acts as a tagged union. Only the factory
	/// methods and FromProtobuf set Type, and each of them leaves at most one id non-null, matching
	/// Type.
	/// </summary>
	public sealed class MaterialTextureParameter : IProtobufConvertibleObject<Protobuf.MaterialTextureParameter>
	{
		string defaultTextureAssetId;
		string defaultGlobalResourceId;

		public string Key { get; set; }
		public MaterialTextureParameterReferenceType Type { get; private set; }
		/// <summary>
		/// Throws InvalidOperationException unless Type is Asset and an id is held. Callers must
		/// test Type first, as Material.ToProtobuf does.
		/// </summary>
		public string DefaultTextureAssetId
		{
			get
			{
				if (Type != MaterialTextureParameterReferenceType.Asset)
				{
					throw new InvalidOperationException();
				}
				if (defaultTextureAssetId == null)
				{
					throw new InvalidOperationException();
				}
				return defaultTextureAssetId;
			}
		}
		/// <summary>
		/// Mirrors DefaultTextureAssetId and is readable only for GlobalResource parameters that
		/// hold a non-null id.
		/// </summary>
		public string DefaultGlobalResourceId
		{
			get
			{
				if (Type != MaterialTextureParameterReferenceType.GlobalResource)
				{
					throw new InvalidOperationException();
				}
				if (defaultGlobalResourceId == null)
				{
					throw new InvalidOperationException();
				}
				return defaultGlobalResourceId;
			}
		}
		public UnityEngine.Vector2 DefaultTextureOffset { get; set; }
		public UnityEngine.Vector2 DefaultTextureScale { get; set; }

		/// <summary>
		/// Produces a parameter with no texture reference, so both id getters throw on it.
		/// </summary>
		public static MaterialTextureParameter CreateNone(string key, UnityEngine.Vector2 offset, UnityEngine.Vector2 scale)
		{
			return new MaterialTextureParameter()
			{
				Key = key,
				Type = MaterialTextureParameterReferenceType.None,
				DefaultTextureOffset = offset,
				DefaultTextureScale = scale,
			};
		}

		/// <summary>
		/// assetId is not checked here; a null id is accepted but makes DefaultTextureAssetId throw
		/// when read.
		/// </summary>
		public static MaterialTextureParameter CreateAsset(string key, string assetId, UnityEngine.Vector2 offset, UnityEngine.Vector2 scale)
		{
			return new MaterialTextureParameter()
			{
				Key = key,
				Type = MaterialTextureParameterReferenceType.Asset,
				defaultTextureAssetId = assetId,
				DefaultTextureOffset = offset,
				DefaultTextureScale = scale,
			};
		}

		public static MaterialTextureParameter CreateGlobalResource(string key, string globalResourceId, UnityEngine.Vector2 offset, UnityEngine.Vector2 scale)
		{
			return new MaterialTextureParameter()
			{
				Key = key,
				Type = MaterialTextureParameterReferenceType.GlobalResource,
				defaultGlobalResourceId = globalResourceId,
				DefaultTextureOffset = offset,
				DefaultTextureScale = scale,
			};
		}

		/// <summary>
		/// Writes the oneof from Type: None clears it, and FromProtobuf then maps the empty case
		/// back to None, so all three kinds round-trip.
		/// </summary>
		public Protobuf.MaterialTextureParameter ToProtobuf()
		{
			var prop = new Protobuf.MaterialTextureParameter();
			prop.Key = Key;
			switch (Type)
			{
				case MaterialTextureParameterReferenceType.None:
					prop.ClearTextureReference();
					break;
				case MaterialTextureParameterReferenceType.Asset:
					prop.DefaultTextureAssetId = defaultTextureAssetId;
					break;
				case MaterialTextureParameterReferenceType.GlobalResource:
					prop.DefaultGlobalResourceId = defaultGlobalResourceId;
					break;
				// Reached only if Type holds a value outside the three handled members.
				default:
					throw new InvalidOperationException();
			}
			prop.DefaultTextureOffset = DefaultTextureOffset.ToVRoid();
			prop.DefaultTextureScale = DefaultTextureScale.ToVRoid();
			return prop;
		}

		public void FromProtobuf(int schemaVersion, Protobuf.MaterialTextureParameter serialized)
		{
			Key = serialized.Key;
			// Each case sets Type and nulls the id that does not apply, so a reused instance keeps
			// no stale reference from an earlier load.
			switch (serialized.TextureReferenceCase)
			{
				case Protobuf.MaterialTextureParameter.TextureReferenceOneofCase.None:
					Type = MaterialTextureParameterReferenceType.None;
					defaultTextureAssetId = null;
					defaultGlobalResourceId = null;
					break;
				case Protobuf.MaterialTextureParameter.TextureReferenceOneofCase.DefaultTextureAssetId:
					Type = MaterialTextureParameterReferenceType.Asset;
					defaultTextureAssetId = serialized.DefaultTextureAssetId;
					defaultGlobalResourceId = null;
					break;
				case Protobuf.MaterialTextureParameter.TextureReferenceOneofCase.DefaultGlobalResourceId:
					Type = MaterialTextureParameterReferenceType.GlobalResource;
					defaultTextureAssetId = null;
					defaultGlobalResourceId = serialized.DefaultGlobalResourceId;
					break;
				default:
					throw new InvalidOperationException();
			}
			// Offset and scale are read whatever the reference kind, so a None parameter still
			// keeps its tiling values.
			DefaultTextureOffset = serialized.DefaultTextureOffset.ToUnity();
			DefaultTextureScale = serialized.DefaultTextureScale.ToUnity();
		}
	}

	/// <summary>
	/// Round-trips a named four-component vector in the same way as the color and matrix
	/// parameters.
	/// </summary>
	public sealed class MaterialVectorParameter : IProtobufConvertibleObject<Protobuf.MaterialVectorParameter>
	{
		public string Key { get; set; }
		public UnityEngine.Vector4 DefaultValue { get; set; }

		public Protobuf.MaterialVectorParameter ToProtobuf()
		{
			return new Protobuf.MaterialVectorParameter
			{
				Key = Key,
				DefaultValue = DefaultValue.ToVRoid(),
			};
		}

		public void FromProtobuf(int schemaVersion, Protobuf.MaterialVectorParameter serialized)
		{
			Key = serialized.Key;
			DefaultValue = serialized.DefaultValue.ToUnity();
		}
	}
}
