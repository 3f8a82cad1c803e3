/*
 * Maps localization keys for clothing sets, part groups and a few editor labels to display text.
 * It picks a Japanese or English table from the current UI culture on every call. The string
 * overload looks a key up directly. The JsonObject overload resolves a localized-string object by
 * preferring a user-defined string, then a key lookup, then a fallback string. Unknown keys do not
 * throw: they post a warning through MainThread.Post and yield an empty string. The two static
 * tables are the only state and are read-only after type initialization.
 */
namespace CyveZo {
namespace Common {
namespace VRoidFileModelData {
namespace Beta {

using System.Collections.Generic;

using Debug = UnityEngine.Debug;

using Common.Json;

/// <summary>
/// Model keys embed the F00 and M00 codes that BetaVRoidFile.modelType takes for "Female" and
/// "Male" avatars.
/// </summary>
public static class BetaTranslator {

	/// <summary>
	/// Only a UI culture whose two-letter ISO name is exactly "ja" selects Japanese; every other
	/// culture, including the invariant culture, gets English. The culture is read on each call, so
	/// changing CurrentUICulture affects the next translation without any reset.
	/// </summary>
	private static bool IsJapanese() {
		if (System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ja") {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Direct lookup in the table for the current culture. For example, under an English UI culture
	/// "Model.M00.ClothingSet.M00_004_01" yields "Formal 1", while an unknown key yields "" after a
	/// warning. A null key makes Dictionary.TryGetValue throw ArgumentNullException.
	/// </summary>
	public static string Translate(string key) {
		string translated;
		IReadOnlyDictionary<string, string> dictionary = IsJapanese() ? jaDictionary : enDictionary;
		if (dictionary.TryGetValue(key, out translated)) {
			return translated;
		} else {
			// The warning is handed to MainThread.Post as a closure over key rather than written
			// with Debug.LogWarning directly on the calling thread.
			MainThread.Post(() => Debug.LogWarning("Unknown translation key: " + key));
			return "";
		}
	}

	/// <summary>
	/// Resolution order is fixed: a non-null userDefinedString, then a non-null localizationKey
	/// found in the current table, then a non-null fallbackString, else "". A JSON null counts the
	/// same as an absent member. Trace: {"localizationKey":"Unknown","fallbackString":"Hat"} logs
	/// an unknown-key warning and returns "Hat"; with the fallback also missing it logs a second
	/// warning and returns "".
	/// </summary>
	public static string Translate(JsonObject localizedString) {
		// A JSON null for the whole object stops before any member lookup and logs its own
		// warning.
		if (localizedString.IsNull) {
			MainThread.Post(() => Debug.LogWarning("Localization string is null"));
			return "";
		}
		JsonObject localizationKeyJsonObject, fallbackStringJsonObject;
		JsonObject userDefinedStringJsonObject;
		// User text wins over any key, even when it is an empty string, because only IsNull is
		// checked; StringValue is returned untranslated.
		if (localizedString.DictionaryTryGetValue("userDefinedString", out userDefinedStringJsonObject) && !userDefinedStringJsonObject.IsNull) {
			return userDefinedStringJsonObject.StringValue;
		}
		// A key that misses does not return here: control falls through to fallbackString, so an
		// object carrying both still gets readable text when its key is absent from the current
		// table.
		if (localizedString.DictionaryTryGetValue("localizationKey", out localizationKeyJsonObject) && !localizationKeyJsonObject.IsNull) {
			string translated;
			string localizationKey = localizationKeyJsonObject.StringValue;
			// Same culture-dependent table choice as the string overload, repeated here so that a
			// miss can fall through instead of returning "".
			IReadOnlyDictionary<string, string> dictionary = IsJapanese() ? jaDictionary : enDictionary;
			if (dictionary.TryGetValue(localizationKey, out translated)) {
				return translated;
			} else {
				MainThread.Post(() => Debug.LogWarning("Unknown translation key: " + localizationKey));
			}
		}
		if (localizedString.DictionaryTryGetValue("fallbackString", out fallbackStringJsonObject) && !fallbackStringJsonObject.IsNull) {
			return fallbackStringJsonObject.StringValue;
		}
		// Reached only when all three sources are absent, null or, for the key, not found in the
		// current table.
		MainThread.Post(() => Debug.LogWarning("No translation fallback string"));
		return "";

	}

	/// <summary>
	/// Japanese display strings. A collection initializer calls Add for each entry, so a duplicated
	/// key throws during static initialization and makes every later use of BetaTranslator fail
	/// with TypeInitializationException. The field is exposed only as IReadOnlyDictionary, and no
	/// shown code changes it after construction.
	/// </summary>
	internal static readonly IReadOnlyDictionary<string, string> jaDictionary =
		new Dictionary<string, string>() {
			{ "Model.F00.ClothingSet.F00_000", "素体" },
			{ "Model.F00.ClothingSet.F00_001_01", "制服 (スカート)" },
			{ "Model.F00.ClothingSet.F00_002_01", "ワンピース" },
			{ "Model.F00.ClothingSet.F00_003_01", "制服 (ズボン)" },
			{ "Model.F00.ClothingSet.F00_004_01", "フォーマル1" },
			{ "Model.F00.ClothingSet.F00_005_01", "カジュアル1" },
			{ "Model.F00.ClothingSet.F00_006_01", "カジュアル2" },
			{ "Model.F00.ClothingSet.F00_007_01", "カジュアル3" },
			{ "Model.F00.ClothingSet.F00_008_01", "ロングコート" },
			{ "Model.F00.PartGroup.F00_Face", "顔" },
			{ "Model.F00.PartGroup.F00_000_00_Body", "素体" },
			{ "Model.F00.PartGroup.F00_001_01_Body", "素体 (スカート制服)" },
			{ "Model.F00.PartGroup.F00_001_01_AccessoryNeck", "リボン" },
			{ "Model.F00.PartGroup.F00_001_01_Bottoms", "制服スカート" },
			{ "Model.F00.PartGroup.F00_001_01_Tops", "制服ベスト (半袖)" },
			{ "Model.F00.PartGroup.F00_001_01_Shoes", "ローファー" },
			{ "Model.F00.PartGroup.F00_001_02_Tops", "制服ベスト (長袖)" },
			{ "Model.F00.PartGroup.F00_002_01_Body", "素体 (ワンピース)" },
			{ "Model.F00.PartGroup.F00_002_01_Tops", "ワンピース (長袖)" },
			{ "Model.F00.PartGroup.F00_002_02_Tops", "ワンピース (五分袖)" },
			{ "Model.F00.PartGroup.F00_002_03_Tops", "ワンピース (半袖)" },
			{ "Model.F00.PartGroup.F00_002_04_Tops", "ワンピース (ペンシル)" },
			{ "Model.F00.PartGroup.F00_002_01_Shoes", "靴 (ワンピース)" },
			{ "Model.F00.PartGroup.F00_003_01_Body", "素体 (ズボン制服)" },
			{ "Model.F00.PartGroup.F00_003_01_AccessoryNeck", "ネクタイ" },
			{ "Model.F00.PartGroup.F00_003_01_Bottoms", "ズボン" },
			{ "Model.F00.PartGroup.F00_003_01_Tops", "制服ベスト (ズボン, 半袖)" },
			{ "Model.F00.PartGroup.F00_003_01_Shoes", "ローファー (ズボン)" },
			{ "Model.F00.PartGroup.F00_003_02_Tops", "制服ベスト (ズボン, 長袖)" },
			{ "Model.F00.PartGroup.F00_004_01_Body", "素体 (フォーマル1)" },
			{ "Model.F00.PartGroup.F00_004_01_Bottoms", "ペンシルスカート" },
			{ "Model.F00.PartGroup.F00_004_01_Tops", "ミニTシャツ" },
			{ "Model.F00.PartGroup.F00_004_01_Shoes", "パンプス" },
			{ "Model.F00.PartGroup.F00_005_01_Body", "素体 (カジュアル1)" },
			{ "Model.F00.PartGroup.F00_005_01_Tops", "Tシャツ" },
			{ "Model.F00.PartGroup.F00_005_01_Shoes", "スニーカー" },
			{ "Model.F00.PartGroup.F00_006_01_Body", "素体 (カジュアル2)" },
			{ "Model.F00.PartGroup.F00_006_01_Tops", "パーカー" },
			{ "Model.F00.PartGroup.F00_006_01_Shoes", "バッシュ" },
			{ "Model.F00.PartGroup.F00_007_01_Body", "素体 (カジュアル3)" },
			{ "Model.F00.PartGroup.F00_007_01_Shoes", "ハイカットシューズ" },
			{ "Model.F00.PartGroup.F00_008_01_Body", "素体 (ロングコート)" },
			{ "Model.F00.PartGroup.F00_008_01_Tops", "ロングコート (ハイネック)" },
			{ "Model.F00.PartGroup.F00_008_02_Tops", "ロングコート (シャツ襟)" },
			{ "Model.F00.PartGroup.F00_008_03_Tops", "ロングコート (スタンド)" },
			{ "Model.F00.PartGroup.F00_008_01_Bottoms", "ズボン (ロングコート)" },
			{ "Model.F00.PartGroup.F00_008_02_Bottoms", "ズボン (折り目なし)" },
			{ "Model.M00.ClothingSet.M00_000", "素体" },
			{ "Model.M00.ClothingSet.M00_001_01", "制服 (ズボン)" },
			{ "Model.M00.ClothingSet.M00_002_01", "ワンピース" },
			{ "Model.M00.ClothingSet.M00_003_01", "制服 (スカート)" },
			{ "Model.M00.ClothingSet.M00_004_01", "フォーマル1" },
			{ "Model.M00.ClothingSet.M00_005_01", "カジュアル1" },
			{ "Model.M00.ClothingSet.M00_006_01", "カジュアル2" },
			{ "Model.M00.ClothingSet.M00_007_01", "カジュアル3" },
			{ "Model.M00.ClothingSet.M00_008_01", "ロングコート" },
			{ "Model.M00.PartGroup.M00_Face", "顔" },
			{ "Model.M00.PartGroup.M00_000_00_Body", "素体" },
			{ "Model.M00.PartGroup.M00_001_01_Body", "素体 (制服)" },
			{ "Model.M00.PartGroup.M00_001_01_AccessoryNeck", "ネクタイ" },
			{ "Model.M00.PartGroup.M00_001_01_Bottoms", "制服ズボン" },
			{ "Model.M00.PartGroup.M00_001_01_Tops", "制服ベスト (半袖)" },
			{ "Model.M00.PartGroup.M00_001_01_Shoes", "ローファー" },
			{ "Model.M00.PartGroup.M00_001_02_Tops", "制服ベスト (長袖)" },
			{ "Model.M00.PartGroup.M00_002_01_Body", "素体 (ワンピース)" },
			{ "Model.M00.PartGroup.M00_002_01_Tops", "ワンピース (長袖)" },
			{ "Model.M00.PartGroup.M00_002_02_Tops", "ワンピース (五分袖)" },
			{ "Model.M00.PartGroup.M00_002_03_Tops", "ワンピース (半袖)" },
			{ "Model.M00.PartGroup.M00_002_04_Tops", "ワンピース (ペンシル)" },
			{ "Model.M00.PartGroup.M00_002_01_Shoes", "靴 (ワンピース)" },
			{ "Model.M00.PartGroup.M00_003_01_Body", "素体 (スカート制服)" },
			{ "Model.M00.PartGroup.M00_003_01_AccessoryNeck", "リボン" },
			{ "Model.M00.PartGroup.M00_003_01_Bottoms", "制服スカート" },
			{ "Model.M00.PartGroup.M00_003_01_Tops", "制服ベスト (スカート, 半袖)" },
			{ "Model.M00.PartGroup.M00_003_01_Shoes", "ローファー" },
			{ "Model.M00.PartGroup.M00_003_02_Tops", "制服ベスト (スカート, 長袖)" },
			{ "Model.M00.PartGroup.M00_004_01_Body", "素体 (フォーマル1)" },
			{ "Model.M00.PartGroup.M00_004_01_Bottoms", "ペンシルスカート" },
			{ "Model.M00.PartGroup.M00_004_01_Tops", "ミニTシャツ" },
			{ "Model.M00.PartGroup.M00_004_01_Shoes", "パンプス" },
			{ "Model.M00.PartGroup.M00_005_01_Body", "素体 (カジュアル1)" },
			{ "Model.M00.PartGroup.M00_005_01_Tops", "Tシャツ" },
			{ "Model.M00.PartGroup.M00_005_01_Shoes", "スニーカー" },
			{ "Model.M00.PartGroup.M00_006_01_Body", "素体 (カジュアル2)" },
			{ "Model.M00.PartGroup.M00_006_01_Tops", "パーカー" },
			{ "Model.M00.PartGroup.M00_006_01_Shoes", "バッシュ" },
			{ "Model.M00.PartGroup.M00_007_01_Body", "素体 (カジュアル3)" },
			{ "Model.M00.PartGroup.M00_007_01_Shoes", "ハイカットシューズ" },
			{ "Model.M00.PartGroup.M00_008_01_Body", "素体 (ロングコート)" },
			{ "Model.M00.PartGroup.M00_008_01_Tops", "ロングコート (ハイネック)" },
			{ "Model.M00.PartGroup.M00_008_02_Tops", "ロングコート (シャツ襟)" },
			{ "Model.M00.PartGroup.M00_008_03_Tops", "ロングコート (スタンドアウェーカラー)" },
			{ "Model.M00.PartGroup.M00_008_01_Bottoms", "ズボン (ロングコート)" },
			{ "Model.M00.PartGroup.M00_008_02_Bottoms", "ズボン (折り目なし)" },
			{ "Common.ClonedPostfix", " (編集済み)" },
			{ "GUI.AvatarEditor.HairEditor.ProceduralHairGroup", "プロシージャルグループ {0}" },
			{ "HairEditor.BrushHairGroup", "手描きグループ {0}" },
			{ "HairEditor.Hair.Hair", "ヘアー" },
		};

	/// <summary>
	/// English counterpart to jaDictionary. A key present in only one of the two tables translates
	/// under one culture and logs an unknown-key warning with "" under the other. Values containing
	/// {0}, such as the hair group labels, are format templates returned unformatted, so
	/// string.Format is left to the caller.
	/// </summary>
	internal static readonly IReadOnlyDictionary<string, string> enDictionary =
		new Dictionary<string, string>() {
			{ "Model.F00.ClothingSet.F00_000", "Base Model" },
			{ "Model.F00.ClothingSet.F00_001_01", "Uniform (Skirt)" },
			{ "Model.F00.ClothingSet.F00_002_01", "Dress" },
			{ "Model.F00.ClothingSet.F00_003_01", "Uniform (Pants)" },
			{ "Model.F00.ClothingSet.F00_004_01", "Formal 1" },
			{ "Model.F00.ClothingSet.F00_005_01", "Casual 1" },
			{ "Model.F00.ClothingSet.F00_006_01", "Casual 2" },
			{ "Model.F00.ClothingSet.F00_007_01", "Casual 3" },
			{ "Model.F00.ClothingSet.F00_008_01", "Long Coat" },
			{ "Model.F00.PartGroup.F00_Face", "Face" },
			{ "Model.F00.PartGroup.F00_000_00_Body", "Body" },
			{ "Model.F00.PartGroup.F00_001_01_Body", "Body (Uniform Skirt)" },
			{ "Model.F00.PartGroup.F00_001_01_AccessoryNeck", "Ribbon" },
			{ "Model.F00.PartGroup.F00_001_01_Bottoms", "Uniform Skirt" },
			{ "Model.F00.PartGroup.F00_001_01_Tops", "Uniform Vest (Short Sleeve)" },
			{ "Model.F00.PartGroup.F00_001_01_Shoes", "Loafers" },
			{ "Model.F00.PartGroup.F00_001_02_Tops", "Uniform Vest (Long Sleeve)" },
			{ "Model.F00.PartGroup.F00_002_01_Body", "Body (Dress)" },
			{ "Model.F00.PartGroup.F00_002_01_Tops", "Dress (Long Sleeve)" },
			{ "Model.F00.PartGroup.F00_002_02_Tops", "Dress (Half Sleeve)" },
			{ "Model.F00.PartGroup.F00_002_03_Tops", "Dress (Short Sleeve)" },
			{ "Model.F00.PartGroup.F00_002_04_Tops", "Dress (Pencil Skirt)" },
			{ "Model.F00.PartGroup.F00_002_01_Shoes", "Shoes (Dress)" },
			{ "Model.F00.PartGroup.F00_003_01_Body", "Body (Uniform Pants)" },
			{ "Model.F00.PartGroup.F00_003_01_AccessoryNeck", "Tie" },
			{ "Model.F00.PartGroup.F00_003_01_Bottoms", "Pants" },
			{ "Model.F00.PartGroup.F00_003_01_Tops", "Uniform Vest (Pants, Short Sleeve)" },
			{ "Model.F00.PartGroup.F00_003_01_Shoes", "Loafers (Pants)" },
			{ "Model.F00.PartGroup.F00_003_02_Tops", "Uniform Vest (Pants, Long Sleeve)" },
			{ "Model.F00.PartGroup.F00_004_01_Body", "Body (Formal 1)" },
			{ "Model.F00.PartGroup.F00_004_01_Bottoms", "Pencil Skirt" },
			{ "Model.F00.PartGroup.F00_004_01_Tops", "Mini T-Shirt" },
			{ "Model.F00.PartGroup.F00_004_01_Shoes", "Heels" },
			{ "Model.F00.PartGroup.F00_005_01_Body", "Body (Casual 1)" },
			{ "Model.F00.PartGroup.F00_005_01_Tops", "T-Shirt" },
			{ "Model.F00.PartGroup.F00_005_01_Shoes", "Sneakers" },
			{ "Model.F00.PartGroup.F00_006_01_Body", "Body (Casual 2)" },
			{ "Model.F00.PartGroup.F00_006_01_Tops", "Hoodie" },
			{ "Model.F00.PartGroup.F00_006_01_Shoes", "Basketball Sneakers" },
			{ "Model.F00.PartGroup.F00_007_01_Body", "Body (Casual 3)" },
			{ "Model.F00.PartGroup.F00_007_01_Shoes", "High Cut Sneakers" },
			{ "Model.F00.PartGroup.F00_008_01_Bottoms", "Pants (Long Coat)" },
			{ "Model.F00.PartGroup.F00_008_02_Bottoms", "Pants (No Crease)" },
			{ "Model.F00.PartGroup.F00_008_01_Body", "Body (Long Coat)" },
			{ "Model.F00.PartGroup.F00_008_01_Tops", "Long Coat (High Neck)" },
			{ "Model.F00.PartGroup.F00_008_02_Tops", "Long Coat (Shirt Collar)" },
			{ "Model.F00.PartGroup.F00_008_03_Tops", "Long Coat (Stand-up Collar)" },
			{ "Model.M00.ClothingSet.M00_000", "Base Model" },
			{ "Model.M00.ClothingSet.M00_001_01", "Uniform (Pants)" },
			{ "Model.M00.ClothingSet.M00_002_01", "Dress" },
			{ "Model.M00.ClothingSet.M00_003_01", "Uniform (Skirt)" },
			{ "Model.M00.ClothingSet.M00_004_01", "Formal 1" },
			{ "Model.M00.ClothingSet.M00_005_01", "Casual 1" },
			{ "Model.M00.ClothingSet.M00_006_01", "Casual 2" },
			{ "Model.M00.ClothingSet.M00_007_01", "Casual 3" },
			{ "Model.M00.ClothingSet.M00_008_01", "Long Coat" },
			{ "Model.M00.PartGroup.M00_Face", "Face" },
			{ "Model.M00.PartGroup.M00_000_00_Body", "Body" },
			{ "Model.M00.PartGroup.M00_001_01_Body", "Body (Uniform)" },
			{ "Model.M00.PartGroup.M00_001_01_AccessoryNeck", "Tie" },
			{ "Model.M00.PartGroup.M00_001_01_Bottoms", "Uniform Pants" },
			{ "Model.M00.PartGroup.M00_001_01_Tops", "Uniform Vest (Short Sleeve)" },
			{ "Model.M00.PartGroup.M00_001_01_Shoes", "Loafers" },
			{ "Model.M00.PartGroup.M00_001_02_Tops", "Uniform Vest (Long Sleeve)" },
			{ "Model.M00.PartGroup.M00_002_01_Body", "Body (Dress)" },
			{ "Model.M00.PartGroup.M00_002_01_Tops", "Dress (Long Sleeve)" },
			{ "Model.M00.PartGroup.M00_002_02_Tops", "Dress (Half Sleeve)" },
			{ "Model.M00.PartGroup.M00_002_03_Tops", "Dress (Short Sleeve)" },
			{ "Model.M00.PartGroup.M00_002_04_Tops", "Dress (Pencil Skirt)" },
			{ "Model.M00.PartGroup.M00_002_01_Shoes", "Shoes (Dress)" },
			{ "Model.M00.PartGroup.M00_003_01_Body", "Body (Uniform Skirt)" },
			{ "Model.M00.PartGroup.M00_003_01_AccessoryNeck", "Ribbon" },
			{ "Model.M00.PartGroup.M00_003_01_Bottoms", "Uniform Skirt" },
			{ "Model.M00.PartGroup.M00_003_01_Tops", "Uniform Vest (Skirt, Short Sleeve)" },
			{ "Model.M00.PartGroup.M00_003_01_Shoes", "Loafers" },
			{ "Model.M00.PartGroup.M00_003_02_Tops", "Uniform Vest (Skirt, Long Sleeve)" },
			{ "Model.M00.PartGroup.M00_004_01_Body", "Body (Formal 1)" },
			{ "Model.M00.PartGroup.M00_004_01_Bottoms", "Pencil Skirt" },
			{ "Model.M00.PartGroup.M00_004_01_Tops", "Mini T-Shirt" },
			{ "Model.M00.PartGroup.M00_004_01_Shoes", "Heels" },
			{ "Model.M00.PartGroup.M00_005_01_Body", "Body (Casual 1)" },
			{ "Model.M00.PartGroup.M00_005_01_Tops", "T-Shirt" },
			{ "Model.M00.PartGroup.M00_005_01_Shoes", "Sneakers" },
			{ "Model.M00.PartGroup.M00_006_01_Body", "Body (Casual 2)" },
			{ "Model.M00.PartGroup.M00_006_01_Tops", "Hoodie" },
			{ "Model.M00.PartGroup.M00_006_01_Shoes", "Basketball Sneakers" },
			{ "Model.M00.PartGroup.M00_007_01_Body", "Body (Casual 3)" },
			{ "Model.M00.PartGroup.M00_007_01_Shoes", "High Cut Sneakers" },
			{ "Model.M00.PartGroup.M00_008_01_Body", "Body (Long Coat)" },
			{ "Model.M00.PartGroup.M00_008_01_Bottoms", "Pants (Long Coat)" },
			{ "Model.M00.PartGroup.M00_008_02_Bottoms", "Pants (No Crease)" },
			{ "Model.M00.PartGroup.M00_008_01_Tops", "Long Coat (High Neck)" },
			{ "Model.M00.PartGroup.M00_008_02_Tops", "Long Coat (Shirt Collar)" },
			{ "Model.M00.PartGroup.M00_008_03_Tops", "Long Coat (Stand-up Collar)" },
			{ "Common.ClonedPostfix", "(Edited)" },
			{ "GUI.AvatarEditor.HairEditor.ProceduralHairGroup", "Procedural Group {0}" },
			{ "HairEditor.BrushHairGroup", "Freehand Group {0}" },
			{ "HairEditor.Hair.Hair", "Hair" },
		};

}

}
}
}
}
