/*
 * Defines immutable message models that carry one string per named blend shape for each N00 item,
 * plus a flat set of strings in ClothingSet. Most items pair a wrapper class with a BlendShape
 * class in a child namespace, and the wrapper's single BlendShape property holds it. A caller
 * therefore builds the inner BlendShape first and then passes it to the wrapper's constructor.
 * Each value is set once through a positional constructor and read through get-only properties, so
 * an instance never changes after construction. No constructor checks its arguments: nulls, empty
 * strings and repeated values are stored exactly as passed.
 */
namespace MilaBex.UI.Messages.Model.N00.LongCoat.BlendShape
{
	/// <summary>
	/// Holds the LongCoat values as 88 strings, one per blend shape name, in 88 get-only
	/// properties. It also includes every name that LongBoots.BlendShape has, from Crease to
	/// TopSpreadZ. The two classes share no base type, so moving values between them means copying
	/// each property by hand.
	/// </summary>
	public sealed class BlendShape
	{
		/// <summary>
		/// A C# identifier cannot begin with a digit, so these names carry a leading underscore
		/// before the 01 or 02 group number. Callers must spell that underscore exactly when
		/// reading the property or when naming the argument.
		/// </summary>
		public string _01AccessoryTieNeckNarrow { get; }
		public string _01AccessoryTieNeckWide { get; }
		public string _01AccessoryTieRootNarrow { get; }
		public string _01AccessoryTieRootWide { get; }
		public string _01AccessoryTieWidthNarrow { get; }
		public string _01AccessoryTieWidthWide { get; }
		public string _01AccessoryTieYDown { get; }
		public string _01AccessoryTieYUp { get; }
		public string _01AccessoryTieZDown { get; }
		public string _01AccessoryTieZUp { get; }
		/// <summary>
		/// The 02 group has NeckNarrow, NeckWide, YDown, YUp, ZDown and ZUp like the 01 group, but
		/// it drops the Root and Width pairs and adds left and right Ring and String pairs.
		/// </summary>
		public string _02AccessoryTieNeckNarrow { get; }
		public string _02AccessoryTieNeckWide { get; }
		public string _02AccessoryTieRingLongL { get; }
		public string _02AccessoryTieRingLongR { get; }
		/// <summary>
		/// Unlike the other left and right pairs, this pair puts an underscore before L and R. Code
		/// that builds the name from a base plus L or R will not match these two.
		/// </summary>
		public string _02AccessoryTieRingLow_L { get; }
		public string _02AccessoryTieRingLow_R { get; }
		public string _02AccessoryTieRingShortL { get; }
		public string _02AccessoryTieRingShortR { get; }
		public string _02AccessoryTieRingUpL { get; }
		public string _02AccessoryTieRingUpR { get; }
		public string _02AccessoryTieStringBendL { get; }
		public string _02AccessoryTieStringBendR { get; }
		public string _02AccessoryTieStringShortL { get; }
		public string _02AccessoryTieStringShortR { get; }
		public string _02AccessoryTieYDown { get; }
		public string _02AccessoryTieYUp { get; }
		public string _02AccessoryTieZDown { get; }
		public string _02AccessoryTieZUp { get; }
		/// <summary>
		/// From here on the names are plain identifiers with no group prefix. They follow the same
		/// ordinal ordering as above, and ShoulderCrees, ShoulderUP and the WestThin series are
		/// spelled exactly as they stand here.
		/// </summary>
		public string AllVolume { get; }
		public string ArmFat { get; }
		public string ArmLong { get; }
		public string ArmPuff00 { get; }
		public string ArmPuff01 { get; }
		public string ArmRoll { get; }
		public string ArmShort { get; }
		public string ArmSpread { get; }
		public string ArmWide00 { get; }
		public string ArmWide01 { get; }
		public string ArmWideFlat00 { get; }
		public string ArmWideFlat01 { get; }
		public string ArmWrinkle { get; }
		/// <summary>
		/// Crease through InflateBottom, and SoleFlat through TopSpreadZ further down, repeat the
		/// LongBoots.BlendShape names word for word.
		/// </summary>
		public string Crease { get; }
		public string FootThick { get; }
		public string HeelExtrude { get; }
		public string HeelLow { get; }
		public string HeelLowFlat { get; }
		public string HeelThinZ { get; }
		public string InflateAll { get; }
		public string InflateAnkle { get; }
		public string InflateBottom { get; }
		public string NeckFlat { get; }
		public string NeckHigh { get; }
		public string NeckInside { get; }
		public string NeckLow { get; }
		public string NeckNarrow { get; }
		public string NeckVolume { get; }
		public string NeckWave { get; }
		public string NeckWide { get; }
		public string NeckWrinkle { get; }
		public string ShoulderCrees { get; }
		public string ShoulderPuff00 { get; }
		public string ShoulderPuff01 { get; }
		public string ShoulderPuff02 { get; }
		public string ShoulderUP { get; }
		public string ShoulderWide { get; }
		public string SoleFlat { get; }
		public string SoleThick1 { get; }
		public string SoleThick2 { get; }
		public string ToeInflate { get; }
		public string ToeSharpen { get; }
		public string ToeThick { get; }
		public string ToeWide { get; }
		public string TopSpread { get; }
		public string TopSpreadX { get; }
		public string TopSpreadZ { get; }
		public string UnderLong { get; }
		public string UnderShort { get; }
		public string UnderStretch { get; }
		public string UnderTight { get; }
		public string UnderWave { get; }
		public string UnderWide { get; }
		public string WaistFlat { get; }
		public string WestThin00 { get; }
		public string WestThin01 { get; }
		public string WestThin02 { get; }
		public string WestThin03 { get; }
		public string WestThin04 { get; }
		public string WestWrinkle { get; }

