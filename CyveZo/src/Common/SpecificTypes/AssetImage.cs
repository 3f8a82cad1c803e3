/*
 * Wraps the shared element information of an image that refers to an asset, and converts it to and
 * from its Protobuf form. It can be built empty for deserialization. It can also be built from an
 * asset ID, whose texture is looked up in the restoration asset storage.
 */
using CyveZo.Protobuf;
using Data = CyveZo.Protobuf.Specifics.AssetImage;
using CyveZo.Protobuf.Specifics;
using CyveZo.Common.AssetTypes;
using CyveZo.Restorable;
using SceneTexture = CyveZo.Common.AssetTypes.Texture;


namespace CyveZo.Common.SpecificTypes {
  /// <summary>
  /// アセット画像を表します。
  /// </summary>
  public sealed class AssetImage : IProtobufConvertibleObject<Data> {
    /// <summary>
    /// 共通の要素のうち、ファイルサイズやファイル名など、常に同一の値を持つ情報を取得または設定します。
    /// </summary>
    public SharedElementInfo SharedElementInfo { get; set; }

    public AssetImage() {
    }

    public AssetImage(RestorationInfo restorationInfo, string assetId) {
      // The texture is fetched only to read its resource name, which is stored together with the
      // asset ID.
      var texture = restorationInfo.AssetStorage.GetAsset<SceneTexture, Protobuf.Texture>(assetId);
      this.SharedElementInfo = new SharedElementInfo(assetId, texture.ResourceName);
    }


    /// <summary>
    /// The clone refers to the same SharedElementInfo object instead of copying it.
    /// </summary>
    public AssetImage CloneSpecificDeep() {
      return new AssetImage {
        SharedElementInfo = SharedElementInfo,
      };
    }


    public Data ToProtobuf() {
      return new Data {
        SharedElementInfo = this.SharedElementInfo.ToProtobuf(),
      };
    }
    
    public void FromProtobuf(int schemaVersion, Data serialized) {
      // A fresh SharedElementInfo is created before filling it, so the previous object is not
      // modified.
      this.SharedElementInfo = new SharedElementInfo();
      this.SharedElementInfo.FromProtobuf(schemaVersion, serialized.SharedElementInfo);
    }


    public void UpdateAssets(AssetUpdateInfo updateInfo) {
      this.SharedElementInfo.UpdateAssets(updateInfo);
    }
  }
}
