/*
 * Defines a tree of sealed, immutable holder classes in which every leaf is a string and every
 * branch is another holder object. It has two parts: a branch under Mobile that groups UI text by
 * screen and dialog, and flat classes under Model.F00 for materials, clothing sets, accessories
 * and per-outfit blend shapes. Every property is get-only and receives its value once, from the
 * same-named constructor parameter, so a tree must be built bottom-up: leaves such as AlertDialog
 * or PhotoDrawer first, then View, Stage, Studio, Main and finally Mobile. No constructor checks
 * its arguments, so null strings or null branches are stored as given and only fail when a reader
 * dereferences them.
 */
using MilaBex.UI.Messages.Mobile;


namespace MilaBex.UI.Messages.Model.F00.Material
{
    /// <summary>
    /// Flat record of string values whose property names are underscore-separated and end in SKIN,
    /// EYE, FACE or CLOTH. Nothing in the class groups or indexes the values, so a caller reaches
    /// each one only by its exact property name, and adding an entry means adding a property, a
    /// constructor parameter and an assignment together.
    /// </summary>
    public sealed class Material
    {
        /// <summary>
        /// Each property has only a getter, so C# allows it to be assigned only in a constructor or
        /// an initializer. Once a Material exists, its values cannot change.
        /// </summary>
        public string F00_000_00_Body_00_SKIN
        {
            get;
        }
        public string F00_000_00_EyeExtra_01_EYE
        {
            get;
        }
        public string F00_000_00_EyeHighlight_00_EYE
        {
            get;
        }
        public string F00_000_00_EyeIris_00_EYE
        {
            get;
        }
        public string F00_000_00_EyeWhite_00_EYE
        {
            get;
        }
        public string F00_000_00_Face_00_SKIN
        {
            get;
        }
        public string F00_000_00_FaceBrow_00_FACE
        {
            get;
        }
        public string F00_000_00_FaceEyelash_00_FACE
        {
            get;
        }
        public string F00_000_00_FaceEyeline_00_FACE
        {
            get;
        }
        public string F00_000_00_FaceMouth_00_FACE
        {
            get;
        }
        /// <summary>
        /// From here on the prefixes run from F00_001_01 to F00_008_03. Some of these leading
        /// segments match property names on ClothingSet and Accessory below, but no code in these
        /// classes links the matching entries.
        /// </summary>
        public string F00_001_01_AccessoryNeck_01_CLOTH
        {
            get;
        }
        public string F00_001_01_Body_00_SKIN
        {
            get;
        }
        public string F00_001_01_Bottoms_01_CLOTH
        {
            get;
        }
        public string F00_001_01_Shoes_01_CLOTH
        {
            get;
        }
        public string F00_001_01_Tops_01_CLOTH
        {
            get;
        }
        public string F00_001_02_Tops_01_CLOTH
        {
            get;
        }
        public string F00_002_01_Shoes_01_CLOTH
        {
            get;
        }
        public string F00_002_01_Tops_01_CLOTH
        {
            get;
        }
        public string F00_002_02_Body_00_SKIN
        {
            get;
        }
        public string F00_002_02_Tops_01_CLOTH
        {
            get;
        }
        public string F00_002_03_Tops_01_CLOTH
        {
            get;
        }
        public string F00_002_04_Tops_01_CLOTH
        {
            get;
        }
        public string F00_003_01_AccessoryNeck_01_CLOTH
        {
            get;
        }
        public string F00_003_01_Body_00_SKIN
        {
            get;
        }
        public string F00_003_01_Bottoms_01_CLOTH
        {
            get;
        }
        public string F00_003_01_Shoes_01_CLOTH
        {
            get;
        }
        public string F00_003_01_Tops_01_CLOTH
        {
            get;
        }
        public string F00_003_02_Tops_01_CLOTH
        {
            get;
        }
        public string F00_004_00_Body_00_SKIN
        {
            get;
        }
        public string F00_004_01_Bottoms_01_CLOTH
        {
            get;
        }
        public string F00_004_01_Shoes_01_CLOTH
        {
            get;
        }
        public string F00_004_01_Tops_01_CLOTH
        {
            get;
        }
        public string F00_005_01_Shoes_01_CLOTH
        {
            get;
        }
        public string F00_005_01_Tops_01_CLOTH
        {
            get;
        }
        public string F00_006_01_Shoes_01_CLOTH
        {
            get;
        }
        public string F00_006_01_Tops_01_CLOTH
        {
            get;
        }
        public string F00_007_01_Shoes_01_CLOTH
        {
            get;
        }
        public string F00_008_01_Body_00_SKIN
        {
            get;
        }
        public string F00_008_01_Bottoms_01_CLOTH
        {
            get;
        }
        public string F00_008_01_Tops_01_CLOTH
        {
            get;
        }
        public string F00_008_02_Tops_01_CLOTH
        {
            get;
        }
        public string F00_008_03_Tops_01_CLOTH
        {
            get;
        }