		/// <summary>
		/// Takes all 88 values positionally, in the same order as the properties above. Every
		/// parameter is a string, so swapping two arguments still compiles and silently stores each
		/// value under the other's name. Named arguments such as ArmFat: value avoid that, because
		/// each parameter name equals its property name.
		/// </summary>
		public BlendShape (string _01AccessoryTieNeckNarrow, string _01AccessoryTieNeckWide, string _01AccessoryTieRootNarrow, string _01AccessoryTieRootWide, string _01AccessoryTieWidthNarrow, string _01AccessoryTieWidthWide, string _01AccessoryTieYDown, string _01AccessoryTieYUp, string _01AccessoryTieZDown, string _01AccessoryTieZUp, string _02AccessoryTieNeckNarrow, string _02AccessoryTieNeckWide, string _02AccessoryTieRingLongL, string _02AccessoryTieRingLongR, string _02AccessoryTieRingLow_L, string _02AccessoryTieRingLow_R, string _02AccessoryTieRingShortL, string _02AccessoryTieRingShortR, string _02AccessoryTieRingUpL, string _02AccessoryTieRingUpR, string _02AccessoryTieStringBendL, string _02AccessoryTieStringBendR, string _02AccessoryTieStringShortL, string _02AccessoryTieStringShortR, string _02AccessoryTieYDown, string _02AccessoryTieYUp, string _02AccessoryTieZDown, string _02AccessoryTieZUp, string AllVolume, string ArmFat, string ArmLong, string ArmPuff00, string ArmPuff01, string ArmRoll, string ArmShort, string ArmSpread, string ArmWide00, string ArmWide01, string ArmWideFlat00, string ArmWideFlat01, string ArmWrinkle, string Crease, string FootThick, string HeelExtrude, string HeelLow, string HeelLowFlat, string HeelThinZ, string InflateAll, string InflateAnkle, string InflateBottom, string NeckFlat, string NeckHigh, string NeckInside, string NeckLow, string NeckNarrow, string NeckVolume, string NeckWave, string NeckWide, string NeckWrinkle, string ShoulderCrees, string ShoulderPuff00, string ShoulderPuff01, string ShoulderPuff02, string ShoulderUP, string ShoulderWide, string SoleFlat, string SoleThick1, string SoleThick2, string ToeInflate, string ToeSharpen, string ToeThick, string ToeWide, string TopSpread, string TopSpreadX, string TopSpreadZ, string UnderLong, string UnderShort, string UnderStretch, string UnderTight, string UnderWave, string UnderWide, string WaistFlat, string WestThin00, string WestThin01, string WestThin02, string WestThin03, string WestThin04, string WestWrinkle)
		{
			// The this. prefix is required, because each parameter has the same name as its
			// property. Written as _01AccessoryTieNeckNarrow = _01AccessoryTieNeckNarrow, the line
			// would assign the parameter to itself and the property would stay null.
			this._01AccessoryTieNeckNarrow = _01AccessoryTieNeckNarrow;
			this._01AccessoryTieNeckWide = _01AccessoryTieNeckWide;
			this._01AccessoryTieRootNarrow = _01AccessoryTieRootNarrow;
			this._01AccessoryTieRootWide = _01AccessoryTieRootWide;
			this._01AccessoryTieWidthNarrow = _01AccessoryTieWidthNarrow;
			this._01AccessoryTieWidthWide = _01AccessoryTieWidthWide;
			this._01AccessoryTieYDown = _01AccessoryTieYDown;
			this._01AccessoryTieYUp = _01AccessoryTieYUp;
			this._01AccessoryTieZDown = _01AccessoryTieZDown;
			this._01AccessoryTieZUp = _01AccessoryTieZUp;
			this._02AccessoryTieNeckNarrow = _02AccessoryTieNeckNarrow;
			this._02AccessoryTieNeckWide = _02AccessoryTieNeckWide;
			this._02AccessoryTieRingLongL = _02AccessoryTieRingLongL;
			this._02AccessoryTieRingLongR = _02AccessoryTieRingLongR;
			this._02AccessoryTieRingLow_L = _02AccessoryTieRingLow_L;
			this._02AccessoryTieRingLow_R = _02AccessoryTieRingLow_R;
			this._02AccessoryTieRingShortL = _02AccessoryTieRingShortL;
			this._02AccessoryTieRingShortR = _02AccessoryTieRingShortR;
			this._02AccessoryTieRingUpL = _02AccessoryTieRingUpL;
			this._02AccessoryTieRingUpR = _02AccessoryTieRingUpR;
			this._02AccessoryTieStringBendL = _02AccessoryTieStringBendL;
			this._02AccessoryTieStringBendR = _02AccessoryTieStringBendR;
			this._02AccessoryTieStringShortL = _02AccessoryTieStringShortL;
			this._02AccessoryTieStringShortR = _02AccessoryTieStringShortR;
			this._02AccessoryTieYDown = _02AccessoryTieYDown;
			this._02AccessoryTieYUp = _02AccessoryTieYUp;
			this._02AccessoryTieZDown = _02AccessoryTieZDown;
			this._02AccessoryTieZUp = _02AccessoryTieZUp;
			// The assignments follow the parameter list one to one. Adding a property therefore
			// means adding a parameter and an assignment, and every existing call site must pass
			// one more argument.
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
			this.Crease = Crease;
			this.FootThick = FootThick;
			this.HeelExtrude = HeelExtrude;
			this.HeelLow = HeelLow;
			this.HeelLowFlat = HeelLowFlat;
			this.HeelThinZ = HeelThinZ;
			this.InflateAll = InflateAll;
			this.InflateAnkle = InflateAnkle;
			this.InflateBottom = InflateBottom;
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
			this.SoleFlat = SoleFlat;
			this.SoleThick1 = SoleThick1;
			this.SoleThick2 = SoleThick2;
			this.ToeInflate = ToeInflate;
			this.ToeSharpen = ToeSharpen;
			this.ToeThick = ToeThick;
			this.ToeWide = ToeWide;
			this.TopSpread = TopSpread;
			this.TopSpreadX = TopSpreadX;
			this.TopSpreadZ = TopSpreadZ;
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
			// This is the last of the 88 assignments. With no validation, a null passed for
			// WestWrinkle is returned as null by the property.
			this.WestWrinkle = WestWrinkle;
		}
	}

}
namespace MilaBex.UI.Messages.Model.N00.LongBoots
{
	/// <summary>
	/// Wraps one LongBoots.BlendShape value and adds nothing else, so its whole content is the 19
	/// strings of that inner object.
	/// </summary>
	public sealed class LongBoots
	{
		/// <summary>
		/// The global:: path names exactly one of the several classes called BlendShape in sibling
		/// namespaces. It also stops name lookup from starting at the enclosing namespace, where
		/// BlendShape would otherwise be read as the child namespace.
		/// </summary>
		public global::MilaBex.UI.Messages.Model.N00.LongBoots.BlendShape.BlendShape BlendShape { get; }

