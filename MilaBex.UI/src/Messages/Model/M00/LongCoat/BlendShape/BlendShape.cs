/*
 * Holds forty-one strings, all set once by a single constructor and read through get-only
 * properties. By name prefix they split into AllVolume, twelve Arm entries, nine Neck, six
 * Shoulder, six Under, WaistFlat and six West entries. Properties and parameters run in
 * alphabetical order, which is the easiest way to find a given entry in the long constructor.
 */
namespace MilaBex.UI.Messages.Model.M00.LongCoat.BlendShape
{
	public sealed class BlendShape {
		public string AllVolume {
			get;
		}
		public string ArmFat {
			get;
		}
		public string ArmLong {
			get;
		}
		/// <summary>
		/// Numbered variants such as ArmPuff00 and ArmPuff01 are separate properties, not an
		/// indexed list. Adding a variant therefore means adding a property, a constructor
		/// parameter and an assignment.
		/// </summary>
		public string ArmPuff00 {
			get;
		}
		public string ArmPuff01 {
			get;
		}
		public string ArmRoll {
			get;
		}
		public string ArmShort {
			get;
		}
		public string ArmSpread {
			get;
		}
		/// <summary>
		/// ArmWide00/01 and ArmWideFlat00/01 are four independent values; the Flat entries are not
		/// derived from the plain ones.
		/// </summary>
		public string ArmWide00 {
			get;
		}
		public string ArmWide01 {
			get;
		}
		public string ArmWideFlat00 {
			get;
		}
		public string ArmWideFlat01 {
			get;
		}
		public string ArmWrinkle {
			get;
		}
		/// <summary>
		/// The nine Neck entries, NeckFlat through NeckWrinkle, are consecutive in both the
		/// property list and the parameter list.
		/// </summary>
		public string NeckFlat {
			get;
		}
		public string NeckHigh {
			get;
		}
		public string NeckInside {
			get;
		}
		public string NeckLow {
			get;
		}
		public string NeckNarrow {
			get;
		}
		public string NeckVolume {
			get;
		}
		public string NeckWave {
			get;
		}
		public string NeckWide {
			get;
		}
		public string NeckWrinkle {
			get;
		}
		public string ShoulderCrees {
			get;
		}
		/// <summary>
		/// ShoulderPuff runs from 00 to 02, three separate properties, one more than the Arm
		/// numbered pairs.
		/// </summary>
		public string ShoulderPuff00 {
			get;
		}
		public string ShoulderPuff01 {
			get;
		}
		public string ShoulderPuff02 {
			get;
		}
		public string ShoulderUP {
			get;
		}
		public string ShoulderWide {
			get;
		}
		/// <summary>
		/// The six Under entries run from UnderLong to UnderWide in alphabetical order.
		/// </summary>
		public string UnderLong {
			get;
		}
		public string UnderShort {
			get;
		}
		public string UnderStretch {
			get;
		}
		public string UnderTight {
			get;
		}
		public string UnderWave {
			get;
		}
		public string UnderWide {
			get;
		}
		/// <summary>
		/// WaistFlat sits between the Under and West entries because of alphabetical order.
		/// WestThin runs from 00 to 04, and WestWrinkle has no number.
		/// </summary>
		public string WaistFlat {
			get;
		}
		public string WestThin00 {
			get;
		}
		public string WestThin01 {
			get;
		}
		public string WestThin02 {
			get;
		}
		public string WestThin03 {
			get;
		}
		public string WestThin04 {
			get;
		}
		public string WestWrinkle {
			get;
		}
		/// <summary>
		/// Takes forty-one positional string parameters that match the property order. Since every
		/// one is a string, a shifted or swapped argument compiles and quietly moves values under
		/// the wrong names. Named arguments at call sites guard against that.
		/// </summary>
		public BlendShape(string AllVolume, string ArmFat, string ArmLong, string ArmPuff00, string ArmPuff01, string ArmRoll, string ArmShort, string ArmSpread, string ArmWide00, string ArmWide01, string ArmWideFlat00, string ArmWideFlat01, string ArmWrinkle, string NeckFlat, string NeckHigh, string NeckInside, string NeckLow, string NeckNarrow, string NeckVolume, string NeckWave, string NeckWide, string NeckWrinkle, string ShoulderCrees, string ShoulderPuff00, string ShoulderPuff01, string ShoulderPuff02, string ShoulderUP, string ShoulderWide, string UnderLong, string UnderShort, string UnderStretch, string UnderTight, string UnderWave, string UnderWide, string WaistFlat, string WestThin00, string WestThin01, string WestThin02, string WestThin03, string WestThin04, string WestWrinkle) {
			// Each parameter hides its same-named property, so this. is needed. Without it the
			// parameter would be assigned to itself and the property would stay null.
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