        /// <summary>
        /// Takes 42 strings positionally, in the same order as the properties are declared, and
        /// copies each into its property. Because every parameter is a string, swapping two
        /// arguments still compiles. For example, passing the Tops value in the Shoes slot for
        /// F00_005_01 silently stores each value under the other name, so callers need named
        /// arguments or an exact order.
        /// </summary>
        public Material( string F00_000_00_Body_00_SKIN,string F00_000_00_EyeExtra_01_EYE,string F00_000_00_EyeHighlight_00_EYE,string F00_000_00_EyeIris_00_EYE,string F00_000_00_EyeWhite_00_EYE,string F00_000_00_Face_00_SKIN,string F00_000_00_FaceBrow_00_FACE,string F00_000_00_FaceEyelash_00_FACE,string F00_000_00_FaceEyeline_00_FACE,string F00_000_00_FaceMouth_00_FACE,string F00_001_01_AccessoryNeck_01_CLOTH,string F00_001_01_Body_00_SKIN,string F00_001_01_Bottoms_01_CLOTH,string F00_001_01_Shoes_01_CLOTH,string F00_001_01_Tops_01_CLOTH,string F00_001_02_Tops_01_CLOTH,string F00_002_01_Shoes_01_CLOTH,string F00_002_01_Tops_01_CLOTH,string F00_002_02_Body_00_SKIN,string F00_002_02_Tops_01_CLOTH,string F00_002_03_Tops_01_CLOTH,string F00_002_04_Tops_01_CLOTH,string F00_003_01_AccessoryNeck_01_CLOTH,string F00_003_01_Body_00_SKIN,string F00_003_01_Bottoms_01_CLOTH,string F00_003_01_Shoes_01_CLOTH,string F00_003_01_Tops_01_CLOTH,string F00_003_02_Tops_01_CLOTH,string F00_004_00_Body_00_SKIN,string F00_004_01_Bottoms_01_CLOTH,string F00_004_01_Shoes_01_CLOTH,string F00_004_01_Tops_01_CLOTH,string F00_005_01_Shoes_01_CLOTH,string F00_005_01_Tops_01_CLOTH,string F00_006_01_Shoes_01_CLOTH,string F00_006_01_Tops_01_CLOTH,string F00_007_01_Shoes_01_CLOTH,string F00_008_01_Body_00_SKIN,string F00_008_01_Bottoms_01_CLOTH,string F00_008_01_Tops_01_CLOTH,string F00_008_02_Tops_01_CLOTH,string F00_008_03_Tops_01_CLOTH)
        {
            // The this. qualifier is required because each parameter has the same name as its
            // property. Without it, the line would assign the parameter to itself, the compiler
            // would only warn, and the property would stay null.
            this.F00_000_00_Body_00_SKIN = F00_000_00_Body_00_SKIN;
            this.F00_000_00_EyeExtra_01_EYE = F00_000_00_EyeExtra_01_EYE;
            this.F00_000_00_EyeHighlight_00_EYE = F00_000_00_EyeHighlight_00_EYE;
            this.F00_000_00_EyeIris_00_EYE = F00_000_00_EyeIris_00_EYE;
            this.F00_000_00_EyeWhite_00_EYE = F00_000_00_EyeWhite_00_EYE;
            this.F00_000_00_Face_00_SKIN = F00_000_00_Face_00_SKIN;
            this.F00_000_00_FaceBrow_00_FACE = F00_000_00_FaceBrow_00_FACE;
            this.F00_000_00_FaceEyelash_00_FACE = F00_000_00_FaceEyelash_00_FACE;
            this.F00_000_00_FaceEyeline_00_FACE = F00_000_00_FaceEyeline_00_FACE;
            this.F00_000_00_FaceMouth_00_FACE = F00_000_00_FaceMouth_00_FACE;
            this.F00_001_01_AccessoryNeck_01_CLOTH = F00_001_01_AccessoryNeck_01_CLOTH;
            this.F00_001_01_Body_00_SKIN = F00_001_01_Body_00_SKIN;
            this.F00_001_01_Bottoms_01_CLOTH = F00_001_01_Bottoms_01_CLOTH;
            this.F00_001_01_Shoes_01_CLOTH = F00_001_01_Shoes_01_CLOTH;
            this.F00_001_01_Tops_01_CLOTH = F00_001_01_Tops_01_CLOTH;
            this.F00_001_02_Tops_01_CLOTH = F00_001_02_Tops_01_CLOTH;
            this.F00_002_01_Shoes_01_CLOTH = F00_002_01_Shoes_01_CLOTH;
            this.F00_002_01_Tops_01_CLOTH = F00_002_01_Tops_01_CLOTH;
            this.F00_002_02_Body_00_SKIN = F00_002_02_Body_00_SKIN;
            this.F00_002_02_Tops_01_CLOTH = F00_002_02_Tops_01_CLOTH;
            this.F00_002_03_Tops_01_CLOTH = F00_002_03_Tops_01_CLOTH;
            this.F00_002_04_Tops_01_CLOTH = F00_002_04_Tops_01_CLOTH;
            this.F00_003_01_AccessoryNeck_01_CLOTH = F00_003_01_AccessoryNeck_01_CLOTH;
            this.F00_003_01_Body_00_SKIN = F00_003_01_Body_00_SKIN;
            this.F00_003_01_Bottoms_01_CLOTH = F00_003_01_Bottoms_01_CLOTH;
            this.F00_003_01_Shoes_01_CLOTH = F00_003_01_Shoes_01_CLOTH;
            this.F00_003_01_Tops_01_CLOTH = F00_003_01_Tops_01_CLOTH;
            this.F00_003_02_Tops_01_CLOTH = F00_003_02_Tops_01_CLOTH;
            this.F00_004_00_Body_00_SKIN = F00_004_00_Body_00_SKIN;
            this.F00_004_01_Bottoms_01_CLOTH = F00_004_01_Bottoms_01_CLOTH;
            this.F00_004_01_Shoes_01_CLOTH = F00_004_01_Shoes_01_CLOTH;
            this.F00_004_01_Tops_01_CLOTH = F00_004_01_Tops_01_CLOTH;
            this.F00_005_01_Shoes_01_CLOTH = F00_005_01_Shoes_01_CLOTH;
            this.F00_005_01_Tops_01_CLOTH = F00_005_01_Tops_01_CLOTH;
            this.F00_006_01_Shoes_01_CLOTH = F00_006_01_Shoes_01_CLOTH;
            this.F00_006_01_Tops_01_CLOTH = F00_006_01_Tops_01_CLOTH;
            this.F00_007_01_Shoes_01_CLOTH = F00_007_01_Shoes_01_CLOTH;
            this.F00_008_01_Body_00_SKIN = F00_008_01_Body_00_SKIN;
            this.F00_008_01_Bottoms_01_CLOTH = F00_008_01_Bottoms_01_CLOTH;
            this.F00_008_01_Tops_01_CLOTH = F00_008_01_Tops_01_CLOTH;
            this.F00_008_02_Tops_01_CLOTH = F00_008_02_Tops_01_CLOTH;
            this.F00_008_03_Tops_01_CLOTH = F00_008_03_Tops_01_CLOTH;
        }
    }
}