		/// <summary>
		/// Stores the reference it is given without copying it or checking it for null. A null
		/// argument leaves the BlendShape property null, and callers then fail on the first member
		/// access.
		/// </summary>
		public LongBoots (global::MilaBex.UI.Messages.Model.N00.LongBoots.BlendShape.BlendShape BlendShape)
		{
			this.BlendShape = BlendShape;
		}
	}

}
namespace MilaBex.UI.Messages.Model.N00.LongBoots.BlendShape
{
	/// <summary>
	/// Holds the 19 LongBoots blend shape strings. As in the other classes, the property order
	/// matches the constructor order.
	/// </summary>
	public sealed class BlendShape
	{
		public string Crease { get; }
		public string FootThick { get; }
		public string HeelExtrude { get; }
		public string HeelLow { get; }
		public string HeelLowFlat { get; }
		public string HeelThinZ { get; }
		public string InflateAll { get; }
		public string InflateAnkle { get; }
		public string InflateBottom { get; }
		public string SoleFlat { get; }
		public string SoleThick1 { get; }
		public string SoleThick2 { get; }
		public string ToeInflate { get; }
		public string ToeSharpen { get; }
		public string ToeThick { get; }
		public string ToeWide { get; }
		public string TopSpread { get; }
		public string TopSpreadX { get; }
		public string TopSpreadZ { get; }

