/*
 * Converts the DNA name/value arrays of a Beta VRoid file into the V1 parameter dictionary used to
 * build a BaseBody SourceData. Convert gathers body and face DNA into one dictionary, picks a
 * ParameterConverter by the file's modelType, and wraps that converter's ConvertBetaToV1 result in
 * a SourceData. Each ParameterConverter is built once in the static constructor from a table of
 * opposing parameter pairs, excluded keys, V1 default offsets and per-key Adjustments. Its
 * constructor turns these into per-key scale coefficients and cross-parameter terms, which
 * ConvertBetaToV1 applies in a fixed order: offsetting, pair netting, cross terms, netting again,
 * scaling and exclusion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using CyveZo.Common.Json;
using CyveZo.Common.VRoidFileModelData.Beta;
using CyveZo.TransferableGenerator.Definition;
using CyveZo.TransferableGenerator.InputDatas;
using static CyveZo.TransferableGenerator.SpecificCollectionGenerators.BaseBody;

namespace CyveZo.TransferableGenerator.InputDataConverters
{
	/// <summary>
	/// Holds no mutable state of its own: both model-type converters are created once in the static
	/// constructor and shared by every Convert call.
	/// </summary>
	public static class BetaVRoidFileToBaseBodyConverter
	{
		/// <summary>
		/// Betaのパラメータを変換した際に最終的に到達させる値と、付随して適用する調整をまとめたクラス
		/// </summary>
		internal class Adjustment
		{
			/// <summary>
			/// Parameter whose scale coefficient is derived from FinalValue; it is also the source
			/// key of every entry in SubAdjustments.
			/// </summary>
			public readonly string Key;

			/// <summary>
			/// Value the parameter should reach when its Beta value is 1. ParameterConverter
			/// subtracts any default offset from it, so an offset of 0.3 with a FinalValue of 2.2
			/// gives a coefficient of 1.9.
			/// </summary>
			public readonly float FinalValue;

			/// <summary>
			/// Each (key, value) entry adds this adjustment's Beta value, times the value, onto
			/// another V1 key. The shorter constructor passes an empty array rather than null, so
			/// the SelectMany in ParameterConverter can always enumerate it.
			/// </summary>
			public readonly (string key, float value)[] SubAdjustments;

			/// <param name="key">調整を適用する対象のパラメータのキー</param>
			/// <param name="finalValue">このパラメータで辿り着く目標値</param>
			public Adjustment(string key, float finalValue)
				: this(key, finalValue, Array.Empty<(string key, float value)>())
			{
			}

			/// <param name="key">調整を適用する対象のパラメータのキー</param>
			/// <param name="finalValue">このパラメータで辿り着く目標値</param>
			/// <param name="subAdjustments">この調整を適用する際に付随して適用する調整</param>
			public Adjustment(string key, float finalValue, params (string key, float value)[] subAdjustments)
			{
				this.Key = key;
				this.FinalValue = finalValue;
				this.SubAdjustments = subAdjustments;
			}
		}

		/// <summary>
		/// <see cref="CyveZo.TransferableGenerator.InputDatas.BetaVRoidFileInputData"/>に含まれるDnaをV1のSourceDataに変換するクラス
		/// </summary>
		internal class ParameterConverter
		{
			/// <summary>
			/// 相反するパラメータのペアと、その比率を保管している変数
			/// </summary>
			private readonly (string, string, float)[] _betaPairs;

			/// <summary>
			/// V1のパラメータの基準値を格納するDictionary
			/// <br/>パラメータ名をキーとする
			/// </summary>
			private readonly IReadOnlyDictionary<string, float> _v1DefaultOffsets;

			/// <summary>
			/// (調整元のパラメータ名, 影響を受けるV1のパラメータ名, 係数)
			/// </summary>
			private readonly (string, string, float)[] _v1DependentParameterAndCoefficients;

			/// <summary>
			/// BetaからV1への変換時にパラメータごとに掛ける係数
			/// </summary>
			private readonly IReadOnlyDictionary<string, float> _betaToV1Coefficients;

			/// <summary>
			/// パラメータごとの調整
			/// </summary>
			internal readonly IReadOnlyCollection<Adjustment> Adjustments;

			/// <summary>
			/// 最終的なV1のパラメータから除外するキー
			/// </summary>
			internal readonly IReadOnlyCollection<string> ExclusionKeys;

			/// <param name="betaPairs">
			/// <see cref="_betaPairs"/>
			/// </param>
			/// <param name="exclusionKeys">
			/// <see cref="ExclusionKeys"/>
			/// </param>
			/// <param name="v1DefaultOffsets">
			/// <see cref="_v1DefaultOffsets"/>
			/// </param>
			/// <param name="adjustments">
			/// <see cref="Adjustments"/>
			/// </param>
			public ParameterConverter((string, string, float)[] betaPairs, string[] exclusionKeys, IReadOnlyDictionary<string, float> v1DefaultOffsets, Adjustment[] adjustments)
			{
				this.Adjustments = adjustments;
				this.ExclusionKeys = exclusionKeys;

				this._betaPairs = betaPairs;

				this._v1DefaultOffsets = v1DefaultOffsets;

				// First pass: coefficient = FinalValue minus the key's default offset, or 0 when
				// there is none. ConvertBetaToV1 computes (beta + offset / coefficient) *
				// coefficient = beta * coefficient + offset, so for F00 eyePosOut a Beta value of
				// 1 gives 1.9 + 0.3 = 2.2, the FinalValue, before pair netting.
				var betaToV1Coefficients = new Dictionary<string, float>();
				foreach (var adjustment in adjustments)
				{
					this._v1DefaultOffsets.TryGetValue(adjustment.Key, out var offset);
					var coefficient = adjustment.FinalValue - offset;
					// A coefficient at or below zero is logged and replaced by float.Epsilon,
					// keeping it positive for the later division of the offset by the coefficient.
					if (coefficient <= 0)
					{
						Debug.LogErrorFormat("Invalid calculated coefficient for {0}: {1} - {2} = {3}", adjustment.Key, adjustment.FinalValue, offset, coefficient);
						coefficient = float.Epsilon;
					}
					betaToV1Coefficients[adjustment.Key] = coefficient;
				}

				// Second pass: when the key's pair partner carries a default offset,
				// CombineBetaPairs subtracts that offset, through the pair ratio, from this key,
				// so the coefficient is enlarged to make up for it. Coefficients are rewritten in
				// place while looping, so a partner that appears earlier in the list has already
				// been given its second-pass value when it is read.
				foreach (var adjustment in adjustments)
				{
					string key_to_check = null; //pairの片割れ
					var ratio = 1f; //pairの比率
					// Only the first pair naming the key is used, and B is tested before A within
					// each pair. The B side uses the inverse ratio because CombineBetaPairs
					// removes left / ratio from the right key but right * ratio from the left key.
					foreach (var (key_A, key_B, basicRatio) in betaPairs)
					{
						if (key_B == adjustment.Key)
						{
							key_to_check = key_A;
							ratio = 1f / basicRatio; //B側の場合は比率も逆数に
							break;
						}

						if (key_A == adjustment.Key)
						{
							key_to_check = key_B;
							ratio = basicRatio;
							break;
						}
					}

					//ペアの片割れの基準値による影響を加味して係数を算出
					if (key_to_check != null && v1DefaultOffsets.TryGetValue(key_to_check, out var defaultOffset))
					{
						if (!betaToV1Coefficients.TryGetValue(key_to_check, out var adjusting_defaultOffset))
						{
							adjusting_defaultOffset = 1;
						}

						// Example for F00 eyePosDown: its partner eyePosUp has offset 0.15, ratio
						// 0.62 and coefficient 1.0, so 1.15 / (1 - 0.15 / 1.0 * 0.62) = 1.15 /
						// 0.907 ≈ 1.268.
						var beta_to_v1 = adjustment.FinalValue / (1 - (defaultOffset / adjusting_defaultOffset * ratio));
						//分母ゼロの検知
						if (float.IsNaN(beta_to_v1) || float.IsInfinity(beta_to_v1))
						{
							// A zero denominator gives infinity or NaN; the key then keeps its
							// first-pass coefficient.
							Debug.LogErrorFormat("Invalid calculated coefficient for {0}: {1}", adjustment.FinalValue, beta_to_v1);
							continue;
						}

						betaToV1Coefficients[adjustment.Key] = beta_to_v1;
					}
				}

				_betaToV1Coefficients = betaToV1Coefficients;

				// Builds the cross terms as (adjustment key, target key, amount), using the
				// coefficients from both passes above. The adjustment key is read from the Beta
				// values and the amount is added to the target in ConvertBetaToV1.
				_v1DependentParameterAndCoefficients = adjustments.SelectMany(adjustment => adjustment.SubAdjustments.Select(subAdjustment =>
				{
					// A target with its own default offset has that offset subtracted from the
					// amount; F00 eyeSizeY's ("eyePosOut", 0.25) becomes 0.25 - 0.3 = -0.05.
					if (v1DefaultOffsets.TryGetValue(subAdjustment.key, out var offset))
					{
						return (adjustment.Key, subAdjustment.key, subAdjustment.value - offset);
					}

					//オフセットを演算する場合はペアの比率を加味する
					string key_to_check = null; //pairの片割れ
					var ratio = 1f; //pairの比率
					foreach (var (key_A, key_B, basicRatio) in betaPairs)
					{
						if (key_B == subAdjustment.key)
						{
							key_to_check = key_A;
							ratio = 1f / basicRatio; //B側の場合は比率も逆数に
							break;
						}

						if (key_A == subAdjustment.key)
						{
							key_to_check = key_B;
							ratio = basicRatio;
							break;
						}
					}

					// Without a pair partner that has a default offset, the amount is kept
					// unchanged.
					if (key_to_check == null || !v1DefaultOffsets.TryGetValue(key_to_check, out var v1DefaultOffset))
					{
						return (adjustment.Key, subAdjustment.key, subAdjustment.value);
					}

					// defaultOffset here holds the target key's coefficient, and the next lookup
					// holds the partner's coefficient; both fall back to 1.
					if (!betaToV1Coefficients.TryGetValue(subAdjustment.key, out var defaultOffset))
					{
						defaultOffset = 1;
					}

					if (!betaToV1Coefficients.TryGetValue(key_to_check, out var adjusting_v1DefaultOffset))
					{
						adjusting_v1DefaultOffset = 1;
					}

					// The partner's offset before scaling (offset / partner coefficient) times the
					// ratio is what CombineBetaPairs removes from the target, and scaling by the
					// target's coefficient brings it to V1 scale. For F00 eyePosDown's
					// ("eyePosIn", 0.05): 0.3 / 1.9 * 0.5 ≈ 0.0789, times eyePosIn's coefficient ≈
					// 1.031, gives 0.05 + 0.0814 ≈ 0.131.
					var beta_to_v1 = (v1DefaultOffset / adjusting_v1DefaultOffset * ratio) * defaultOffset;

					return (adjustment.Key, subAdjustment.key, subAdjustment.value + beta_to_v1);
				})).ToArray();
			}

			/// <summary>
			/// Leaves the input untouched, since both working dictionaries are copies. Keys that
			/// are read but absent count as 0. Every key named by an offset, a pair or a
			/// coefficient is present in the result unless it is excluded.
			/// </summary>
			public Dictionary<string, float> ConvertBetaToV1(IReadOnlyDictionary<string, float> betaReadOnlyDictionary)
			{
				//beta dictionaryのキーと値をコピー
				Dictionary<string, float> v1Dictionary = betaReadOnlyDictionary.ToDictionary(x => x.Key, y => y.Value);

				//基準値を加算
				foreach (var defaultOffsetPair in _v1DefaultOffsets)
				{
					// The offset is divided by the key's coefficient so that the final scaling
					// step multiplies it back to the plain offset. Keys without a coefficient get
					// the offset as it is, so F00 faceFemale becomes its Beta value + 1 and is
					// never scaled.
					if (!_betaToV1Coefficients.TryGetValue(defaultOffsetPair.Key, out var coef))
					{
						coef = 1f;
					}

					v1Dictionary.TryGetValue(defaultOffsetPair.Key, out var current);
					v1Dictionary[defaultOffsetPair.Key] = current + defaultOffsetPair.Value / coef;
				}

				// Nets each opposing pair, offsets included, so that at least one side of each
				// pair is 0.
				CombineBetaPairs(v1Dictionary);

				//付随する調整の計算には基準値を加算していないBetaの値を使う
				Dictionary<string, float> betaDictionary = betaReadOnlyDictionary.ToDictionary(x => x.Key, y => y.Value);

				// Cross terms use Beta values netted across pairs in the same way but carrying no
				// offsets, so no offset is carried into another key through a cross term.
				CombineBetaPairs(betaDictionary);
				foreach (var (subAdjustKey, findMappingKey, coef) in _v1DependentParameterAndCoefficients)
				{
					if (!_betaToV1Coefficients.TryGetValue(findMappingKey, out var mappingKey_coef))
					{
						mappingKey_coef = 1;
					}

					betaDictionary.TryGetValue(subAdjustKey, out var subAdjustKey_betaVal);

					v1Dictionary.TryGetValue(findMappingKey, out var v1Value);
					// The amount is divided by the target's coefficient so that the final scaling
					// leaves Beta value × amount. Apart from the pair netting in between, an F00
					// eyeSizeY of 1 adds -0.05 / 1.9 here, and the ×1.9 scaling turns it into
					// -0.05 on eyePosOut.
					v1Dictionary[findMappingKey] = v1Value + (subAdjustKey_betaVal * coef / mappingKey_coef);
				}

				// Cross terms can make both sides of a pair nonzero again, so the pairs are netted
				// a second time before scaling.
				CombineBetaPairs(v1Dictionary);

				// Scales only keys that have a coefficient; a key missing from the dictionary is
				// added with value 0.
				foreach (var coefficientPair in _betaToV1Coefficients)
				{
					v1Dictionary.TryGetValue(coefficientPair.Key, out var value);
					v1Dictionary[coefficientPair.Key] = value * coefficientPair.Value;
				}

				//使わないパラメータを排除
				foreach (var key in ExclusionKeys)
				{
					// Runs last, so excluded keys such as figureHeight still feed cross terms and
					// pair netting before they are dropped.
					v1Dictionary.Remove(key);
				}

				return v1Dictionary;
			}

			/// <summary>
			/// Nets pairs in array order, counting one unit of the right key as ratio units of the
			/// left key. With ratio 2, left 0.5 and right 0.2 give 0.5 &gt; 0.4, so left becomes
			/// 0.1 and right 0. Left 0.3 and right 0.2 give right 0.2 - 0.15 = 0.05 and left 0.
			/// Equal sides fall to the else branch and both become 0. Missing keys read as 0 and
			/// are then written, so both keys of every pair exist afterwards.
			/// </summary>
			private void CombineBetaPairs(IDictionary<string, float> dictionary)
			{
				foreach (var (leftKey, rightKey, ratio) in _betaPairs)
				{
					dictionary.TryGetValue(leftKey, out var left);
					dictionary.TryGetValue(rightKey, out var right);
					if (left > right * ratio)
					{
						dictionary[leftKey] = left - right * ratio;
						dictionary[rightKey] = 0;
					}
					else
					{
						dictionary[rightKey] = right - left / ratio;
						dictionary[leftKey] = 0;
					}
				}
			}
		}

		/// <summary>
		/// Keyed by the Beta file's modelType string. Convert uses the indexer, so only the
		/// registered types F00 and M00 can be converted.
		/// </summary>
		internal static readonly IReadOnlyDictionary<string, ParameterConverter> ParameterConverters;

		/// <summary>
		/// Each converter receives, in order, its opposing pairs (left, right, ratio), the keys to
		/// drop from the output, the V1 default offsets and the adjustments. The order of the
		/// adjustments matters, because the second coefficient pass reads partner coefficients that
		/// earlier entries may already have rewritten.
		/// </summary>
		static BetaVRoidFileToBaseBodyConverter()
		{
			ParameterConverters = new Dictionary<string, ParameterConverter>
			{
				{
					"F00", new ParameterConverter(new[]
					{
						("eyeIrisScaleXShrink", "eyeIrisScaleXMag", 0.520f),
						("eyeIrisScaleYShrink", "eyeIrisScaleYMag", 0.780f),
						("gazeDownward", "gazeUpward", 1.120f),
						("gazeInside", "gazeOutside", 3.570f),
						("eyeSizeXShrink", "eyeSizeX", 0.900f),
						("eyeSizeYShrink", "eyeSizeY", 2.440f),
						("eyePosDown", "eyePosUp", 0.620f),
						("eyePosIn", "eyePosOut", 0.500f),
						("eyeInsideDown", "eyeInsideUp", 1.000f),
						("eyeOutsideDown", "eyeOutsideUp", 1.000f),
						("eyebrowRise", "eyebrowDrooping", 1.000f),
						("eyebrowDown", "eyebrowUp", 1.790f),
						("eyebrowGather", "eyebrowSeparate", 0.700f),
						("noseDown", "noseUp", 1.280f),
						("mouthNarrow", "mouthWide", 3.230f),
						("mouthDown", "mouthUp", 0.850f),
						("mouthCornerDown", "mouthCornerUp", 1.000f),
						("earScaleShrink", "earScaleMag", 2.440f),
						("earTipDown", "earTipUp", 1.000f),
						("facelineDown", "facelineUp", 1.000f),
						("figureHeight", "figureSlender", 0.300f),
						("headScaleShrink", "headScaleMag", 8.330f),
						("headNarrow", "headWide", 1.000f),
						("sinciputDown", "sinciputUp", 0.350f),
						("neckShort", "neckLong", 1.470f),
						("shoulderNarrow", "shoulderBroad", 1.000f),
						("bustScaleShrink", "bustScaleMag", 0.65f),
						("bustDown", "bustUp", 1.560f),
						("bustClose", "bustOpen", 0.780f),
						("armShort", "armLong", 0.960f),
						("fingerThin", "fingerThick", 1.000f),
						("handScaleShrink", "handScaleMag", 3.570f),
						("waistShort", "waistLong", 0.800f),
						("waistScaleShrink", "waistScaleMag", 1.330f),
						("legShort", "legLong", 0.570f),
						("footScaleShrink", "footScaleMag", 2.000f)
					},
					new[]
					{
						"figureHeight", "figureSlender"
					},
					new Dictionary<string, float>
					{
						{"faceFemale", 1f},
						{"eyePosUp", 150.0f * 0.001f},
						{"eyePosOut", 300.0f * 0.001f},
						{"eyebrowUp", 75.0f * 0.001f},
						{"baseFemale", 1f},
						{"eyebrowForward", 0.4f},
						{"eyebrowRotateOuter", 0.2f}
					}, new[]
					{
						new Adjustment("eyeInsideDown", 1.7f),
						new Adjustment("eyeOutsideUp", 1.0f, ("eyeCenterUp", -1f)),
						new Adjustment("eyeCenterDown", 1.0f * 0.9f),
						new Adjustment("eyeCenterUp", 1.0f * 1.3f),
						new Adjustment("eyePosDown", 1.15f, ("eyePosIn", 0.05f)),
						new Adjustment("eyePosUp", 1.15f),
						new Adjustment("eyePosIn", 0.95f),
						new Adjustment("eyePosOut", 2.2f),
						new Adjustment("eyeSizeY", 1.0f, ("eyePosOut", 0.25f)),
						new Adjustment("gazeUpward", 0.8f),
						new Adjustment("gazeDownward", 0.8f),
						new Adjustment("gazeInside", 0.8f),
						new Adjustment("gazeOutside", 0.9f),
						new Adjustment("eyebrowDrooping", 1.0f, ("eyebrowUp", 0.1f), ("eyebrowSeparate", 0.05f)),
						new Adjustment("eyebrowRise", 1.0f, ("eyebrowUp", 0.06f), ("eyebrowSeparate", 0.2f)),
						new Adjustment("eyebrowDown", 0.95f),
						new Adjustment("eyebrowUp", 1.05f, ("eyebrowRise", 0.15f)),
						new Adjustment("eyebrowGather", 0.95f),
						new Adjustment("eyebrowSeparate", 1f, ("eyebrowRise", 0.1f), ("eyebrowUp", 0.1f)),
						new Adjustment("noseDown", 1, ("noseSmall", 0.2f), ("noseWholeDown", 0.5f), ("noseBottomBackward", 0.5f)),
						new Adjustment("noseUp", 0.9f, ("noseCurve", 0.6f), ("noseBottomUp", 0.5f), ("noseBottomBackward", 0.5f)),
						new Adjustment("mouthDown", 1.3f),
						new Adjustment("mouthUp", 1.5f),
						new Adjustment("mouthNarrow", 0.7f),
						new Adjustment("mouthWide", 1.65f, ("mouthUp", 0.09f), ("mouthCornerUp", 0.2f)),
						new Adjustment("earTipUp", 1.0f, ("earTipWide", 0.04f)),
						new Adjustment("earTipWide", 1.05f),
						new Adjustment("earTipDown", 1.0f, ("earTipWide", 0.07f)),
						new Adjustment("facelineDown", 2.0f),
						new Adjustment("facelineUp", 0.3f),
						new Adjustment("chinSlim", 0.8f, ("facelineDown", 0.6f)),
						new Adjustment("chinRoundness", 0.8f, ("facelineDown", 1f)),
						new Adjustment("figureHeight", 1f, ("figureHeightFemale", 0.855f), ("shoulderBroad", 0.5f)),
						new Adjustment("figureSlender", 1f, ("headScaleMag", 0.01f), ("neckLong", 0.5f), ("bustScaleShrink2", 1f), ("waistLong", 0.15f),
							("waistScaleMag", 0.18f), ("legLong", 0.83f)),
						new Adjustment("sinciputDown", 1.8f),
						new Adjustment("sinciputUp", 0.7f),
						new Adjustment("headScaleMag", 1.05f, ("neckLong", 0.08f)),
						new Adjustment("neckShort", 0.7f),
						new Adjustment("neckLong", 1.6f),
						new Adjustment("armLong", 1.3f),
						new Adjustment("handScaleShrink", 1.0f, ("armLong", 0.02f)),
						new Adjustment("handScaleMag", 0.9f, ("armLong", 0.02f)),
						new Adjustment("waistShort", 1.2f),
						new Adjustment("waistLong", 0.95f),
						new Adjustment("legShort", 0.94f),
						new Adjustment("legLong", 1.3f),
					})
				},
				{
					"M00", new ParameterConverter(new[]
					{
						("eyeIrisScaleXShrink", "eyeIrisScaleXMag", 0.81f),
						("eyeIrisScaleYShrink", "eyeIrisScaleYMag", 0.58f),
						("gazeDownward", "gazeUpward", 0.52f),
						("gazeInside", "gazeOutside", 1.82f),
						("eyeSizeXShrink", "eyeSizeX", 0.5f),
						("eyeSizeYShrink", "eyeSizeY", 0.59f),
						("eyePosDown", "eyePosUp", 0.66f),
						("eyePosIn", "eyePosOut", 0.5f),
						("eyeInsideDown", "eyeInsideUp", 1.0f),
						("eyeOutsideDown", "eyeOutsideUp", 0.47f),
						("eyebrowRise", "eyebrowDrooping", 1.54f),
						("eyebrowDown", "eyebrowUp", 2.63f),
						("eyebrowGather", "eyebrowSeparate", 1.25f),
						("noseDown", "noseUp", 1.49f),
						("noseSmall", "noseBig", 0.89f),
						("noseBottomDown", "noseBottomUp", 1f),
						("mouthNarrow", "mouthWide", 0.78f),
						("mouthDown", "mouthUp", 0.79f),
						("mouthCornerDown", "mouthCornerUp", 0.75f),
						("earScaleShrink", "earScaleMag", 2.44f),
						("earTipDown", "earTipUp", 1.0f),
						("facelineDown", "facelineUp", 0.65f),
						("facelineBackward", "facelineForward", 2.5f),
						("chinTipDown", "chinTipUp", 0.71f),
						("chinSharp", "chinRound", 1f),
						("sinciputDown", "sinciputUp", 0.92f),
						("figureHeight", "figureSlender", 0.58f),
						("headScaleShrink", "headScaleMag", 8.33f),
						("neckShort", "neckLong", 0.62f),
						("headNarrow", "headWide", 1f),
						("shoulderNarrow", "shoulderBroad", 1.11f),
						("armShort", "armLong", 0.56f),
						("handScaleShrink", "handScaleMag", 3.57f),
						("fingerThin", "fingerThick", 1.25f),
						("waistShort", "waistLong", 0.3f),
						("legShort", "legLong", 0.32f),
						("footScaleShrink", "footScaleMag", 2f)
					}, new[]
					{
						"figureHeight", "figureSlender", "eyeOutsideDown"
					}, new Dictionary<string, float>
						{
							{"faceMale", 1f},
							{"eyePosDown", 0.01f},
							{"eyePosIn", 0.05f},
							{"eyebrowDown", 0.05f},
							{"baseMale", 1f},
							{ "neckShort", 0.08f }
						}, new[]
						{
							new Adjustment("eyeInsideDown", 2.0f),
							new Adjustment("eyeInsideUp", 1.2f, ("eyeCenterDown", 0.35f), ("eyeOutsideDown", 0.2f)),
							new Adjustment("eyeOutsideDown", 1f, ("eyeDrooping", 1f)),
							new Adjustment("eyeOutsideUp", 1f, ("eyeCenterDown", 0.05f)),
							new Adjustment("eyeCenterDown", 1.7f),
							new Adjustment("eyeCenterUp", 3f, ("eyeRotateInner", 0.45f), ("eyeInsideUp", 1f), ("eyeOutsideDown", 0.6f), ("eyelidStraightLower", 0.2f)),
							new Adjustment("eyePosDown", 0.8f, ("eyePosIn", 0.15f)),
							new Adjustment("eyePosUp", 0.65f),
							new Adjustment("eyePosOut", 1.8f),
							new Adjustment("eyeSizeYShrink", 2.5f, ("eyePosIn", 0.4f)),
							new Adjustment("eyeSizeY", 0.63f),
							new Adjustment("eyeSizeXShrink", 1.1f),
							new Adjustment("eyeSizeX", 0.4f),
							new Adjustment("eyeIrisScaleXShrink", 1f, ("gazeOutside", 0.035f)),
							new Adjustment("eyeIrisScaleXMag", 1.5f),
							new Adjustment("eyeIrisScaleYShrink", 0.4f),
							new Adjustment("eyeIrisScaleYMag", 1.2f),
							new Adjustment("gazeDownward", 1.15f),
							new Adjustment("gazeUpward", 0.5f),
							new Adjustment("gazeInside", 1.4f),
							new Adjustment("gazeOutside", 0.85f),
							new Adjustment("eyebrowDrooping", 0.9f, ("eyebrowDown", 0.08f), ("eyebrowGather", 0.06f)),
							new Adjustment("eyebrowRise", 1f, ("eyebrowDown", 0.08f), ("eyebrowGather", 0.06f)),
							new Adjustment("eyebrowDown", 0.58f),
							new Adjustment("eyebrowUp", 0.65f),
							new Adjustment("eyebrowGather", 1f, ("eyebrowDown", 0.065f)),
							new Adjustment("eyebrowSeparate", 1.6f, ("eyebrowRise", 0.05f)),
							new Adjustment("noseWide", 1f, ("noseWingWide", 1.5f)),
							new Adjustment("noseDown", 1f, ("noseCurve", 0.5f), ("noseWholeDown", 1f), ("noseBottomUp", 0.6f), ("noseBottomBackward", 1f)),
							new Adjustment("noseUp", 1.1f, ("noseSmall", 0.25f), ("noseBottomUp", 1f), ("noseBottomBackward", 0.1f)),
							new Adjustment("noseSmall", 1.6f, ("noseRootLow", 0.5f), ("noseCurve", 0.6f), ("noseBottomUp", 0.7f), ("noseBottomBackward", 0.3f)),
							new Adjustment("noseBig", 1f, ("noseDown", 0.59f), ("noseCurve", -0.3f), ("noseWholeUp", 0.3f), ("noseBottomDown", 1f), ("noseBottomBackward", 1.6f)),
							new Adjustment("mouthDown", 0.9f),
							new Adjustment("mouthNarrow", 2.1f, ("mouthUp", 0.08f), ("mouthCornerDown", 0.1f)),
							new Adjustment("mouthWide", 0.85f, ("mouthUp", 0.08f), ("mouthCornerUp", 0.2f)),
							new Adjustment("mouthCornerDown", 1f, ("mouthNarrow", 0.08f)),
							new Adjustment("mouthCornerUp", 1.5f, ("mouthNarrow", 0.08f)),
							new Adjustment("earScaleShrink", 0.6f),
							new Adjustment("earScaleMag", 1f, ("earTipWide", 0.03f)),
							new Adjustment("earTipUp", 1.05f),
							new Adjustment("earTipDown", 0.95f, ("earTipWide", 0.05f)),
							new Adjustment("chinRound", 1f, ("chinUp", 0.16f)),
							new Adjustment("mandibleSize", 1f, ("facelineUp", 0.6f)),
							new Adjustment("figureHeight", 1f, ("figureHeightMale", 0.5f), ("figureHeightFemale", 0.615f)),
							new Adjustment("figureSlender", 1f, ("figureSlenderMale", 0.88f), ("headScaleMag", 0.025f), ("neckShort", 0.12f), ("shoulderNarrow", 0.6f),("armLong", 0.15f),("handScaleShrink", 0.6f)),
							new Adjustment("sinciputDown", 1.2f),
							new Adjustment("sinciputUp", 2.1f),
							new Adjustment("headScaleMag", 0.95f, ("neckLong", 0.1f)),
							new Adjustment("neckShort", 0.85f),
							new Adjustment("neckLong", 0.6f),
							new Adjustment("armShort", 0.6f),
							new Adjustment("armLong", 0.5f),
							new Adjustment("waistShort", 1.9f),
							new Adjustment("waistLong", 0.55f),
							new Adjustment("legShort", 1.1125f, ("waistLong", 0.75f)),
							new Adjustment("legLong", 0.8f)
						})
				}
			};
		}

		/// <summary>
		/// Expects inputData to be a BetaVRoidFileInputData; any other type fails at the cast.
		/// bundleContext, inputDataConvertArgs and transferableGroupDef are not used.
		/// </summary>
		public static InputDataConverter.Result<ISourceData> Convert(BundleContext bundleContext, IInputData inputData, IInputDataConvertArgs inputDataConvertArgs, ITransferableGroupDef transferableGroupDef)
		{
			var betaInputData = (BetaVRoidFileInputData) inputData;
			BetaVRoidFile betaVRoidFile = betaInputData.BetaVRoidFile;

			var parameters = new Dictionary<string, float>();
			//bodyとfaceのDnaを取得
			GetParameters(parameters, betaVRoidFile.bodyJsonObject);
			// Face DNA is read after body DNA, so a name present in both keeps the face value.
			GetParameters(parameters, betaVRoidFile.faceJsonObject);

			// Throws KeyNotFoundException for any modelType without a registered converter.
			ParameterConverter parameterConverter = ParameterConverters[betaVRoidFile.modelType];

			var convertedParams = parameterConverter.ConvertBetaToV1(parameters);

			// The converted parameters fill the first dictionary; the second is left empty.
			var sourceData = new SourceData(convertedParams, new Dictionary<string, float>());

			return new InputDataConverter.Result<ISourceData>(sourceData, null);
		}

		/// <summary>
		/// Reads the parallel DnaNames and DnaValues arrays of one JSON object into parameters,
		/// overwriting any existing entry with the same name.
		/// </summary>
		private static void GetParameters(Dictionary<string, float> parameters, JsonObject jsonObject)
		{
			JsonObject nameObject = jsonObject["DnaNames"];
			JsonObject valueObject = jsonObject["DnaValues"];
			// On a length mismatch only a warning is logged; the extra entries of the longer array
			// are ignored.
			if (nameObject.CollectionCount != valueObject.CollectionCount)
			{
				UnityEngine.Debug.LogWarning("DNA Array length mismatch");
			}
			int count = Mathf.Min(nameObject.CollectionCount, valueObject.CollectionCount);
			for (var i = 0; i < count; i++)
			{
				parameters[nameObject[i].StringValue] = valueObject[i].FloatValue;
			}
		}
	}
}