namespace MilaBex.UI.Messages.Model.F00.LongCoat.BlendShape
{
    /// <summary>
    /// Holds one string per named entry for the LongCoat outfit. Classes with the same name but
    /// different property sets live in the Formal1, Casual1, Casual2 and Casual3 namespaces, so
    /// which BlendShape a reference means depends entirely on its namespace or full path.
    /// </summary>
    public sealed class BlendShape
    {
        /// <summary>
        /// The properties run in alphabetical order, from AllVolume to WestWrinkle, and the
        /// constructor parameters follow the same order. Inserting a new entry in its alphabetical
        /// place keeps the two lists easy to compare.
        /// </summary>
        public string AllVolume
        {
            get;
        }
        public string ArmFat
        {
            get;
        }
        public string ArmLong
        {
            get;
        }
        public string ArmPuff00
        {
            get;
        }
        public string ArmPuff01
        {
            get;
        }
        public string ArmRoll
        {
            get;
        }
        public string ArmShort
        {
            get;
        }
        public string ArmSpread
        {
            get;
        }
        public string ArmWide00
        {
            get;
        }
        public string ArmWide01
        {
            get;
        }
        public string ArmWideFlat00
        {
            get;
        }
        public string ArmWideFlat01
        {
            get;
        }
        public string ArmWrinkle
        {
            get;
        }
        public string NeckFlat
        {
            get;
        }
        public string NeckHigh
        {
            get;
        }
        public string NeckInside
        {
            get;
        }
        public string NeckLow
        {
            get;
        }
        public string NeckNarrow
        {
            get;
        }
        public string NeckVolume
        {
            get;
        }
        public string NeckWave
        {
            get;
        }
        public string NeckWide
        {
            get;
        }
        public string NeckWrinkle
        {
            get;
        }
        public string ShoulderCrees
        {
            get;
        }
        public string ShoulderPuff00
        {
            get;
        }
        public string ShoulderPuff01
        {
            get;
        }
        public string ShoulderPuff02
        {
            get;
        }
        public string ShoulderUP
        {
            get;
        }
        public string ShoulderWide
        {
            get;
        }
        public string UnderLong
        {
            get;
        }
        public string UnderShort
        {
            get;
        }
        public string UnderStretch
        {
            get;
        }
        public string UnderTight
        {
            get;
        }
        public string UnderWave
        {
            get;
        }
        public string UnderWide
        {
            get;
        }
        public string WaistFlat
        {
            get;
        }
        public string WestThin00
        {
            get;
        }
        public string WestThin01
        {
            get;
        }
        public string WestThin02
        {
            get;
        }
        public string WestThin03
        {
            get;
        }
        public string WestThin04
        {
            get;
        }
        public string WestWrinkle
        {
            get;
        }

        /// <summary>
        /// Copies all 41 strings positionally into the same-named properties. Neighbours such as
        /// ArmWide00 and ArmWide01, or WestThin00 through WestThin04, differ only by a digit and
        /// share the type string, so a shifted argument compiles and lands under the wrong name.
        /// </summary>
        public BlendShape( string AllVolume,string ArmFat,string ArmLong,string ArmPuff00,string ArmPuff01,string ArmRoll,string ArmShort,string ArmSpread,string ArmWide00,string ArmWide01,string ArmWideFlat00,string ArmWideFlat01,string ArmWrinkle,string NeckFlat,string NeckHigh,string NeckInside,string NeckLow,string NeckNarrow,string NeckVolume,string NeckWave,string NeckWide,string NeckWrinkle,string ShoulderCrees,string ShoulderPuff00,string ShoulderPuff01,string ShoulderPuff02,string ShoulderUP,string ShoulderWide,string UnderLong,string UnderShort,string UnderStretch,string UnderTight,string UnderWave,string UnderWide,string WaistFlat,string WestThin00,string WestThin01,string WestThin02,string WestThin03,string WestThin04,string WestWrinkle)
        {
            // As in Material, this. is what separates each property from its same-named parameter.
            // Dropping it leaves the property null.
            this.AllVolume = AllVolume;
            this.ArmFat = ArmFat;
            this.ArmLong = ArmLong;
            this.ArmPuff00 = ArmPuff00;
            this.ArmPuff01 = ArmPuff01;
            this.ArmRoll = ArmRoll;
            this.ArmShort = ArmShort;
            this.ArmSpread = ArmSpread;
            this.ArmWide00 = ArmWide00;
            this.ArmWide01 = ArmWide01;
            this.ArmWideFlat00 = ArmWideFlat00;
            this.ArmWideFlat01 = ArmWideFlat01;
            this.ArmWrinkle = ArmWrinkle;
            this.NeckFlat = NeckFlat;
            this.NeckHigh = NeckHigh;
            this.NeckInside = NeckInside;
            this.NeckLow = NeckLow;
            this.NeckNarrow = NeckNarrow;
            this.NeckVolume = NeckVolume;
            this.NeckWave = NeckWave;
            this.NeckWide = NeckWide;
            this.NeckWrinkle = NeckWrinkle;
            this.ShoulderCrees = ShoulderCrees;
            this.ShoulderPuff00 = ShoulderPuff00;
            this.ShoulderPuff01 = ShoulderPuff01;
            this.ShoulderPuff02 = ShoulderPuff02;
            this.ShoulderUP = ShoulderUP;
            this.ShoulderWide = ShoulderWide;
            this.UnderLong = UnderLong;
            this.UnderShort = UnderShort;
            this.UnderStretch = UnderStretch;
            this.UnderTight = UnderTight;
            this.UnderWave = UnderWave;
            this.UnderWide = UnderWide;
            this.WaistFlat = WaistFlat;
            this.WestThin00 = WestThin00;
            this.WestThin01 = WestThin01;
            this.WestThin02 = WestThin02;
            this.WestThin03 = WestThin03;
            this.WestThin04 = WestThin04;
            this.WestWrinkle = WestWrinkle;
        }
    }
}