		/// <summary>
		/// This is a positional constructor with 19 string parameters. For example, new
		/// BlendShape("a", "b", …) stores "a" in Crease and "b" in FootThick, because those come
		/// first in the list.
		/// </summary>
		public BlendShape (string Crease, string FootThick, string HeelExtrude, string HeelLow, string HeelLowFlat, string HeelThinZ, string InflateAll, string InflateAnkle, string InflateBottom, string SoleFlat, string SoleThick1, string SoleThick2, string ToeInflate, string ToeSharpen, string ToeThick, string ToeWide, string TopSpread, string TopSpreadX, string TopSpreadZ)
		{
			// Each assignment needs this. because the parameter has the same name as its property;
			// dropping it would leave the property null.
			this.Crease = Crease;
			this.FootThick = FootThick;
			this.HeelExtrude = HeelExtrude;
			this.HeelLow = HeelLow;
			this.HeelLowFlat = HeelLowFlat;
			this.HeelThinZ = HeelThinZ;
			this.InflateAll = InflateAll;
			this.InflateAnkle = InflateAnkle;
			this.InflateBottom = InflateBottom;
			this.SoleFlat = SoleFlat;
			this.SoleThick1 = SoleThick1;
			this.SoleThick2 = SoleThick2;
			this.ToeInflate = ToeInflate;
			this.ToeSharpen = ToeSharpen;
			this.ToeThick = ToeThick;
			this.ToeWide = ToeWide;
			this.TopSpread = TopSpread;
			this.TopSpreadX = TopSpreadX;
			this.TopSpreadZ = TopSpreadZ;
		}
	}

}
namespace MilaBex.UI.Messages.Model.N00.GlassesLow
{
	/// <summary>
	/// Wraps a GlassesLow.BlendShape. That type has the same 22 member names as
	/// GlassesHi.BlendShape, but the two are distinct types, so one cannot be passed where the
	/// other is expected.
	/// </summary>
	public sealed class GlassesLow
	{
		/// <summary>
		/// The fully qualified type keeps this property bound to the GlassesLow variant rather than
		/// the GlassesHi one.
		/// </summary>
		public global::MilaBex.UI.Messages.Model.N00.GlassesLow.BlendShape.BlendShape BlendShape { get; }

		/// <summary>
		/// Keeps the given instance as is. Because both it and the inner class are read-only,
		/// sharing one instance between wrappers cannot let either one change the other's view.
		/// </summary>
		public GlassesLow (global::MilaBex.UI.Messages.Model.N00.GlassesLow.BlendShape.BlendShape BlendShape)
		{
			this.BlendShape = BlendShape;
		}
	}

}
namespace MilaBex.UI.Messages.Model.N00.GlassesLow.BlendShape
{
	/// <summary>
	/// Holds 22 strings: bridge, ten numbered frames, frame size variants, front, nose and temple
	/// names.
	/// </summary>
	public sealed class BlendShape
	{
		/// <summary>
		/// The bridge and temple names come in opposite pairs such as Narrow and Wide, or Inside
		/// and Outside. Each side of a pair is a separate string and is not derived from the other.
		/// </summary>
		public string BridgeNarrow { get; }
		public string BridgeWide { get; }
		public string Frame01 { get; }
		public string Frame02 { get; }
		public string Frame03 { get; }
		public string Frame04 { get; }
		public string Frame05 { get; }
		public string Frame06 { get; }
		public string Frame07 { get; }
		public string Frame08 { get; }
		public string Frame09 { get; }
		public string Frame10 { get; }
		public string FrameExpand { get; }
		public string FrameThick { get; }
		public string FrameThin { get; }
		public string FrameThinly { get; }
		public string FrontMove { get; }
		public string NoseHang { get; }
		public string TempleInside { get; }
		public string TempleNarrow { get; }
		public string TempleOutside { get; }
		public string TempleWide { get; }

