/*
 * Declares the N00 set file actions, each tying a TSV file under Set/ to a string under the N00
 * path, an integer argument and the matching group definition from Generators, then exposes all
 * five as one collection. The actions are static readonly fields built once during type
 * initialization in declaration order. Every action passes null as the last argument to
 * FileAction.Create.
 */
using System.Collections.Generic;

using CyveZo.TransferableGenerator.Batch;
using CyveZo.TransferableGenerator.Batch.FileDefinitions;


namespace CyveZo.TransferableGenerator.N00
{
    public static class SetActions
    {
        /// <summary>
        /// The integer third argument differs per set (11 here, then 9, 2, 7 and 13 below) and is
        /// passed through as given.
        /// </summary>
        public static readonly FileAction clothingSetFileAction = FileAction.Create(
            TSVFileDef.Create(
                "Set/clothing_set.tsv",
                "ClothingSet/N00",
                11
            ),
            Generators.clothingSetTransferableGroupDef,
            null
        );
        
        public static readonly FileAction hairSetFileAction = FileAction.Create(
            TSVFileDef.Create(
                "Set/hair_set.tsv",
                "HairSet/N00",
                9
            ),
            Generators.hairSetTransferableGroupDef,
            null
        );
        
        public static readonly FileAction eyeballSetFileAction = FileAction.Create(
            TSVFileDef.Create(
                "Set/eyeball_set.tsv",
                "EyeballSet/N00",
                2
            ),
            Generators.eyeballSetTransferableGroupDef,
            null
        );
        
        public static readonly FileAction eyeSetFileAction = FileAction.Create(
            TSVFileDef.Create(
                "Set/eye_set.tsv",
                "EyeSet/N00",
                7
            ),
            Generators.eyeSetTransferableGroupDef,
            null
        );
        
        public static readonly FileAction faceSetFileAction = FileAction.Create(
            TSVFileDef.Create(
                "Set/face_set.tsv",
                "FaceSet/N00",
                13
            ),
            Generators.faceSetTransferableGroupDef,
            null
        );

        public static IReadOnlyCollection<FileAction> AllFileDefs
        {
            get
            {
                // A new array is built on each get, so casting the result back to an array and
                // writing to it cannot alter what other callers see; the order is clothing, hair,
                // eyeball, eye, face.
                return new[]
                {
                    clothingSetFileAction,
                    hairSetFileAction,
                    eyeballSetFileAction,
                    eyeSetFileAction,
                    faceSetFileAction
                };
            }
        }
    }
}