namespace MilaBex.UI.Messages.Model.F00.LongCoat
{
    /// <summary>
    /// Wraps a single BlendShape. The type is written out in full because, inside namespace
    /// MilaBex.UI.Messages.Model.F00.LongCoat, the simple name BlendShape resolves to the nested
    /// namespace LongCoat.BlendShape rather than to the class it contains, and using it as a type
    /// would not compile.
    /// </summary>
    public sealed class LongCoat
    {
        /// <summary>
        /// The property shares its name with both the namespace and the class. C# permits a member
        /// named like its type, and the full path keeps the type reference unambiguous.
        /// </summary>
        public MilaBex.UI.Messages.Model.F00.LongCoat.BlendShape.BlendShape BlendShape
        {
            get;
        }

        /// <summary>
        /// Stores the argument as given, with no check. A LongCoat built with null makes a later
        /// read such as coat.BlendShape.ArmFat throw NullReferenceException.
        /// </summary>
        public LongCoat( MilaBex.UI.Messages.Model.F00.LongCoat.BlendShape.BlendShape BlendShape)
        {
            this.BlendShape = BlendShape;
        }
    }
}

namespace MilaBex.UI.Messages.Model.F00.Formal1.BlendShape
{
    /// <summary>
    /// The Formal1 variant of BlendShape, with five string entries. It shares HeightLong, ShoesHi,
    /// SleeveNarrow and similar names with the casual variants, but the types are unrelated, so one
    /// cannot be assigned to another.
    /// </summary>
    public sealed class BlendShape
    {
        public string HeightLong
        {
            get;
        }
        public string ShoesHeelSmall
        {
            get;
        }
        public string ShoesHi
        {
            get;
        }
        public string SleeveNarrow
        {
            get;
        }
        public string WaistNarrow
        {
            get;
        }

        /// <summary>
        /// Stores the five strings in declaration order. Mixing up ShoesHeelSmall and ShoesHi still
        /// compiles because both are strings.
        /// </summary>
        public BlendShape( string HeightLong,string ShoesHeelSmall,string ShoesHi,string SleeveNarrow,string WaistNarrow)
        {
            this.HeightLong = HeightLong;
            this.ShoesHeelSmall = ShoesHeelSmall;
            this.ShoesHi = ShoesHi;
            this.SleeveNarrow = SleeveNarrow;
            this.WaistNarrow = WaistNarrow;
        }
    }
}


namespace MilaBex.UI.Messages.Model.F00.Formal1
{
    /// <summary>
    /// Wraps the Formal1 BlendShape, which is fully qualified for the same namespace-versus-class
    /// reason as LongCoat. A null argument is stored and fails only on use.
    /// </summary>
    public sealed class Formal1
    {
        public MilaBex.UI.Messages.Model.F00.Formal1.BlendShape.BlendShape BlendShape
        {
            get;
        }

        public Formal1( MilaBex.UI.Messages.Model.F00.Formal1.BlendShape.BlendShape BlendShape)
        {
            this.BlendShape = BlendShape;
        }
    }
}

namespace MilaBex.UI.Messages.Model.F00.ClothingSet
{
    /// <summary>
    /// Holds nine strings keyed by F00_ codes. Accessory below has the same property names in the
    /// same constructor order, yet the two are separate types, so a ClothingSet cannot be passed
    /// where an Accessory is expected, or the reverse.
    /// </summary>
    public sealed class ClothingSet
    {
        public string F00_000
        {
            get;
        }
        public string F00_001_01
        {
            get;
        }
        public string F00_002_01
        {
            get;
        }
        public string F00_003_01
        {
            get;
        }
        public string F00_004_01
        {
            get;
        }
        public string F00_005_01
        {
            get;
        }
        public string F00_006_01
        {
            get;
        }
        public string F00_007_01
        {
            get;
        }
        public string F00_008_01
        {
            get;
        }

        /// <summary>
        /// Copies the nine arguments in order. Because all are strings and the names differ only in
        /// their digits, for example F00_006_01 against F00_007_01, positional calls are easy to
        /// shift by one without a compile error.
        /// </summary>
        public ClothingSet( string F00_000,string F00_001_01,string F00_002_01,string F00_003_01,string F00_004_01,string F00_005_01,string F00_006_01,string F00_007_01,string F00_008_01)
        {
            this.F00_000 = F00_000;
            this.F00_001_01 = F00_001_01;
            this.F00_002_01 = F00_002_01;
            this.F00_003_01 = F00_003_01;
            this.F00_004_01 = F00_004_01;
            this.F00_005_01 = F00_005_01;
            this.F00_006_01 = F00_006_01;
            this.F00_007_01 = F00_007_01;
            this.F00_008_01 = F00_008_01;
        }
    }
}

