/*
 * Holds a document's shared resources: materials, colors, floats, matrices, images, textures,
 * vectors, curves and bools. Each kind sits in its own dictionary keyed by the item's Id, exposed
 * read-only, with changes made through the Add and Remove methods. The whole set can be
 * deep-cloned and converted to and from its protobuf message. It can also serve as the source for
 * copying a single item into another Common. The item's DuplicateDeep creates and registers the
 * copy under a new id, and the matching Duplicate method reads it back from the destination. Asset
 * updates and restoration reach only materials, textures and images.
 */
using System.Collections.Generic;
using System.Linq;
using CyveZo.Common.AssetTypes;
using CyveZo.Protobuf;
using CyveZo.Protobuf.Specifics;
using CyveZo.Restorable;
using Blob = CyveZo.Common.SpecificTypes.Blob;

namespace CyveZo.Common.SpecificTypes
{
    public sealed class Common : IProtobufConvertibleObject<Protobuf.Specifics.Common>
    {
        /// <summary>
        /// Every dictionary keeps each value under its own Id. The Add methods and FromProtobuf
        /// both key by Id, so the key and the stored item's Id always agree.
        /// </summary>
        private Dictionary<string, Material> materials = new Dictionary<string, Material>();
        /// <summary>
        /// Callers can read the dictionary but must use AddMaterial and RemoveMaterial to change
        /// it; the same split applies to every kind below.
        /// </summary>
        public IReadOnlyDictionary<string, Material> Materials => materials;

        private Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public IReadOnlyDictionary<string, Color> Colors => colors;

        private Dictionary<string, Float> floats = new Dictionary<string, Float>();
        public IReadOnlyDictionary<string, Float> Floats => floats;

        private Dictionary<string, Matrix> matrices = new Dictionary<string, Matrix>();
        public IReadOnlyDictionary<string, Matrix> Matrices => matrices;

        private Dictionary<string, Image> images = new Dictionary<string, Image>();
        public IReadOnlyDictionary<string, Image> Images => images;

        private Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        public IReadOnlyDictionary<string, Texture> Textures => textures;

        private Dictionary<string, Vector> vectors = new Dictionary<string, Vector>();
        public IReadOnlyDictionary<string, Vector> Vectors => vectors;

        private Dictionary<string, Curve> curves = new Dictionary<string, Curve>();
        public IReadOnlyDictionary<string, Curve> Curves => curves;

        private Dictionary<string, Bool> bools = new Dictionary<string, Bool>();
        public IReadOnlyDictionary<string, Bool> Bools => bools;

        /// <summary>
        /// Equivalent to the constructor: all nine dictionaries start empty.
        /// </summary>
        public static Common CreateEmpty()
        {
            return new Common();
        }

        /// <summary>
        /// Every dictionary is rebuilt with the same keys and each value replaced by its own
        /// CloneSpecificDeep result. Adding to or removing from the copy leaves this instance
        /// untouched, and ids are kept, unlike the Duplicate methods.
        /// </summary>
        public Common CloneSpecificDeep()
        {
            return new Common
            {
                materials = materials.ToDictionary(pair => pair.Key, pair => pair.Value.CloneSpecificDeep()),
                colors = colors.ToDictionary(pair => pair.Key, pair => pair.Value.CloneSpecificDeep()),
                floats = floats.ToDictionary(pair => pair.Key, pair => pair.Value.CloneSpecificDeep()),
                matrices = matrices.ToDictionary(pair => pair.Key, pair => pair.Value.CloneSpecificDeep()),
                images = images.ToDictionary(pair => pair.Key, pair => pair.Value.CloneSpecificDeep()),
                textures = textures.ToDictionary(pair => pair.Key, pair => pair.Value.CloneSpecificDeep()),
                vectors = vectors.ToDictionary(pair => pair.Key, pair => pair.Value.CloneSpecificDeep()),
                curves = curves.ToDictionary(pair => pair.Key, pair => pair.Value.CloneSpecificDeep()),
                bools = bools.ToDictionary(pair => pair.Key, pair => pair.Value.CloneSpecificDeep()),
            };
        }

        public void AddMaterial(Material material)
        {
            // Dictionary.Add throws ArgumentException when an item with the same Id is already
            // present, and ArgumentNullException for a null Id. An existing entry is never
            // replaced; the other Add methods behave the same.
            materials.Add(material.Id, material);
        }

        public void AddTexture(Texture texture)
        {
            textures.Add(texture.Id, texture);
        }

