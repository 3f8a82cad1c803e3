/*
 * Represents an image with an ID, optional transfer information and one body chosen by Type: an
 * asset image, an embedded image or an editable image. The factory methods, SetEditableImage and
 * FromProtobuf set Type together with the matching private field. Each body accessor throws unless
 * Type matches and its field is set. Cloning, serialization, asset update, duplication and
 * destruction all switch on Type and throw for any other value. Duplication copies embedded blobs
 * into the destination storage and registers the copy under a new ID, while destruction removes
 * embedded blobs only.
 */
using System;
using System.Linq;
using CyveZo.Common.AssetTypes;
using CyveZo.Restorable;
using CyveZo.Protobuf;
using CyveZo.Protobuf.Specifics;


namespace CyveZo.Common.SpecificTypes {
  /// <summary>
  /// 画像を表します。
  /// </summary>
  public sealed class Image : IProtobufConvertibleObject<Protobuf.Specifics.Image>, ICommonObject {
    /// <summary>
    /// ID を取得または設定します。
    /// </summary>
    public string Id { get; set; }

    /// <summary>
    /// 付加的な情報を取得または設定します。
    /// </summary>
    public TransferElementInfo TransferElementInfo { get; set; }

    /// <summary>
    /// 画像の種類を取得します。
    /// </summary>
    public ImageType Type { get; private set; }

    /// <summary>
    /// Of the three body fields, only the one matching Type is meant to be set; the others stay
    /// null.
    /// </summary>
    private AssetImage assetImage;
    /// <summary>
    /// アセット画像を取得します。Type が ImageType.AssetImage の場合のみアクセスが許可されています。
    /// </summary>
    public AssetImage AssetImage {
      get {
        // Throws rather than returning null when Type differs, so a mismatched read fails at once.
        if (this.Type != ImageType.AssetImage) throw new InvalidOperationException();
        if (this.assetImage == null) throw new InvalidOperationException();
        return this.assetImage;
      }
    }

    private EmbeddedImage embeddedImage;
    /// <summary>
    /// エンベッド画像を取得します。Type が ImageType.EmbeddedImage の場合のみアクセスが許可されています。
    /// </summary>
    public EmbeddedImage EmbeddedImage {
      get {
        if (this.Type != ImageType.EmbeddedImage) throw new InvalidOperationException();
        if (this.embeddedImage == null) throw new InvalidOperationException();
        return this.embeddedImage;
      }
    }

    private EditableImage editableImage;
    /// <summary>
    /// 編集可能画像を取得します。Type が ImageType.EditableImage の場合のみアクセスが許可されています。
    /// </summary>
    public EditableImage EditableImage {
      get {
        if (this.Type != ImageType.EditableImage) throw new InvalidOperationException();
        if (this.editableImage == null) throw new InvalidOperationException();
        return this.editableImage;
      }
    }


    /// <summary>
    /// Each factory method rejects null, takes the next ID from the generator and sets Type with
    /// the matching field, so the body accessor for that type succeeds.
    /// </summary>
    public static Image CreateAssetImage(AssetImage assetImage, ReproductiveRandomIdGenerator reproductiveRandomIdGenerator) {
      if (assetImage == null) throw new ArgumentNullException(nameof(assetImage));

      return new Image() {
        Id = reproductiveRandomIdGenerator.GetNext(),
        Type = ImageType.AssetImage,
        assetImage = assetImage,
      };
    }


    public static Image CreateEmbeddedImage(EmbeddedImage embeddedImage, ReproductiveRandomIdGenerator reproductiveRandomIdGenerator) {
      if (embeddedImage == null) throw new ArgumentNullException(nameof(embeddedImage));

      return new Image() {
        Id = reproductiveRandomIdGenerator.GetNext(),
        Type = ImageType.EmbeddedImage,
        embeddedImage = embeddedImage,
      };
    }


    public static Image CreateEditableImage(EditableImage editableImage, ReproductiveRandomIdGenerator reproductiveRandomIdGenerator) {
      if (editableImage == null) throw new ArgumentNullException(nameof(editableImage));
      
      return new Image() {
        Id = reproductiveRandomIdGenerator.GetNext(),
        Type = ImageType.EditableImage,
        editableImage = editableImage,
      };
    }
    

    /// <summary>
    /// この画像に対して、編集可能画像を設定します。
    /// </summary>
    /// <param name="editableImage">設定する編集可能画像。</param>
    public void SetEditableImage(EditableImage editableImage) {
      // The other two bodies are cleared, leaving only the editable body for the new Type.
      this.Type = ImageType.EditableImage;
      this.assetImage = null;
      this.embeddedImage = null;
      this.editableImage = editableImage ?? throw new ArgumentNullException(nameof(editableImage));
    }


    /// <summary>
    /// The clone keeps the same Id and the same TransferElementInfo object, and deep-copies only
    /// the body chosen by Type.
    /// </summary>
    public Image CloneSpecificDeep() {
      var clone = new Image();
      clone.Id = this.Id;
      clone.TransferElementInfo = this.TransferElementInfo;
      clone.Type = this.Type;

      switch (this.Type) {
        case ImageType.AssetImage:
          clone.assetImage = this.AssetImage.CloneSpecificDeep();
          break;

        case ImageType.EmbeddedImage:
          clone.embeddedImage = this.EmbeddedImage.CloneSpecificDeep();
          break;

        case ImageType.EditableImage:
          clone.editableImage = this.EditableImage.CloneSpecificDeep();
          break;

        default:
          throw new InvalidOperationException();
      }

      return clone;
    }