namespace MilaBex.UI.Messages.Model.F00.Casual3.BlendShape
{
    /// <summary>
    /// The smallest BlendShape variant: two strings, ShoesHi and ShoesLow.
    /// </summary>
    public sealed class BlendShape
    {
        public string ShoesHi
        {
            get;
        }
        public string ShoesLow
        {
            get;
        }

        /// <summary>
        /// The two parameters are both strings, so reversing them compiles and swaps the stored
        /// values. Callers should name the arguments.
        /// </summary>
        public BlendShape( string ShoesHi,string ShoesLow)
        {
            this.ShoesHi = ShoesHi;
            this.ShoesLow = ShoesLow;
        }
    }
}


namespace MilaBex.UI.Messages.Model.F00.Casual3
{
    /// <summary>
    /// Wraps the Casual3 BlendShape under its full path, because inside this namespace the bare
    /// name BlendShape means the nested namespace Casual3.BlendShape.
    /// </summary>
    public sealed class Casual3
    {
        public MilaBex.UI.Messages.Model.F00.Casual3.BlendShape.BlendShape BlendShape
        {
            get;
        }

        public Casual3( MilaBex.UI.Messages.Model.F00.Casual3.BlendShape.BlendShape BlendShape)
        {
            this.BlendShape = BlendShape;
        }
    }
}

namespace MilaBex.UI.Messages.Model.F00.Casual2.BlendShape
{
    /// <summary>
    /// Casual2 variant of BlendShape with eight string entries in alphabetical order, from
    /// FoodNarrow to WidthWide.
    /// </summary>
    public sealed class BlendShape
    {
        public string FoodNarrow
        {
            get;
        }
        public string HeightLong
        {
            get;
        }
        public string ShoesHi
        {
            get;
        }
        public string ShoesLow
        {
            get;
        }
        public string SleeveCrease
        {
            get;
        }
        public string SleeveSqueeze
        {
            get;
        }
        public string SleeveThick
        {
            get;
        }
        public string WidthWide
        {
            get;
        }

        /// <summary>
        /// Assigns the eight strings in the order they are declared. The three Sleeve entries sit
        /// side by side, so a shifted argument among them still compiles.
        /// </summary>
        public BlendShape( string FoodNarrow,string HeightLong,string ShoesHi,string ShoesLow,string SleeveCrease,string SleeveSqueeze,string SleeveThick,string WidthWide)
        {
            this.FoodNarrow = FoodNarrow;
            this.HeightLong = HeightLong;
            this.ShoesHi = ShoesHi;
            this.ShoesLow = ShoesLow;
            this.SleeveCrease = SleeveCrease;
            this.SleeveSqueeze = SleeveSqueeze;
            this.SleeveThick = SleeveThick;
            this.WidthWide = WidthWide;
        }
    }
}


namespace MilaBex.UI.Messages.Model.F00.Casual2
{
    /// <summary>
    /// Wraps the Casual2 BlendShape, qualified in full for the same reason as the other outfit
    /// wrappers. No null check is made.
    /// </summary>
    public sealed class Casual2
    {
        public MilaBex.UI.Messages.Model.F00.Casual2.BlendShape.BlendShape BlendShape
        {
            get;
        }

        public Casual2( MilaBex.UI.Messages.Model.F00.Casual2.BlendShape.BlendShape BlendShape)
        {
            this.BlendShape = BlendShape;
        }
    }
}

namespace MilaBex.UI.Messages.Model.F00.Casual1.BlendShape
{
    /// <summary>
    /// Casual1 variant of BlendShape: six strings, alphabetical from HeightLong to WidthWide.
    /// </summary>
    public sealed class BlendShape
    {
        public string HeightLong
        {
            get;
        }
        public string ShoesHi
        {
            get;
        }
        public string ShoesLow
        {
            get;
        }
        public string SleeveLong
        {
            get;
        }
        public string SleeveNarrow
        {
            get;
        }
        public string WidthWide
        {
            get;
        }

        /// <summary>
        /// Positional copy of six strings. The same ShoesHi/ShoesLow and SleeveLong/SleeveNarrow
        /// pairs that appear in other variants sit next to each other here.
        /// </summary>
        public BlendShape( string HeightLong,string ShoesHi,string ShoesLow,string SleeveLong,string SleeveNarrow,string WidthWide)
        {
            this.HeightLong = HeightLong;
            this.ShoesHi = ShoesHi;
            this.ShoesLow = ShoesLow;
            this.SleeveLong = SleeveLong;
            this.SleeveNarrow = SleeveNarrow;
            this.WidthWide = WidthWide;
        }
    }
}

namespace MilaBex.UI.Messages.Model.F00.Casual1
{
    /// <summary>
    /// Wraps the Casual1 BlendShape. The full type path is required because inside this namespace
    /// the bare name BlendShape means the nested namespace.
    /// </summary>
    public sealed class Casual1
    {
        public MilaBex.UI.Messages.Model.F00.Casual1.BlendShape.BlendShape BlendShape
        {
            get;
        }

        public Casual1( MilaBex.UI.Messages.Model.F00.Casual1.BlendShape.BlendShape BlendShape)
        {
            this.BlendShape = BlendShape;
        }
    }
}

