namespace MilaBex.UI.Messages.Model.N00.BodySuit.BlendShape
{
  public sealed class BlendShape
  {
    public global::System.String AdamsApple { get; }

    public global::System.String AllInflate { get; }

    public global::System.String AllShrink { get; }

    public global::System.String ArmFlat1 { get; }

    public global::System.String ArmFlat2 { get; }

    public global::System.String ArmInflate1 { get; }

    public global::System.String ArmInflate2 { get; }

    public global::System.String ArmInflate3 { get; }

    public global::System.String ArmInflate4 { get; }

    public global::System.String ArmPuff1 { get; }

    public global::System.String ArmPuff2 { get; }

    public global::System.String ArmPuff3 { get; }

    public global::System.String ArmPuff4 { get; }

    public global::System.String BodyInflate1 { get; }

    public global::System.String BodyInflate2 { get; }

    public global::System.String BodyInflate3 { get; }

    public global::System.String BustFlat1 { get; }

    public global::System.String BustFlat2 { get; }

    public global::System.String BustFlat3 { get; }

    public global::System.String ButtFlat1 { get; }

    public global::System.String ButtFlat2 { get; }

    public global::System.String ClavicleFlat { get; }

    public global::System.String ClavicleLow { get; }

    public global::System.String FingerFlat { get; }

    public global::System.String FingerInflate { get; }

    public global::System.String FingerSharpen { get; }

    public global::System.String FootHeel { get; }

    public global::System.String FootRound1 { get; }

    public global::System.String FootRound2 { get; }

    public global::System.String FootSharpen { get; }

    public global::System.String HipFlat { get; }

    public global::System.String InseamShrink { get; }

    public global::System.String LegFlat1 { get; }

    public global::System.String LegFlat2 { get; }

    public global::System.String LegInflate1 { get; }

    public global::System.String LegInflate2 { get; }

    public global::System.String LegInflate3 { get; }

    public global::System.String LegInflate4 { get; }

    public global::System.String LegPuff1 { get; }

    public global::System.String LegPuff2 { get; }

    public global::System.String LegPuff3 { get; }

    public global::System.String LegPuff4 { get; }

    public global::System.String NavelFlat { get; }

    public global::System.String NeckFlat { get; }

    public global::System.String NeckNarrowX { get; }

    public global::System.String NeckNarrowZ { get; }

    public global::System.String NeckSpreadX { get; }

    public global::System.String NeckSpreadZ { get; }

    public global::System.String ToeExtend { get; }

    public global::System.String ToeUp { get; }

    public global::System.String TorsoFlat { get; }

    public BlendShape(global::System.String AdamsApple, global::System.String AllInflate, global::System.String AllShrink, global::System.String ArmFlat1, global::System.String ArmFlat2, global::System.String ArmInflate1, global::System.String ArmInflate2, global::System.String ArmInflate3, global::System.String ArmInflate4, global::System.String ArmPuff1, global::System.String ArmPuff2, global::System.String ArmPuff3, global::System.String ArmPuff4, global::System.String BodyInflate1, global::System.String BodyInflate2, global::System.String BodyInflate3, global::System.String BustFlat1, global::System.String BustFlat2, global::System.String BustFlat3, global::System.String ButtFlat1, global::System.String ButtFlat2, global::System.String ClavicleFlat, global::System.String ClavicleLow, global::System.String FingerFlat, global::System.String FingerInflate, global::System.String FingerSharpen, global::System.String FootHeel, global::System.String FootRound1, global::System.String FootRound2, global::System.String FootSharpen, global::System.String HipFlat, global::System.String InseamShrink, global::System.String LegFlat1, global::System.String LegFlat2, global::System.String LegInflate1, global::System.String LegInflate2, global::System.String LegInflate3, global::System.String LegInflate4, global::System.String LegPuff1, global::System.String LegPuff2, global::System.String LegPuff3, global::System.String LegPuff4, global::System.String NavelFlat, global::System.String NeckFlat, global::System.String NeckNarrowX, global::System.String NeckNarrowZ, global::System.String NeckSpreadX, global::System.String NeckSpreadZ, global::System.String ToeExtend, global::System.String ToeUp, global::System.String TorsoFlat)
    {
      this.AdamsApple = AdamsApple;
      this.AllInflate = AllInflate;
      this.AllShrink = AllShrink;
      this.ArmFlat1 = ArmFlat1;
      this.ArmFlat2 = ArmFlat2;
      this.ArmInflate1 = ArmInflate1;
      this.ArmInflate2 = ArmInflate2;
      this.ArmInflate3 = ArmInflate3;
      this.ArmInflate4 = ArmInflate4;
      this.ArmPuff1 = ArmPuff1;
      this.ArmPuff2 = ArmPuff2;
      this.ArmPuff3 = ArmPuff3;
      this.ArmPuff4 = ArmPuff4;
      this.BodyInflate1 = BodyInflate1;
      this.BodyInflate2 = BodyInflate2;
      this.BodyInflate3 = BodyInflate3;
      this.BustFlat1 = BustFlat1;
      this.BustFlat2 = BustFlat2;
      this.BustFlat3 = BustFlat3;
      this.ButtFlat1 = ButtFlat1;
      this.ButtFlat2 = ButtFlat2;
      this.ClavicleFlat = ClavicleFlat;
      this.ClavicleLow = ClavicleLow;
      this.FingerFlat = FingerFlat;
      this.FingerInflate = FingerInflate;
      this.FingerSharpen = FingerSharpen;
      this.FootHeel = FootHeel;
      this.FootRound1 = FootRound1;
      this.FootRound2 = FootRound2;
      this.FootSharpen = FootSharpen;
      this.HipFlat = HipFlat;
      this.InseamShrink = InseamShrink;
      this.LegFlat1 = LegFlat1;
      this.LegFlat2 = LegFlat2;
      this.LegInflate1 = LegInflate1;
      this.LegInflate2 = LegInflate2;
      this.LegInflate3 = LegInflate3;
      this.LegInflate4 = LegInflate4;
      this.LegPuff1 = LegPuff1;
      this.LegPuff2 = LegPuff2;
      this.LegPuff3 = LegPuff3;
      this.LegPuff4 = LegPuff4;
      this.NavelFlat = NavelFlat;
      this.NeckFlat = NeckFlat;
      this.NeckNarrowX = NeckNarrowX;
      this.NeckNarrowZ = NeckNarrowZ;
      this.NeckSpreadX = NeckSpreadX;
      this.NeckSpreadZ = NeckSpreadZ;
      this.ToeExtend = ToeExtend;
      this.ToeUp = ToeUp;
      this.TorsoFlat = TorsoFlat;
    }
  }
}