		/// <summary>
		/// The 22 parameters are in the same order as the properties. Frame01 through Frame10 sit
		/// in positions 3 to 12, so an off-by-one slip there shifts every frame value silently.
		/// </summary>
		public BlendShape (string BridgeNarrow, string BridgeWide, string Frame01, string Frame02, string Frame03, string Frame04, string Frame05, string Frame06, string Frame07, string Frame08, string Frame09, string Frame10, string FrameExpand, string FrameThick, string FrameThin, string FrameThinly, string FrontMove, string NoseHang, string TempleInside, string TempleNarrow, string TempleOutside, string TempleWide)
		{
			this.BridgeNarrow = BridgeNarrow;
			this.BridgeWide = BridgeWide;
			this.Frame01 = Frame01;
			this.Frame02 = Frame02;
			this.Frame03 = Frame03;
			this.Frame04 = Frame04;
			this.Frame05 = Frame05;
			this.Frame06 = Frame06;
			this.Frame07 = Frame07;
			this.Frame08 = Frame08;
			this.Frame09 = Frame09;
			this.Frame10 = Frame10;
			this.FrameExpand = FrameExpand;
			this.FrameThick = FrameThick;
			this.FrameThin = FrameThin;
			this.FrameThinly = FrameThinly;
			this.FrontMove = FrontMove;
			this.NoseHang = NoseHang;
			this.TempleInside = TempleInside;
			this.TempleNarrow = TempleNarrow;
			this.TempleOutside = TempleOutside;
			this.TempleWide = TempleWide;
		}
	}

}
namespace MilaBex.UI.Messages.Model.N00.GlassesHi
{
	/// <summary>
	/// This is the GlassesHi counterpart of GlassesLow, with an identical structure but a different
	/// inner type.
	/// </summary>
	public sealed class GlassesHi
	{
		/// <summary>
		/// The inner type is the GlassesHi variant, so a GlassesLow.BlendShape instance does not
		/// compile here.
		/// </summary>
		public global::MilaBex.UI.Messages.Model.N00.GlassesHi.BlendShape.BlendShape BlendShape { get; }

		public GlassesHi (global::MilaBex.UI.Messages.Model.N00.GlassesHi.BlendShape.BlendShape BlendShape)
		{
			// Stores the reference directly; a null argument is kept as null.
			this.BlendShape = BlendShape;
		}
	}

}
namespace MilaBex.UI.Messages.Model.N00.GlassesHi.BlendShape
{
	/// <summary>
	/// Has the same member list and order as GlassesLow.BlendShape. Copying between the two
	/// therefore works field by field with matching names, but it needs an explicit mapping.
	/// </summary>
	public sealed class BlendShape
	{
		public string BridgeNarrow { get; }
		public string BridgeWide { get; }
		public string Frame01 { get; }
		public string Frame02 { get; }
		public string Frame03 { get; }
		public string Frame04 { get; }
		public string Frame05 { get; }
		public string Frame06 { get; }
		public string Frame07 { get; }
		public string Frame08 { get; }
		public string Frame09 { get; }
		public string Frame10 { get; }
		public string FrameExpand { get; }
		public string FrameThick { get; }
		public string FrameThin { get; }
		public string FrameThinly { get; }
		public string FrontMove { get; }
		public string NoseHang { get; }
		public string TempleInside { get; }
		public string TempleNarrow { get; }
		public string TempleOutside { get; }
		public string TempleWide { get; }