namespace MilaBex.UI.Messages.Model.F00.Accessory
{
    /// <summary>
    /// Same nine F00_ property names as ClothingSet, kept as a distinct type. Values set here are
    /// independent of any ClothingSet, so equal keys in the two classes may hold different strings.
    /// </summary>
    public sealed class Accessory
    {
        public string F00_000
        {
            get;
        }
        public string F00_001_01
        {
            get;
        }
        public string F00_002_01
        {
            get;
        }
        public string F00_003_01
        {
            get;
        }
        public string F00_004_01
        {
            get;
        }
        public string F00_005_01
        {
            get;
        }
        public string F00_006_01
        {
            get;
        }
        public string F00_007_01
        {
            get;
        }
        public string F00_008_01
        {
            get;
        }

        /// <summary>
        /// Copies the nine strings in the order the properties are declared.
        /// </summary>
        public Accessory( string F00_000,string F00_001_01,string F00_002_01,string F00_003_01,string F00_004_01,string F00_005_01,string F00_006_01,string F00_007_01,string F00_008_01)
        {
            this.F00_000 = F00_000;
            this.F00_001_01 = F00_001_01;
            this.F00_002_01 = F00_002_01;
            this.F00_003_01 = F00_003_01;
            this.F00_004_01 = F00_004_01;
            this.F00_005_01 = F00_005_01;
            this.F00_006_01 = F00_006_01;
            this.F00_007_01 = F00_007_01;
            this.F00_008_01 = F00_008_01;
        }
    }
}

namespace MilaBex.UI.Messages.Mobile.View.RetryFetchCoinDialogTransform
{
    /// <summary>
    /// Holds one Retry string, the same shape as RetryFetchCoinDialog below. View keeps one
    /// instance of each, and the two are filled independently, so they can carry different text.
    /// </summary>
    public sealed class RetryFetchCoinDialogTransform
    {
        public string Retry
        {
            get;
        }
        
        /// <summary>
        /// Stores the argument unchanged. Null is accepted.
        /// </summary>
        public RetryFetchCoinDialogTransform( string Retry)
        {
            this.Retry = Retry;
        }
    }
}
namespace MilaBex.UI.Messages.Mobile.View.RetryFetchCoinDialog
{
    /// <summary>
    /// Holds one Retry string for this dialog. It stays fixed after construction because the
    /// property has no setter.
    /// </summary>
    public sealed class RetryFetchCoinDialog
    {
        public string Retry
        {
            get;
        }

        public RetryFetchCoinDialog( string Retry)
        {
            this.Retry = Retry;
        }
    }
}

namespace MilaBex.UI.Messages.Mobile.View.AlertPrimaryDialogTransform
{
    /// <summary>
    /// Holds one Ok string, matching AlertPrimaryDialog in shape. Because it is a separate type,
    /// one cannot be passed where the other is expected.
    /// </summary>
    public sealed class AlertPrimaryDialogTransform
    {
        public string Ok
        {
            get;
        }
        
        public AlertPrimaryDialogTransform( string Ok)
        {
            this.Ok = Ok;
        }
    }
}
namespace MilaBex.UI.Messages.Mobile.View.AlertPrimaryDialog
{
    /// <summary>
    /// Holds one Ok string. Its shape is identical to AlertDialog's, but the two types are
    /// distinct.
    /// </summary>
    public sealed class AlertPrimaryDialog
    {
        public string Ok
        {
            get;
        }

        public AlertPrimaryDialog( string Ok)
        {
            this.Ok = Ok;
        }
    }
}

namespace MilaBex.UI.Messages.Mobile.View.AlertDialogTransform
{
    /// <summary>
    /// Holds one Ok string, paired in View with AlertDialog.
    /// </summary>
    public sealed class AlertDialogTransform
    {
        public string Ok
        {
            get;
        }
        
        public AlertDialogTransform( string Ok)
        {
            this.Ok = Ok;
        }
    }
}
namespace MilaBex.UI.Messages.Mobile.View.AlertDialog
{
    /// <summary>
    /// Holds one Ok string. It is the first member View takes in its constructor.
    /// </summary>
    public sealed class AlertDialog
    {
        public string Ok
        {
            get;
        }

        public AlertDialog( string Ok)
        {
            this.Ok = Ok;
        }
    }
}

namespace MilaBex.UI.Messages.Mobile.View
{
    /// <summary>
    /// Groups the six dialog text holders. Each member type is written as a full path because,
    /// inside namespace MilaBex.UI.Messages.Mobile.View, a simple name such as AlertDialog resolves
    /// to the nested namespace of that name rather than to the class.
    /// </summary>
    public sealed class View
    {
        public MilaBex.UI.Messages.Mobile.View.AlertDialog.AlertDialog AlertDialog
        {
            get;
        }
        public MilaBex.UI.Messages.Mobile.View.AlertDialogTransform.AlertDialogTransform AlertDialogTransform
        {
            get;
        }
        public MilaBex.UI.Messages.Mobile.View.AlertPrimaryDialog.AlertPrimaryDialog AlertPrimaryDialog
        {
            get;
        }
        public MilaBex.UI.Messages.Mobile.View.AlertPrimaryDialogTransform.AlertPrimaryDialogTransform AlertPrimaryDialogTransform
        {
            get;
        }
        public MilaBex.UI.Messages.Mobile.View.RetryFetchCoinDialog.RetryFetchCoinDialog RetryFetchCoinDialog
        {
            get;
        }
        public MilaBex.UI.Messages.Mobile.View.RetryFetchCoinDialogTransform.RetryFetchCoinDialogTransform RetryFetchCoinDialogTransform
        {
            get;
        }