    public Protobuf.Specifics.Image ToProtobuf() {
      var serialized = new Protobuf.Specifics.Image();
      serialized.Id = this.Id;
      serialized.TransferElementInfo = this.TransferElementInfo.ToOptionalProtobuf();

      // Sets only the one Protobuf body field that matches Type.
      switch (this.Type) {
        case ImageType.AssetImage:
          serialized.AssetImage = this.AssetImage.ToProtobuf();
          break;

        case ImageType.EmbeddedImage:
          serialized.EmbeddedImage = this.EmbeddedImage.ToProtobuf();
          break;

        case ImageType.EditableImage:
          serialized.EditableImage = this.EditableImage.ToProtobuf();
          break;

        default:
          throw new InvalidOperationException();
      }

      return serialized;
    }


    public void FromProtobuf(int schemaVersion, Protobuf.Specifics.Image serialized) {
      this.Id = serialized.Id;
      this.TransferElementInfo = serialized.TransferElementInfo.ToOptionalObject(schemaVersion);

      // BodyCase tells which body field was set; a message with no body reaches default and
      // throws.
      switch (serialized.BodyCase) {
        case Protobuf.Specifics.Image.BodyOneofCase.AssetImage: {
          var assetImage = new AssetImage();
          assetImage.FromProtobuf(schemaVersion, serialized.AssetImage);

          this.Type = ImageType.AssetImage;
          this.assetImage = assetImage;
        } break;

        case Protobuf.Specifics.Image.BodyOneofCase.EmbeddedImage: {
          var embeddedImage = new EmbeddedImage();
          embeddedImage.FromProtobuf(schemaVersion, serialized.EmbeddedImage);

          this.Type = ImageType.EmbeddedImage;
          this.embeddedImage = embeddedImage;
        } break;

        case Protobuf.Specifics.Image.BodyOneofCase.EditableImage: {
          var editableImage = new EditableImage(schemaVersion, serialized.EditableImage);

          this.Type = ImageType.EditableImage;
          this.editableImage = editableImage;
        } break;

        default:
          throw new InvalidOperationException();
      }
    }


    /// <inheritdoc />
    public void RestoreAssets(RestorationInfo restorationInfo) {
    }


    /// <summary>
    /// Only asset images refer to assets to update; embedded and editable images need no change.
    /// </summary>
    public void UpdateAssets(AssetUpdateInfo updateInfo) {
      switch (this.Type) {
        case ImageType.AssetImage:
          this.AssetImage.UpdateAssets(updateInfo);
          break;

        case ImageType.EmbeddedImage:
        case ImageType.EditableImage:
          break;

        default:
          throw new InvalidOperationException();
      }
    }


    public string DuplicateDeep(
      Common sourceCommon,
      Common destinationCommon,
      Blob sourceBlob,
      Blob destinationBlob
    ) {
      var clone = new Image();
      // The copy gets a fresh GUID written as 32 hex digits without hyphens, unlike
      // CloneSpecificDeep, which keeps the Id.
      clone.Id = Guid.NewGuid().ToString("N");
      clone.TransferElementInfo = this.TransferElementInfo?.CloneSpecificDeep();
      clone.Type = this.Type;

      switch (this.Type) {
        case ImageType.AssetImage:
          clone.assetImage = this.AssetImage.CloneSpecificDeep();
          break;

        case ImageType.EmbeddedImage:
          // Each quality level keeps its key while its blob is duplicated from sourceBlob into
          // destinationBlob, so the copy points at new blob IDs. For example, {1: a, 2: b} becomes
          // {1: a', 2: b'}.
          clone.embeddedImage = new EmbeddedImage() {
            BlobIds = this.EmbeddedImage.BlobIds.ToDictionary(pair => pair.Key, pair => sourceBlob.DuplicateBlob(destinationBlob, pair.Value)),
          };
          break;

        case ImageType.EditableImage:
          clone.editableImage = this.EditableImage.CloneSpecificDeep();
          break;

        default:
          throw new InvalidOperationException();
      }
      
      // The copy is registered in destinationCommon, and its new ID is returned for the caller to
      // reference.
      destinationCommon.AddImage(clone);
      return clone.Id;
    }


    /// <summary>
    /// Only embedded images hold blob IDs here, so only they destroy anything; the blob of every
    /// quality level is removed from the given storage.
    /// </summary>
    public void DestroyDeep(Common common, Blob blob) {
      switch (this.Type) {
        case ImageType.EmbeddedImage:
          foreach (var blobId in this.EmbeddedImage.BlobIds.Values) {
            blob.Destroy(blobId);
          }
          break;
        
        case ImageType.AssetImage:
        case ImageType.EditableImage:
          break;

        default:
          throw new InvalidOperationException();
      }
    }
  }
}