        public void AddImage(Image image)
        {
            images.Add(image.Id, image);
        }

        public void AddCurve(Curve curve)
        {
            curves.Add(curve.Id, curve);
        }

        public void AddColor(Color color)
        {
            colors.Add(color.Id, color);
        }

        public void AddFloat(Float f)
        {
            floats.Add(f.Id, f);
        }

        public void AddVector(Vector vector)
        {
            vectors.Add(vector.Id, vector);
        }

        public void AddMatrix(Matrix matrix)
        {
            matrices.Add(matrix.Id, matrix);
        }

        public void AddBool(Bool b)
        {
            bools.Add(b.Id, b);
        }

        public void RemoveMaterial(string id)
        {
            // Removing an absent id does nothing. Only the dictionary entry goes; nothing is
            // called on the removed item, and the other Remove methods work the same way.
            materials.Remove(id);
        }

        public void RemoveTexture(string id)
        {
            textures.Remove(id);
        }

        public void RemoveImage(string id)
        {
            images.Remove(id);
        }

        public void RemoveCurve(string id)
        {
            curves.Remove(id);
        }

        public void RemoveColor(string id)
        {
            colors.Remove(id);
        }

        public void RemoveFloat(string id)
        {
            floats.Remove(id);
        }

        public void RemoveVector(string id)
        {
            vectors.Remove(id);
        }

        public void RemoveMatrix(string id)
        {
            matrices.Remove(id);
        }

        public void RemoveBool(string id)
        {
            bools.Remove(id);
        }

        /// <summary>
        /// Relies on the item's DuplicateDeep adding the copy to destinationCommon and returning
        /// its new id, which is then looked up there. For example, DuplicateCurveDeep(dest, src,
        /// dst, "a") makes Curve "a" add a copy under a fresh Guid id to dest and returns that
        /// copy. An id missing from this Common throws KeyNotFoundException.
        /// </summary>
        public Material DuplicateMaterialDeep(Common destinationCommon, Blob sourceBlob, Blob destinationBlob, string id)
        {
            var duplicatedId = materials[id].DuplicateDeep(this, destinationCommon, sourceBlob, destinationBlob);
            return destinationCommon.materials[duplicatedId];
        }

        public Texture DuplicateTextureDeep(Common destinationCommon, Blob sourceBlob, Blob destinationBlob, string id)
        {
            var duplicatedId = textures[id].DuplicateDeep(this, destinationCommon, sourceBlob, destinationBlob);
            return destinationCommon.textures[duplicatedId];
        }

        public Image DuplicateImageDeep(Common destinationCommon, Blob sourceBlob, Blob destinationBlob, string id)
        {
            var duplicatedId = images[id].DuplicateDeep(this, destinationCommon, sourceBlob, destinationBlob);
            return destinationCommon.images[duplicatedId];
        }

        public Curve DuplicateCurveDeep(Common destinationCommon, Blob sourceBlob, Blob destinationBlob, string id)
        {
            var duplicatedId = curves[id].DuplicateDeep(this, destinationCommon, sourceBlob, destinationBlob);
            return destinationCommon.curves[duplicatedId];
        }

        public Color DuplicateColorDeep(Common destinationCommon, Blob sourceBlob, Blob destinationBlob, string id)
        {
            var duplicatedId = colors[id].DuplicateDeep(this, destinationCommon, sourceBlob, destinationBlob);
            return destinationCommon.colors[duplicatedId];
        }

        public Float DuplicateFloatDeep(Common destinationCommon, Blob sourceBlob, Blob destinationBlob, string id)
        {
            var duplicatedId = floats[id].DuplicateDeep(this, destinationCommon, sourceBlob, destinationBlob);
            return destinationCommon.floats[duplicatedId];
        }

        public Vector DuplicateVectorDeep(Common destinationCommon, Blob sourceBlob, Blob destinationBlob, string id)
        {
            var duplicatedId = vectors[id].DuplicateDeep(this, destinationCommon, sourceBlob, destinationBlob);
            return destinationCommon.vectors[duplicatedId];
        }

        public Matrix DuplicateMatrixDeep(Common destinationCommon, Blob sourceBlob, Blob destinationBlob, string id)
        {
            var duplicatedId = matrices[id].DuplicateDeep(this, destinationCommon, sourceBlob, destinationBlob);
            return destinationCommon.matrices[duplicatedId];
        }