		/// <summary>
		/// Uses the same 22-parameter order as the GlassesLow constructor, so argument lists
		/// written for one line up with the other.
		/// </summary>
		public BlendShape (string BridgeNarrow, string BridgeWide, string Frame01, string Frame02, string Frame03, string Frame04, string Frame05, string Frame06, string Frame07, string Frame08, string Frame09, string Frame10, string FrameExpand, string FrameThick, string FrameThin, string FrameThinly, string FrontMove, string NoseHang, string TempleInside, string TempleNarrow, string TempleOutside, string TempleWide)
		{
			this.BridgeNarrow = BridgeNarrow;
			this.BridgeWide = BridgeWide;
			this.Frame01 = Frame01;
			this.Frame02 = Frame02;
			this.Frame03 = Frame03;
			this.Frame04 = Frame04;
			this.Frame05 = Frame05;
			this.Frame06 = Frame06;
			this.Frame07 = Frame07;
			this.Frame08 = Frame08;
			this.Frame09 = Frame09;
			this.Frame10 = Frame10;
			this.FrameExpand = FrameExpand;
			this.FrameThick = FrameThick;
			this.FrameThin = FrameThin;
			this.FrameThinly = FrameThinly;
			this.FrontMove = FrontMove;
			this.NoseHang = NoseHang;
			this.TempleInside = TempleInside;
			this.TempleNarrow = TempleNarrow;
			this.TempleOutside = TempleOutside;
			this.TempleWide = TempleWide;
		}
	}

}
namespace MilaBex.UI.Messages.Model.N00.Formal1
{
	/// <summary>
	/// Wraps the six Formal1 blend shape strings.
	/// </summary>
	public sealed class Formal1
	{
		/// <summary>
		/// The global:: path selects Formal1's own BlendShape from among the same-named classes.
		/// </summary>
		public global::MilaBex.UI.Messages.Model.N00.Formal1.BlendShape.BlendShape BlendShape { get; }

		public Formal1 (global::MilaBex.UI.Messages.Model.N00.Formal1.BlendShape.BlendShape BlendShape)
		{
			this.BlendShape = BlendShape;
		}
	}

}
namespace MilaBex.UI.Messages.Model.N00.Formal1.BlendShape
{
	/// <summary>
	/// Shares the HeightLong, ShoesHi, SleeveNarrow and WaistNarrow names with other items. Each
	/// class still stores its own separate string, and nothing links one class's value to
	/// another's.
	/// </summary>
	public sealed class BlendShape
	{
		public string HeightLong { get; }
		public string ShoesHeelSmall { get; }
		public string ShoesHi { get; }
		public string SleeveNarrow { get; }
		public string WaistNarrow { get; }
		public string WaistWide { get; }

		/// <summary>
		/// The order is HeightLong, ShoesHeelSmall, ShoesHi, SleeveNarrow, WaistNarrow, WaistWide.
		/// For example, passing ("h", "s", …) stores "h" in HeightLong and "s" in ShoesHeelSmall.
		/// </summary>
		public BlendShape (string HeightLong, string ShoesHeelSmall, string ShoesHi, string SleeveNarrow, string WaistNarrow, string WaistWide)
		{
			this.HeightLong = HeightLong;
			this.ShoesHeelSmall = ShoesHeelSmall;
			this.ShoesHi = ShoesHi;
			this.SleeveNarrow = SleeveNarrow;
			this.WaistNarrow = WaistNarrow;
			this.WaistWide = WaistWide;
		}
	}

}
namespace MilaBex.UI.Messages.Model.N00.ClothingSet
{
	/// <summary>
	/// Unlike the other classes here, this one has no wrapper and no BlendShape child. It is a flat
	/// list of nine strings named by F00 codes, and they are used as given.
	/// </summary>
	public sealed class ClothingSet
	{
		/// <summary>
		/// F00_000 is the only name without a _01 suffix. Code that builds these names from a
		/// pattern must treat it as a special case.
		/// </summary>
		public string F00_000 { get; }
		public string F00_001_01 { get; }
		public string F00_002_01 { get; }
		public string F00_003_01 { get; }
		public string F00_004_01 { get; }
		public string F00_005_01 { get; }
		public string F00_006_01 { get; }
		public string F00_007_01 { get; }
		public string F00_008_01 { get; }

