namespace CyveZo.Common.VRoidFileModelData.Beta {
    /// <summary>
    /// Holds the ids that describe one material prototype.
    /// </summary>
    internal class BetaMaterialPrototypeInfo {
        public string MaterialId {
            get;
        }

        public string CoreId {
            get;
        }

        public string PrototypeId {
            get;
        }

        public string TextureId {
            get;
        }

        public string GuideId {
            get;
        }

        public string[] Tags {
            get;
        }

        public string SphereAddTextureIdBase {
            get;
        }

        public BetaMaterialPrototypeInfo(
            string materialId,
            string coreId,
            string prototypeId,
            string textureId,
            string guideId,
            string sphereAddTextureIdBase,
            string[] tags) {

            MaterialId = materialId;
            CoreId = coreId;
            TextureId = textureId;
            GuideId = guideId;
            SphereAddTextureIdBase = sphereAddTextureIdBase;

            PrototypeId = prototypeId;
            // Tags are copied so a later change to the caller's array does not change this object;
            // a null array throws here.
            Tags = new string[tags.Length];
            tags.CopyTo(Tags, 0);
        }
    }
}
