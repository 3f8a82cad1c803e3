/*
 * Describes an editable image by its pixel size, a root group of inactive layers and an edited
 * flag, and converts it to and from Protobuf. Every constructor divides the bitmap into the fixed
 * 32×32 tiles given by tileSize. Serialization therefore stores only the width and height, and the
 * tile layout is rebuilt from them on load.
 */
using CyveZo.Common.Revision;
using CyveZo.Draw.TiledBitmap;
using CyveZo.Protobuf;
using CyveZo.Protobuf.Specifics;


namespace CyveZo.Common.SpecificTypes {
  public sealed class EditableImage : IProtobufConvertibleObject<Protobuf.Specifics.EditableImage> {
    public static readonly TileSize tileSize = new TileSize(32, 32);


    public TiledBitmapProperty TiledBitmapProperty { get; private set; }
    public InactiveLayerGroup RootLayerGroup { get; set; }
    public bool IsEdited { get; set; }


    public EditableImage(BitmapSize bitmapSize, InactiveLayerGroup rootLayerGroup, bool isEdited) {
      this.TiledBitmapProperty = new TiledBitmapProperty(bitmapSize, tileSize);
      this.RootLayerGroup = rootLayerGroup;
      this.IsEdited = isEdited;
    }

    private EditableImage(TiledBitmapProperty tiledBitmapProperty, InactiveLayerGroup rootLayerGroup, bool isEdited) {
      this.TiledBitmapProperty = tiledBitmapProperty;
      this.RootLayerGroup = rootLayerGroup;
      this.IsEdited = isEdited;
    }


    public EditableImage(int schemaVersion, Protobuf.Specifics.EditableImage serialized) {
      this.TiledBitmapProperty = null;
      this.RootLayerGroup = null;
      this.FromProtobuf(schemaVersion, serialized);
    }


    public void FromProtobuf(int schemaVersion, Protobuf.Specifics.EditableImage serialized) {
      // Width and height are unsigned in Protobuf and are cast to int here. The layer group is
      // then read using the tile layout rebuilt from them.
      var bitmapSize = new BitmapSize((int) serialized.Width, (int) serialized.Height);
      this.TiledBitmapProperty = new TiledBitmapProperty(bitmapSize, tileSize);
      this.RootLayerGroup = new InactiveLayerGroup(schemaVersion, this.TiledBitmapProperty, serialized.RootLayerGroup);
      this.IsEdited = serialized.IsEdited;
    }


    public Protobuf.Specifics.EditableImage ToProtobuf() {
      return new Protobuf.Specifics.EditableImage() {
        Width = (uint) this.TiledBitmapProperty.bitmapSize.x,
        Height = (uint) this.TiledBitmapProperty.bitmapSize.y,
        RootLayerGroup = this.RootLayerGroup.ToProtobuf(),
        IsEdited = this.IsEdited,
      };
    }


    /// <summary>
    /// The tile layout object is shared with the clone, while the layer group is deep-copied.
    /// </summary>
    internal EditableImage CloneSpecificDeep() {
      return new EditableImage(
        this.TiledBitmapProperty,
        this.RootLayerGroup.CloneSpecificDeep(),
        this.IsEdited
      );
    }
  }
}