		/// <summary>
		/// There are nine positional string parameters in property order, with the same lack of
		/// null or duplicate checks as the other constructors.
		/// </summary>
		public ClothingSet (string F00_000, string F00_001_01, string F00_002_01, string F00_003_01, string F00_004_01, string F00_005_01, string F00_006_01, string F00_007_01, string F00_008_01)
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
namespace MilaBex.UI.Messages.Model.N00.CatEar
{
	/// <summary>
	/// Wraps the twelve CatEar blend shape strings.
	/// </summary>
	public sealed class CatEar
	{
		/// <summary>
		/// The fully qualified inner type keeps this property bound to CatEar's BlendShape rather
		/// than another same-named class.
		/// </summary>
		public global::MilaBex.UI.Messages.Model.N00.CatEar.BlendShape.BlendShape BlendShape { get; }

		public CatEar (global::MilaBex.UI.Messages.Model.N00.CatEar.BlendShape.BlendShape BlendShape)
		{
			this.BlendShape = BlendShape;
		}
	}

}
namespace MilaBex.UI.Messages.Model.N00.CatEar.BlendShape
{
	/// <summary>
	/// Several names come in pairs with a _Fur twin, such as Form01 and Form01_Fur. Each twin is
	/// its own property with an independent value; setting one does not fill the other.
	/// </summary>
	public sealed class BlendShape
	{
		public string Form01 { get; }
		public string Form01_Fur { get; }
		public string Form02 { get; }
		public string Form02_Fur { get; }
		public string Form03 { get; }
		public string Form03_Fur { get; }
		public string Fur { get; }
		public string Large { get; }
		public string Round { get; }
		public string Small { get; }
		public string Sorrow { get; }
		public string Sorrow_Fur { get; }

		/// <summary>
		/// Each _Fur parameter directly follows its base name, so in positional calls the two
		/// members of a pair sit next to each other and are easy to swap by mistake.
		/// </summary>
		public BlendShape (string Form01, string Form01_Fur, string Form02, string Form02_Fur, string Form03, string Form03_Fur, string Fur, string Large, string Round, string Small, string Sorrow, string Sorrow_Fur)
		{
			this.Form01 = Form01;
			this.Form01_Fur = Form01_Fur;
			this.Form02 = Form02;
			this.Form02_Fur = Form02_Fur;
			this.Form03 = Form03;
			this.Form03_Fur = Form03_Fur;
			this.Fur = Fur;
			this.Large = Large;
			this.Round = Round;
			this.Small = Small;
			this.Sorrow = Sorrow;
			this.Sorrow_Fur = Sorrow_Fur;
		}
	}

}
namespace MilaBex.UI.Messages.Model.N00.Casual3
{
	/// <summary>
	/// Wraps the Casual3 BlendShape, which holds just two strings.
	/// </summary>
	public sealed class Casual3
	{
		/// <summary>
		/// The global:: path keeps this pointing at the Casual3 child namespace's class.
		/// </summary>
		public global::MilaBex.UI.Messages.Model.N00.Casual3.BlendShape.BlendShape BlendShape { get; }

		public Casual3 (global::MilaBex.UI.Messages.Model.N00.Casual3.BlendShape.BlendShape BlendShape)
		{
			this.BlendShape = BlendShape;
		}
	}

}
namespace MilaBex.UI.Messages.Model.N00.Casual3.BlendShape
{
	/// <summary>
	/// Holds only the ShoesHi and ShoesLow strings, and it is the smallest BlendShape class here.
	/// </summary>
	public sealed class BlendShape
	{
		public string ShoesHi { get; }
		public string ShoesLow { get; }

		/// <summary>
		/// new BlendShape("x", "y") yields ShoesHi "x" and ShoesLow "y". Reversing the arguments
		/// compiles and swaps the two values.
		/// </summary>
		public BlendShape (string ShoesHi, string ShoesLow)
		{
			this.ShoesHi = ShoesHi;
			this.ShoesLow = ShoesLow;
		}
	}

}
namespace MilaBex.UI.Messages.Model.N00.Casual2
{
	/// <summary>
	/// Wraps the nine Casual2 blend shape strings.
	/// </summary>
	public sealed class Casual2
	{
		/// <summary>
		/// This must name Casual2's own BlendShape type; the Casual1 and Casual3 classes with the
		/// same name are not interchangeable with it.
		/// </summary>
		public global::MilaBex.UI.Messages.Model.N00.Casual2.BlendShape.BlendShape BlendShape { get; }