        public Bool DuplicateBoolDeep(Common destinationCommon, Blob sourceBlob, Blob destinationBlob, string id)
        {
            var duplicatedId = bools[id].DuplicateDeep(this, destinationCommon, sourceBlob, destinationBlob);
            return destinationCommon.bools[duplicatedId];
        }

        /// <summary>
        /// Only the values are written; each item carries its Id inside its own message, and
        /// FromProtobuf rebuilds the dictionary keys from that.
        /// </summary>
        public Protobuf.Specifics.Common ToProtobuf()
        {
            var result = new CyveZo.Protobuf.Specifics.Common();
            result.Materials.AddRange(materials.Values.Select(x => x.ToProtobuf()));
            result.Colors.AddRange(colors.Values.Select(x => x.ToProtobuf()));
            result.Floats.AddRange(floats.Values.Select(x => x.ToProtobuf()));
            result.Matrices.AddRange(matrices.Values.Select(x => x.ToProtobuf()));
            result.Images.AddRange(images.Values.Select(x => x.ToProtobuf()));
            result.Textures.AddRange(textures.Values.Select(x => x.ToProtobuf()));
            result.Vectors.AddRange(vectors.Values.Select(x => x.ToProtobuf()));
            result.Curves.AddRange(curves.Values.Select(x => x.ToProtobuf()));
            result.Bools.AddRange(bools.Values.Select(x => x.ToProtobuf()));

            return result;
        }

        /// <summary>
        /// Adds to the existing dictionaries instead of replacing them, so it expects an empty
        /// Common. A repeated id, or one already present, throws ArgumentException partway and
        /// leaves the items read before it in place.
        /// </summary>
        public void FromProtobuf(int schemaVersion,
            Protobuf.Specifics.Common serialized)
        {
            // The schema version is passed to each item so it can read its own message.
            foreach (var item in serialized.Materials)
            {
                var material = new Material();
                material.FromProtobuf(schemaVersion, item);
                materials.Add(material.Id, material);
            }

            foreach (var item in serialized.Colors)
            {
                var color = new Color();
                color.FromProtobuf(schemaVersion, item);
                colors.Add(color.Id, color);
            }

            foreach (var item in serialized.Floats)
            {
                var f = new Float();
                f.FromProtobuf(schemaVersion, item);
                floats.Add(f.Id, f);
            }

            foreach (var item in serialized.Matrices)
            {
                var matrix = new Matrix();
                matrix.FromProtobuf(schemaVersion, item);
                matrices.Add(matrix.Id, matrix);
            }

            foreach (var item in serialized.Images)
            {
                var image = new Image();
                image.FromProtobuf(schemaVersion, item);
                images.Add(image.Id, image);
            }

            foreach (var item in serialized.Textures)
            {
                var texture = new Texture();
                texture.FromProtobuf(schemaVersion, item);
                textures.Add(texture.Id, texture);
            }

            foreach (var item in serialized.Vectors)
            {
                var vector = new Vector();
                vector.FromProtobuf(schemaVersion, item);
                vectors.Add(vector.Id, vector);
            }

            foreach (var item in serialized.Curves)
            {
                var curve = new Curve();
                curve.FromProtobuf(schemaVersion, item);
                curves.Add(curve.Id, curve);
            }

            foreach (var item in serialized.Bools)
            {
                var b = new Bool();
                b.FromProtobuf(schemaVersion, item);
                bools.Add(b.Id, b);
            }
        }

        /// <summary>
        /// Only materials, textures and images take part; colors, floats, matrices, vectors, curves
        /// and bools are not visited.
        /// </summary>
        public void UpdateAssets(AssetUpdateInfo updateInfo)
        {
            foreach (var material in Materials.Values)
            {
                material.UpdateAssets(updateInfo);
            }

            foreach (var texture in Textures.Values)
            {
                texture.UpdateAssets(updateInfo);
            }

            foreach (var image in Images.Values)
            {
                image.UpdateAssets(updateInfo);
            }
        }

        /// <summary>
        /// Visits the same three kinds as UpdateAssets, in the same order.
        /// </summary>
        public void RestoreAssets(RestorationInfo restorationInfo)
        {
            foreach (var material in Materials.Values)
            {
                material.RestoreAssets(restorationInfo);
            }

            foreach (var texture in Textures.Values)
            {
                texture.RestoreAssets(restorationInfo);
            }

            foreach (var image in Images.Values)
            {
                image.RestoreAssets(restorationInfo);
            }
        }
    }
}
