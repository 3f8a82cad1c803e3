/*
 * Holds the string identifiers and tag list of one material prototype, all set once by the
 * constructor and read-only afterwards.
 */
namespace CyveZo.Common.VRoidFileModelData.Beta {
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
            string billboard,
            string materialAssetPath,
            string prototypeMaterialId,
            string diffuseTextureId,
            string uvGuideTextureId,
            string matcapTextureId,
            string[] editors) {

            // The parameters map to properties under other names: billboard to MaterialId,
            // materialAssetPath to CoreId, diffuseTextureId to TextureId, uvGuideTextureId to
            // GuideId and matcapTextureId to SphereAddTextureIdBase.
            MaterialId = billboard;
            CoreId = materialAssetPath;
            TextureId = diffuseTextureId;
            GuideId = uvGuideTextureId;
            SphereAddTextureIdBase = matcapTextureId;

            PrototypeId = prototypeMaterialId;
            // Tags gets its own copy of editors, so later writes to the caller's array do not
            // reach it; a null editors throws here.
            Tags = new string[editors.Length];
            editors.CopyTo(Tags, 0);
        }
    }
}