		public Casual2 (global::MilaBex.UI.Messages.Model.N00.Casual2.BlendShape.BlendShape BlendShape)
		{
			this.BlendShape = BlendShape;
		}
	}

}
namespace MilaBex.UI.Messages.Model.N00.Casual2.BlendShape
{
	/// <summary>
	/// Holds nine strings. FoodNarrow is spelled as it stands here, and a caller must use that
	/// exact spelling.
	/// </summary>
	public sealed class BlendShape
	{
		public string FoodNarrow { get; }
		public string HeightLong { get; }
		public string ShoesHi { get; }
		public string ShoesLow { get; }
		public string SleeveCrease { get; }
		public string SleeveSqueeze { get; }
		public string SleeveThick { get; }
		public string WaistSpread { get; }
		public string WidthWide { get; }

		/// <summary>
		/// FoodNarrow comes first and WidthWide last, matching the property order. The first
		/// argument lands in FoodNarrow and the second in HeightLong.
		/// </summary>
		public BlendShape (string FoodNarrow, string HeightLong, string ShoesHi, string ShoesLow, string SleeveCrease, string SleeveSqueeze, string SleeveThick, string WaistSpread, string WidthWide)
		{
			this.FoodNarrow = FoodNarrow;
			this.HeightLong = HeightLong;
			this.ShoesHi = ShoesHi;
			this.ShoesLow = ShoesLow;
			this.SleeveCrease = SleeveCrease;
			this.SleeveSqueeze = SleeveSqueeze;
			this.SleeveThick = SleeveThick;
			this.WaistSpread = WaistSpread;
			this.WidthWide = WidthWide;
		}
	}

}
namespace MilaBex.UI.Messages.Model.N00.Casual1
{
	/// <summary>
	/// Wraps the seven Casual1 blend shape strings.
	/// </summary>
	public sealed class Casual1
	{
		/// <summary>
		/// The full path picks Casual1's BlendShape among the same-named sibling classes.
		/// </summary>
		public global::MilaBex.UI.Messages.Model.N00.Casual1.BlendShape.BlendShape BlendShape { get; }

		public Casual1 (global::MilaBex.UI.Messages.Model.N00.Casual1.BlendShape.BlendShape BlendShape)
		{
			this.BlendShape = BlendShape;
		}
	}

}
namespace MilaBex.UI.Messages.Model.N00.Casual1.BlendShape
{
	/// <summary>
	/// Shares HeightLong, ShoesHi, ShoesLow, WaistSpread and WidthWide with Casual2. It has
	/// SleeveLong and SleeveNarrow instead of the three Sleeve entries and FoodNarrow found there.
	/// </summary>
	public sealed class BlendShape
	{
		public string HeightLong { get; }
		public string ShoesHi { get; }
		public string ShoesLow { get; }
		public string SleeveLong { get; }
		public string SleeveNarrow { get; }
		public string WaistSpread { get; }
		public string WidthWide { get; }

		/// <summary>
		/// There are seven string parameters in property order. HeightLong is first, so ("h", "hi",
		/// "lo", …) stores "h" in HeightLong, "hi" in ShoesHi and "lo" in ShoesLow.
		/// </summary>
		public BlendShape (string HeightLong, string ShoesHi, string ShoesLow, string SleeveLong, string SleeveNarrow, string WaistSpread, string WidthWide)
		{
			this.HeightLong = HeightLong;
			this.ShoesHi = ShoesHi;
			this.ShoesLow = ShoesLow;
			this.SleeveLong = SleeveLong;
			this.SleeveNarrow = SleeveNarrow;
			this.WaistSpread = WaistSpread;
			this.WidthWide = WidthWide;
		}
	}

}
namespace MilaBex.UI.Messages.Model.N00.BodySuit
{
	/// <summary>
	/// Follows the same wrapper pattern as the other items, holding a single BodySuit BlendShape
	/// reference.
	/// </summary>
	public sealed class BodySuit
	{
		/// <summary>
		/// The global:: path names the BlendShape class in the BodySuit child namespace.
		/// </summary>
		public global::MilaBex.UI.Messages.Model.N00.BodySuit.BlendShape.BlendShape BlendShape { get; }

		/// <summary>
		/// Stores the given reference unchanged and unchecked. A null argument means BlendShape
		/// returns null later.
		/// </summary>
		public BodySuit (global::MilaBex.UI.Messages.Model.N00.BodySuit.BlendShape.BlendShape BlendShape)
		{
			this.BlendShape = BlendShape;
		}
	}

}
