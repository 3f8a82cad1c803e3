/*
 * Loads a zipped model archive into parsed JSON sections plus the raw bytes of every other entry,
 * and derives a model code from the meta section. The constructor parses meta first because the
 * body, face, hair and clothing loaders take it. It also passes the body and material results on
 * to the later loaders, so those calls must keep their order. TryGetJson and GetJson find an entry
 * by exact name and parse it; GetJson throws when the entry is missing.
 */
namespace CyveZo {
namespace Common {

namespace VRoidFileModelData {

namespace Beta {

using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Collections.Generic;

using Common;
using Common.Json;
using Common.Types;

public sealed class BetaVRoidFile {

	/// <summary>
	/// Entry names kept out of Contents. Matching is an exact, case-sensitive comparison with
	/// FullName, so a listed file stored under another path or case is copied as raw bytes.
	/// </summary>
	private static readonly string[] jsonFiles = new string[] {
		"meta.json",
		"face_editor/face_defs.json",
		"face_editor/blend_shape_composition_defs.json",
		"body_editor/body_defs.json",
		"hair_editor/hair_defs.json",
		"materials/material_defs.json",
		"clothing_editor/clothing_defs.bin.json",
		"clothing_editor/clothing_defs.json",
		"general_editor/rimlight_modifier_defs.json",
		"general_editor/eye_excursion_defs.json",
		"general_editor/shading_parameter_defs.json",
		"general_editor/outline_parameter_defs.json",
		"general_editor/spring_bone_defs.json",
	};

	private readonly Dictionary<string, byte[]> contents;

	public readonly JsonObject metaJsonObject;
	public readonly JsonObject faceJsonObject;
	public readonly JsonObject blendShapeCompositionJsonObject;
	public readonly JsonObject bodyJsonObject;
	public readonly JsonObject hairJsonObject;
	public readonly JsonObject materialJsonObject;
	public readonly JsonObject clothingJsonObject;
	public readonly JsonObject eyeExcursionJsonObject;
	public readonly JsonObject shadingParameterJsonObject;
	public readonly JsonObject outlineParameterJsonObject;
	public readonly JsonObject springBoneJsonObject;

	public readonly string modelType;
	public IReadOnlyDictionary<string, byte[]> Contents {
		get {
			return contents;
		}
	}

	public BetaVRoidFile(ZipArchive zipArchive) {
		metaJsonObject = BetaMetaJsonObject.Load(zipArchive);
		bodyJsonObject = BetaBodyJsonObject.Load(zipArchive, metaJsonObject);
		faceJsonObject = BetaFaceJsonObject.Load(zipArchive, metaJsonObject);
		blendShapeCompositionJsonObject = BetaBlendShapeCompositionJsonObject.Load(zipArchive);
		materialJsonObject = BetaMaterialJsonObject.Load(zipArchive);
		hairJsonObject = BetaHairJsonObject.Load(zipArchive, metaJsonObject, bodyJsonObject, materialJsonObject);
		clothingJsonObject = BetaClothingJsonObject.Load(zipArchive, metaJsonObject, materialJsonObject);
		eyeExcursionJsonObject = BetaEyeExcursionJsonObject.Load(zipArchive);
		shadingParameterJsonObject = BetaShadingParameterJsonObject.Load(zipArchive);
		outlineParameterJsonObject = BetaOutlineParameterJsonObject.Load(zipArchive);
		springBoneJsonObject = BetaSpringBoneJsonObject.Load(zipArchive);

		// Each remaining entry is read fully into memory. If two entries share a FullName, the
		// later one's bytes win because the indexer overwrites.
		contents = new Dictionary<string, byte[]>();
		foreach (ZipArchiveEntry e in zipArchive.Entries) {
			if (!jsonFiles.Contains(e.FullName)) {
				using (Stream stream = e.Open())
					contents[e.FullName] = ReadStreamToEnd(stream);
			}
		}

		// This step runs last, so an unknown category throws InvalidOperationException only after
		// every section and entry has been read.
		string avatarCategory = metaJsonObject["avatarCategory"].StringValue;
		switch (avatarCategory) {
		case "Female": modelType = "F00"; break;
		case "Male"  : modelType = "M00"; break;
		default      : throw new InvalidOperationException($"Unknown avatarCategory: {avatarCategory}");
		}
	}

	public static BetaVRoidFile CreateFromFile(string zipArchivePath) {
		// The archive is disposed when the constructor returns; Contents stays usable because it
		// holds copied byte arrays.
		using (ZipArchive zipArchive = ZipFile.OpenRead(zipArchivePath)) {
			return new BetaVRoidFile(zipArchive);
		}
	}

	/// <summary>
	/// Uses the first entry whose FullName matches exactly, reads it as text with StreamReader's
	/// default encoding detection, and parses it into an untyped object. A missing entry gives
	/// false and null rather than an exception.
	/// </summary>
	internal static bool TryGetJson(ZipArchive zipArchive, string fullName, out object jsonObject) {
		ZipArchiveEntry zipArchiveEntry = zipArchive.Entries.FirstOrDefault((ZipArchiveEntry e) => e.FullName == fullName);
		if (zipArchiveEntry == null) {
			jsonObject = null;
			return false;
		}
		using (Stream stream = zipArchiveEntry.Open()) {
			using (var streamReader = new StreamReader(stream)) {
				string contants = streamReader.ReadToEnd();
				jsonObject = JSONParser.FromJson<object>(contants);
				return true;
			}
		}
	}

	internal static object GetJson(ZipArchive zipArchive, string fullName) {
		object ret;
		if (TryGetJson(zipArchive, fullName, out ret)) {
			return ret;
		} else {
			throw new ArgumentException("file `" + fullName + "' not found in vroid file");
		}
	}

	/// <summary>
	/// Reads in 64 KiB chunks until Read returns zero, because one Read may return fewer bytes than
	/// asked; an empty entry yields an empty array.
	/// </summary>
	private static byte[] ReadStreamToEnd(Stream stream) {
		byte[] buffer = new byte[65536];
		using (var ms = new MemoryStream()) {
			for (;;) {
				int read = stream.Read(buffer, 0, buffer.Length);
				if (read <= 0) {
					break;
				}
				ms.Write(buffer, 0, read);
			}
			return ms.ToArray();
		}
	}

}

}
}
}
}