        /// <summary>
        /// Parameters come in pairs, each plain holder followed by its Transform counterpart. Every
        /// parameter has a different type, so a misordered call fails to compile instead of storing
        /// values in the wrong place.
        /// </summary>
        public View( MilaBex.UI.Messages.Mobile.View.AlertDialog.AlertDialog AlertDialog,MilaBex.UI.Messages.Mobile.View.AlertDialogTransform.AlertDialogTransform AlertDialogTransform,MilaBex.UI.Messages.Mobile.View.AlertPrimaryDialog.AlertPrimaryDialog AlertPrimaryDialog,MilaBex.UI.Messages.Mobile.View.AlertPrimaryDialogTransform.AlertPrimaryDialogTransform AlertPrimaryDialogTransform,MilaBex.UI.Messages.Mobile.View.RetryFetchCoinDialog.RetryFetchCoinDialog RetryFetchCoinDialog,MilaBex.UI.Messages.Mobile.View.RetryFetchCoinDialogTransform.RetryFetchCoinDialogTransform RetryFetchCoinDialogTransform)
        {
            this.AlertDialog = AlertDialog;
            this.AlertDialogTransform = AlertDialogTransform;
            this.AlertPrimaryDialog = AlertPrimaryDialog;
            this.AlertPrimaryDialogTransform = AlertPrimaryDialogTransform;
            this.RetryFetchCoinDialog = RetryFetchCoinDialog;
            this.RetryFetchCoinDialogTransform = RetryFetchCoinDialogTransform;
        }
    }
}

namespace MilaBex.UI.Messages.Mobile
{
    /// <summary>
    /// Root of the UI text branch: Main leads to the screen hierarchy and View to the dialogs. A
    /// second class named View exists in MilaBex.UI.Messages.Mobile.Main.View, and the full paths
    /// here select the dialog one.
    /// </summary>
    public sealed class Mobile
    {
        public MilaBex.UI.Messages.Mobile.Main.Main Main
        {
            get;
        }
        public MilaBex.UI.Messages.Mobile.View.View View
        {
            get;
        }

        /// <summary>
        /// Both branches are stored as passed. A Mobile built with a null Main or View fails only
        /// when a reader walks into that branch.
        /// </summary>
        public Mobile( MilaBex.UI.Messages.Mobile.Main.Main Main,MilaBex.UI.Messages.Mobile.View.View View)
        {
            this.Main = Main;
            this.View = View;
        }
    }
}

namespace MilaBex.UI.Messages.Mobile.Main.View.Studio.Stage.ModelsDrawer.ModelsDrawerTabTransform
{
    /// <summary>
    /// Holds one string, VRoidHun, set once by the constructor.
    /// </summary>
    public sealed class ModelsDrawerTabTransform
    {
        public string VRoidHun
        {
            get;
        }
        
        public ModelsDrawerTabTransform( string VRoidHun)
        {
            this.VRoidHun = VRoidHun;
        }
    }
}
namespace MilaBex.UI.Messages.Mobile.Main.View.Studio.Stage.ModelsDrawer.ModelsDrawerTab
{
    /// <summary>
    /// Holds one string, VRoidHub, fixed after construction.
    /// </summary>
    public sealed class ModelsDrawerTab
    {
        public string VRoidHub
        {
            get;
        }
        public ModelsDrawerTab(string VRoidHub)
        {
            this.VRoidHub = VRoidHub;
        }
    }
}

namespace MilaBex.UI.Messages.Mobile.Main.View.Studio.Stage.ModelsDrawer
{
    /// <summary>
    /// Holds its own VRoidHub string alongside a tab holder and a tab-transform holder. The three
    /// are set independently, so nothing keeps their strings equal.
    /// </summary>
    public sealed class ModelsDrawer
    {
        public string VRoidHub
        {
            get;
        }
        public MilaBex.UI.Messages.Mobile.Main.View.Studio.Stage.ModelsDrawer.ModelsDrawerTabTransform.ModelsDrawerTabTransform ModelsDrawerTabTransform
        {
            get;
        }
        public MilaBex.UI.Messages.Mobile.Main.View.Studio.Stage.ModelsDrawer.ModelsDrawerTab.ModelsDrawerTab ModelsDrawerTab
        {
            get;
        }

        /// <summary>
        /// The parameter order (tab, tab transform, string) differs from the property declaration
        /// order (string, transform, tab). Positional calls must follow this signature, not the
        /// property list; since the three types differ, a mismatch fails to compile.
        /// </summary>
        public ModelsDrawer(MilaBex.UI.Messages.Mobile.Main.View.Studio.Stage.ModelsDrawer.ModelsDrawerTab.ModelsDrawerTab ModelsDrawerTab, MilaBex.UI.Messages.Mobile.Main.View.Studio.Stage.ModelsDrawer.ModelsDrawerTabTransform.ModelsDrawerTabTransform ModelsDrawerTabTransform, string VRoidHub)
        {
            this.ModelsDrawerTab = ModelsDrawerTab;
            this.ModelsDrawerTabTransform = ModelsDrawerTabTransform;
            this.VRoidHub = VRoidHub;
        }
    }
}

namespace MilaBex.UI.Messages.Mobile.Main.View.Studio.Stage.PhotoDrawerTransform
{
    /// <summary>
    /// Holds three strings, Custom, NoFilter and Sixty, with the same names as PhotoDrawer below.
    /// </summary>
    public sealed class PhotoDrawerTransform
    {
        public string Custom
        {
            get;
        }
        public string NoFilter
        {
            get;
        }
        public string Sixty
        {
            get;
        }

