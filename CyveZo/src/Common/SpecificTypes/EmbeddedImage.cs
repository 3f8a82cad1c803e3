/*
 * Keeps the blob IDs of an embedded image keyed by quality level and picks one for a requested
 * quality. Both copying and reading from Protobuf build a new dictionary, so the result does not
 * share its dictionary with the source.
 */
using System.Linq;
using System.Collections.Generic;
using CyveZo.Protobuf;
using CyveZo.Protobuf.Specifics;


namespace CyveZo.Common.SpecificTypes {
  /// <summary>
  /// エンベッド画像を表します。
  /// </summary>
  public sealed class EmbeddedImage : IProtobufConvertibleObject<Protobuf.Specifics.EmbeddedImage> {
    /// <summary>
    /// 品質レベルとBlobのIDのディクショナリを取得または設定します。
    /// </summary>
    public Dictionary<int, string> BlobIds { get; set; }


    public EmbeddedImage() {
      this.BlobIds = new Dictionary<int, string>();
    }


    public EmbeddedImage CloneSpecificDeep() {
      return new EmbeddedImage {
        BlobIds = new Dictionary<int, string>(this.BlobIds),
      };
    }


    public Protobuf.Specifics.EmbeddedImage ToProtobuf() {
      return new Protobuf.Specifics.EmbeddedImage() {
        BlobIds = { this.BlobIds },
      };
    }


    public void FromProtobuf(int schemaVersion, Protobuf.Specifics.EmbeddedImage serialized) {
      this.BlobIds = serialized.BlobIds.ToDictionary(pair => pair.Key, pair => pair.Value);
    }


    /// <summary>
    /// 品質レベルに基づいて、BlobのIDを取得します。
    /// 
    /// 品質が quality 以下でできるだけ高い画像を返し、
    /// そのようなものがなければ、quality 以上で最も低い画像を返します。
    /// </summary>
    /// <param name="quality">品質</param>
    /// <returns>BlobのID。IDが見つからなかった場合は null を返します。</returns>
    public string GetBlobId(int quality) {
      // 品質が quality 以下のもののうち、最も品質の高いものを探す

      int bestQuality = int.MinValue;
      string bestId = null;

      foreach (var pair in this.BlobIds) {
        // Picks the largest key not above quality. For example, keys 1, 3 and 5 with quality 4
        // give key 3, and with quality 5 give key 5.
        if (pair.Key <= quality && bestQuality <= pair.Key) {
          bestQuality = pair.Key;
          bestId = pair.Value;
        }
      }

      if (bestId != null) {
        return bestId;
      }


      // 見つからなければ、 quality 以上で最も低いものを探す

      bestQuality = int.MaxValue;
      bestId = null;

      // This loop is reached only when every key is above quality, so the smallest key overall is
      // the lowest one above it. For example, keys 5 and 8 with quality 2 give key 5, and an empty
      // dictionary returns null.
      foreach (var pair in this.BlobIds) {
        if (pair.Key <= bestQuality) {
          bestQuality = pair.Key;
          bestId = pair.Value;
        }
      }

      return bestId;
    }
  }
}