        /// <summary>
        /// Assigns the three strings in parameter order. Since all are strings, swapping NoFilter
        /// and Sixty compiles and stores each under the other's name.
        /// </summary>
        public PhotoDrawerTransform(string Custom, string NoFilter,string Sixty)
        {
            this.Custom = Custom;
            this.NoFilter = NoFilter;
            this.Sixty = Sixty;
        }
    }
}
namespace MilaBex.UI.Messages.Mobile.Main.View.Studio.Stage.PhotoDrawer
{
    /// <summary>
    /// Holds Custom, NoFilter and Sixty. Stage keeps this object and a PhotoDrawerTransform side by
    /// side, and each is filled separately.
    /// </summary>
    public sealed class PhotoDrawer
    {
        public string Custom
        {
            get;
        }
        public string NoFilter
        {
            get;
        }
        public string Sixty
        {
            get;
        }
        
        /// <summary>
        /// Copies the three strings as given, with no check for null or empty values.
        /// </summary>
        public PhotoDrawer(string Custom, string NoFilter, string Sixty)
        {
            this.Custom = Custom;
            this.NoFilter = NoFilter;
            this.Sixty = Sixty;
        }
    }
}

namespace MilaBex.UI.Messages.Mobile.Main.View.Studio.Stage
{
    /// <summary>
    /// Custom and NoFilter appear here and again on PhotoDrawer and PhotoDrawerTransform. Each copy
    /// is set at its own construction, so nothing keeps them equal.
    /// </summary>
    public sealed class Stage
    {
        public string Custom
        {
            get;
        }
        public MilaBex.UI.Messages.Mobile.Main.View.Studio.Stage.ModelsDrawer.ModelsDrawer ModelsDrawer
        {
            get;
        }
        public string NoFilter
        {
            get;
        }
        public MilaBex.UI.Messages.Mobile.Main.View.Studio.Stage.PhotoDrawer.PhotoDrawer PhotoDrawer
        {
            get;
        }
        public MilaBex.UI.Messages.Mobile.Main.View.Studio.Stage.PhotoDrawerTransform.PhotoDrawerTransform PhotoDrawerTransform
        {
            get;
        }

        /// <summary>
        /// The arguments alternate between strings and objects: Custom, ModelsDrawer, NoFilter,
        /// PhotoDrawer, PhotoDrawerTransform. Swapping PhotoDrawer with PhotoDrawerTransform fails
        /// to compile because their types differ, but swapping Custom with NoFilter compiles
        /// because both are strings.
        /// </summary>
        public Stage(string Custom, MilaBex.UI.Messages.Mobile.Main.View.Studio.Stage.ModelsDrawer.ModelsDrawer ModelsDrawer,string NoFilter, MilaBex.UI.Messages.Mobile.Main.View.Studio.Stage.PhotoDrawer.PhotoDrawer PhotoDrawer,MilaBex.UI.Messages.Mobile.Main.View.Studio.Stage.PhotoDrawerTransform.PhotoDrawerTransform PhotoDrawerTransform)
        {
            this.Custom = Custom;
            this.ModelsDrawer = ModelsDrawer;
            this.NoFilter = NoFilter;
            this.PhotoDrawer = PhotoDrawer;
            this.PhotoDrawerTransform = PhotoDrawerTransform;
        }
    }
}

namespace MilaBex.UI.Messages.Mobile.Main.View.Studio
{
    /// <summary>
    /// Holds a single Stage. It is the one link between the screen-level View and the drawers below
    /// it.
    /// </summary>
    public sealed class Studio
    {
        public MilaBex.UI.Messages.Mobile.Main.View.Studio.Stage.Stage Stage
        {
            get;
        }

        public Studio( MilaBex.UI.Messages.Mobile.Main.View.Studio.Stage.Stage Stage)
        {
            this.Stage = Stage;
        }
    }
}

namespace MilaBex.UI.Messages.Mobile.Main.View
{
    /// <summary>
    /// The screen-level View, a different class from the dialog View under
    /// MilaBex.UI.Messages.Mobile. Its Main, MainTransform and ModelSelectorTransform types come
    /// from namespaces nested under MilaBex.UI.Messages.Mobile.Main.View.
    /// </summary>
    public sealed class View
    {
        public MilaBex.UI.Messages.Mobile.Main.View.Main.Main Main
        {
            get;
        }
        public MilaBex.UI.Messages.Mobile.Main.View.MainTransform.MainTransform MainTransform
        {
            get;
        }
        public MilaBex.UI.Messages.Mobile.Main.View.ModelSelectorTransform.ModelSelectorTransform ModelSelectorTransform
        {
            get;
        }
        public MilaBex.UI.Messages.Mobile.Main.View.Studio.Studio Studio
        {
            get;
        }

        /// <summary>
        /// Stores the four branches in parameter order. Each has a distinct type, so a misplaced
        /// argument is caught at compile time.
        /// </summary>
        public View( MilaBex.UI.Messages.Mobile.Main.View.Main.Main Main,MilaBex.UI.Messages.Mobile.Main.View.MainTransform.MainTransform MainTransform,MilaBex.UI.Messages.Mobile.Main.View.ModelSelectorTransform.ModelSelectorTransform ModelSelectorTransform,MilaBex.UI.Messages.Mobile.Main.View.Studio.Studio Studio)
        {
            this.Main = Main;
            this.MainTransform = MainTransform;
            this.ModelSelectorTransform = ModelSelectorTransform;
            this.Studio = Studio;
        }
    }
}

namespace MilaBex.UI.Messages.Mobile.Main
{
    /// <summary>
    /// Entry point of the screen-text branch. A reader follows a path such as
    /// mobile.Main.View.Studio.Stage.PhotoDrawer.Sixty, and every step must be non-null for that
    /// chain to succeed.
    /// </summary>
    public sealed class Main
    {
        public MilaBex.UI.Messages.Mobile.Main.View.View View
        {
            get;
        }

        public Main( MilaBex.UI.Messages.Mobile.Main.View.View View)
        {
            this.View = View;
        }
    }
}
