#pragma warning disable 0169, 0414

namespace MilaBex.UI.Messages.GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel
{
  /// <summary>
  /// Sealed, so no subclass can add members or state. It overrides neither Equals nor GetHashCode
  /// and implements no interface. Two instances built from identical arguments therefore still
  /// compare unequal under Equals and ==, which fall back to reference identity for a class.
  /// </summary>
  public sealed class PhotoBoothViewModel
  {
    /// <summary>
    /// Every declaration below follows alphabetical order of the names compared in lower case, and
    /// the constructor parameters and assignments keep that same order. For example, BRW comes
    /// after BrowsingAgeLimit, which only holds when case is ignored. An underscore sorts before
    /// any lower-case letter, so EYE_Surprised precedes EyeMovements and HA_Short_Up precedes
    /// HairBoneReductionStrength. A new entry placed by this rule also belongs at the matching spot
    /// in the parameter list and the assignment list.
    /// </summary>
    public string ALL { get; }

    /// <summary>
    /// ALL_Angry through ALL_Surprised form one suffix set: Angry, Fun, Joy, Neutral, Sorrow and
    /// Surprised. The BRW and EYE sets reuse Angry, Fun, Joy, Sorrow and Surprised but have no
    /// Neutral entry, while MTH has all six.
    /// </summary>
    public string ALL_Angry { get; }

    public string ALL_Fun { get; }

    public string ALL_Joy { get; }

    public string ALL_Neutral { get; }

    public string ALL_Sorrow { get; }

    public string ALL_Surprised { get; }

    public string Animation { get; }

    public string AnimationMode { get; }

    public string Antialias_High { get; }

    public string Antialias_Low { get; }

    public string Antialiasing { get; }

    /// <summary>
    /// The type path must not start at PhotoBoothViewModel. Inside this class that simple name
    /// binds to the class itself rather than to the enclosing namespace, so
    /// PhotoBoothViewModel.AtlasResolution.AtlasResolution would be looked up as a nested type of
    /// this class and fail to compile. Starting from the root namespace, as here, avoids that. The
    /// property shares its name with its type, which C# permits.
    /// </summary>
    public MilaBex.UI.Messages.GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.AtlasResolution.AtlasResolution AtlasResolution { get; }

    public string AutoBlink { get; }

    public string Background { get; }

    public string BackgroundColor { get; }

    public string BindPose { get; }

    public string Bloom { get; }

    public string Blur { get; }

    /// <summary>
    /// BlurDirection_X comes before BlurDirection_Y, so a positional caller passes the X value
    /// first. BlurIntensity follows both because "d" sorts before "i".
    /// </summary>
    public string BlurDirection_X { get; }

    public string BlurDirection_Y { get; }

    public string BlurIntensity { get; }

    public string BodyReductionStrength { get; }

    public string BoneReduction { get; }

    public string Bones { get; }

    public string BrowsingAgeLimit { get; }

    public string BRW { get; }

    public string BRW_Angry { get; }

    public string BRW_Fun { get; }

    public string BRW_Joy { get; }

    public string BRW_Sorrow { get; }

    public string BRW_Surprised { get; }

    public string Capture { get; }

    public string CaptureGuideMessage { get; }

    /// <summary>
    /// The twelve CapturePreset_ entries run from CapturePreset_4k to CapturePreset_XGA, with the
    /// digit-led names first because digits sort before letters. CapturePresetSize follows the
    /// whole set because, in lower case, the underscore sorts before the letter s.
    /// </summary>
    public string CapturePreset_4k { get; }

    public string CapturePreset_8k { get; }

    public string CapturePreset_Auto { get; }

    public string CapturePreset_Custom { get; }

    public string CapturePreset_FullHD { get; }

    public string CapturePreset_FWXGA { get; }

    public string CapturePreset_HD { get; }

    public string CapturePreset_Photo { get; }

    public string CapturePreset_Square { get; }

    public string CapturePreset_VRoidHub { get; }

    public string CapturePreset_WQHD { get; }

    public string CapturePreset_XGA { get; }

    public string CapturePresetSize { get; }

    public string CaptureRetakeButton { get; }

    public string CaptureSize { get; }

    /// <summary>
    /// CaptureSizeHeight precedes CaptureSizeLabel, which precedes CaptureSizeWidth. A positional
    /// caller therefore passes the height text before the width text, the reverse of the usual
    /// width-then-height habit.
    /// </summary>
    public string CaptureSizeHeight { get; }

    public string CaptureSizeLabel { get; }

    public string CaptureSizeWidth { get; }

    public string CharacterModelName { get; }

    public string CharacterName { get; }

    public string ClothingReductionStrength { get; }

    public string Color { get; }

    public string ColorFilter { get; }

    public string ColorGrading { get; }

    public string ColorRatio { get; }

    public string Comic { get; }

    public string Contrast { get; }

    public string Default { get; }

    public string EnableHairCombination { get; }

    public string Export { get; }

    public string ExportInformation { get; }

    public string ExportQuadHair { get; }

    public string Expression { get; }

    /// <summary>
    /// Besides the shared emotion suffixes, the EYE set adds side-specific variants ending in _L
    /// and _R for Close and Joy, plus two entries ending in _Hide. Like BRW, it has no Neutral
    /// entry.
    /// </summary>
    public string EYE { get; }

    public string EYE_Angry { get; }

    public string EYE_Close { get; }

    public string EYE_Close_L { get; }

    public string EYE_Close_R { get; }

    public string EYE_Fun { get; }

    public string EYE_Highlight_Hide { get; }

    public string EYE_Iris_Hide { get; }

    public string EYE_Joy { get; }

    public string EYE_Joy_L { get; }

    public string EYE_Joy_R { get; }

    public string EYE_Sorrow { get; }

    public string EYE_Spread { get; }

    public string EYE_Surprised { get; }

    public string EyeMovements { get; }

    public string FaceReductionStrength { get; }

    /// <summary>
    /// There are 44 Female_ entries, and the words after the prefix mix capitalised and lower-case
    /// starts. Because ordering ignores case, Female_determined lands between Female_Damaged1 and
    /// Female_elated instead of after all the capitalised names.
    /// </summary>
    public string Female_Calling { get; }

    public string Female_Damaged0 { get; }

    public string Female_Damaged1 { get; }

    public string Female_determined { get; }

    public string Female_elated { get; }

    public string Female_hey { get; }

    public string Female_Jumping0 { get; }

    public string Female_Jumping1 { get; }

    public string Female_Jumping2 { get; }

    public string Female_Jumping3 { get; }

    public string Female_JumpingOver { get; }

    public string Female_laugh { get; }

    public string Female_lmao { get; }

    public string Female_Lost { get; }

    public string Female_Running { get; }

    public string Female_Sliding { get; }

    public string Female_spot_awkward_smile { get; }

    public string Female_spot_crouching_1 { get; }

    public string Female_spot_crouching_2 { get; }

    public string Female_spot_crouching_3 { get; }

    public string Female_spot_crouching_4 { get; }

    public string Female_spot_gazing_up_1 { get; }

    public string Female_spot_gazing_up_2 { get; }

    public string Female_spot_hold_out_hands { get; }

    public string Female_spot_lie_down_1 { get; }

    public string Female_spot_look_over_shoulder { get; }

    public string Female_Standby0 { get; }

    public string Female_Standby1 { get; }

    /// <summary>
    /// Standby numbers sort as text, so Female_Standby10 sits between Female_Standby1 and
    /// Female_Standby2. It does so here, in the constructor parameters and in the assignments. A
    /// positional caller must pass the Standby10 value third in this run of eleven, not last.
    /// </summary>
    public string Female_Standby10 { get; }

    public string Female_Standby2 { get; }

    public string Female_Standby3 { get; }

    public string Female_Standby4 { get; }

    public string Female_Standby5 { get; }

    public string Female_Standby6 { get; }

    public string Female_Standby7 { get; }

    public string Female_Standby8 { get; }

    public string Female_Standby9 { get; }

    public string Female_stretch { get; }

    public string Female_stroll { get; }

    public string Female_super_delicious { get; }

    public string Female_Tired { get; }

    public string Female_Walking { get; }

    public string Female_Won { get; }

    public string Female_yay { get; }

    /// <summary>
    /// FemaleAnimationMode comes after every Female_ entry because the underscore sorts before any
    /// lower-case letter. MaleAnimationMode sits after the Male_ entries for the same reason.
    /// </summary>
    public string FemaleAnimationMode { get; }

    public string FullBodyImage { get; }

    public string FullBodyImageCapturing { get; }

    public string FullBodyImageCapturingWithProgress { get; }

    public string GazeOffsetSync { get; }

    /// <summary>
    /// The HA set pairs each of Fung1, Fung2, Fung3 and Short with _Low and _Up variants. Together
    /// with HA_Hide, that gives 13 HA_ entries, plus HA itself.
    /// </summary>
    public string HA { get; }

    public string HA_Fung1 { get; }

    public string HA_Fung1_Low { get; }

    public string HA_Fung1_Up { get; }

    public string HA_Fung2 { get; }

    public string HA_Fung2_Low { get; }

    public string HA_Fung2_Up { get; }

    public string HA_Fung3 { get; }

    public string HA_Fung3_Low { get; }

    public string HA_Fung3_Up { get; }

    public string HA_Hide { get; }

    public string HA_Short { get; }

    public string HA_Short_Low { get; }

    public string HA_Short_Up { get; }

    public string HairBoneReductionStrength { get; }

    public string HairCrossSection { get; }

    public string HairReductionStrength { get; }

    public string HairSmoothnessRate { get; }

    public string HandGao { get; }

    public string HandGood { get; }

    public string HandGrip { get; }

    public string HandIndex { get; }

    public string HandNatural { get; }

    public string HandOpen { get; }

    public string HandReductionStrength { get; }

    public string HandV { get; }

    public string HueShift { get; }

    public string ImagesHeader { get; }

    public string Intensity { get; }

    /// <summary>
    /// Light and its six Light-prefixed companions form one contiguous run. LightDegreeAltitude
    /// comes before LightDegreeAzimuth, so that is the positional order of their arguments.
    /// </summary>
    public string Light { get; }

    public string LightColor { get; }

    public string LightDegreeAltitude { get; }

    public string LightDegreeAzimuth { get; }

    public string LightIntencity { get; }

    public string LightPropertyLabel { get; }

    public string LightReset { get; }

    public string LoadingMessage { get; }

    public string Login { get; }

    public string LoginRequiredMessage { get; }

    public string LookAtCamera { get; }

    /// <summary>
    /// 32 Male_ entries follow. As in the Female_ set, their suffixes mix letter cases and include
    /// numbered runs: Greet0 to Greet2, Jumping0 to Jumping1, Kick0 to Kick2, Pose0 to Pose1 and
    /// Standby0 to Standby7.
    /// </summary>
    public string Male_conduct_music { get; }

    public string Male_Damage { get; }

    public string Male_Embar { get; }

    public string Male_finger_gun { get; }

    public string Male_front_tuck_flip { get; }

    public string Male_Greet0 { get; }

    public string Male_Greet1 { get; }

    public string Male_Greet2 { get; }

    public string Male_Jumping0 { get; }

    public string Male_Jumping1 { get; }

    public string Male_Kick0 { get; }

    public string Male_Kick1 { get; }

    public string Male_Kick2 { get; }

    public string Male_Pose0 { get; }

    public string Male_Pose1 { get; }

    public string Male_Punch { get; }

    public string Male_Running { get; }

    public string Male_Special { get; }

    public string Male_spot_acrobatic_1 { get; }

    public string Male_spot_acrobatic_2 { get; }

    public string Male_spot_lie_down_2 { get; }

    public string Male_spot_target_locked { get; }

    public string Male_Standby0 { get; }

    public string Male_Standby1 { get; }

    public string Male_Standby2 { get; }

    public string Male_Standby3 { get; }

    public string Male_Standby4 { get; }

    public string Male_Standby5 { get; }

    public string Male_Standby6 { get; }

    public string Male_Standby7 { get; }

    public string Male_Walking { get; }

    public string Male_we_ve_got_this { get; }

    public string MaleAnimationMode { get; }

    public string MaterialCount { get; }

    public string MaterialReduction { get; }

    /// <summary>
    /// MaterialReduction above is a string, while this property has the MaterialReductionMode type.
    /// The two are separate values set from separate parameters, and the same full namespace path
    /// rule applies here as for AtlasResolution.
    /// </summary>
    public MilaBex.UI.Messages.GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.MaterialReductionMode.MaterialReductionMode MaterialReductionMode { get; }

    public string Materials { get; }

    public string MeshErasure { get; }

    public string MeshReduction { get; }

    /// <summary>
    /// The MTH set has 19 entries after MTH itself. They are the shared emotion suffixes including
    /// Neutral, the single letters A, E, I, O and U, the Close, Down, Large, Small and Up entries,
    /// and SkinFung with its _L and _R variants.
    /// </summary>
    public string MTH { get; }

    public string MTH_A { get; }

    public string MTH_Angry { get; }

    public string MTH_Close { get; }

    public string MTH_Down { get; }

    public string MTH_E { get; }

    public string MTH_Fun { get; }

    public string MTH_I { get; }

    public string MTH_Joy { get; }

    public string MTH_Large { get; }

    public string MTH_Neutral { get; }

    public string MTH_O { get; }

    public string MTH_SkinFung { get; }

    public string MTH_SkinFung_L { get; }

    public string MTH_SkinFung_R { get; }

    public string MTH_Small { get; }

    public string MTH_Sorrow { get; }

    public string MTH_Surprised { get; }

    public string MTH_U { get; }

    public string MTH_Up { get; }

    public string Oil { get; }

    public string OriginalModel { get; }

    public string PlayAnimation { get; }

    public string PortraitImage { get; }

    public string PortraitImageCapturing { get; }

    public string PortraitImageCapturingWithProgress { get; }

    public string Pose { get; }

    public string PoseAndAnimation { get; }

    public string PoseLeftHand { get; }

    public string PoseMode { get; }

    /// <summary>
    /// PoseModel is one of the four non-string properties. It is set from the parameter between
    /// PoseMode and PoseRightHand. PoseMode just above is a plain string, so these two similar
    /// names hold values of different types.
    /// </summary>
    public MilaBex.UI.Messages.GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.PoseModel.PoseModel PoseModel { get; }

    public string PoseRightHand { get; }

    public string PoseWeight { get; }

    public string PostEffect { get; }

    public string PresetPose { get; }

    /// <summary>
    /// The Print3D entries form a run of 13 names. Numbered ones such as Print3DFactory2 and
    /// Print3DStep2 sit right after their unnumbered or 1-numbered partners because of the text
    /// ordering.
    /// </summary>
    public string Print3D { get; }

    public string Print3DConfirm { get; }

    public string Print3DConfirmMessage { get; }

    public string Print3DFactory { get; }

    public string Print3DFactory2 { get; }

    public string Print3DFileSizeOver { get; }

    public string Print3DInformation { get; }

    public string Print3DNote { get; }

    public string Print3DNotes { get; }

    public string Print3DStep1 { get; }

    public string Print3DStep2 { get; }

    public string Print3DVRoidHelp { get; }

    public string Print3DVRoidHelp2 { get; }

    public string Processing { get; }

    public string Processing3DPrint { get; }

    public string ReductedModel { get; }

    public string ReductionLevelAdjustment { get; }

    public string RemoveBackgroundImage { get; }

    public string Reset { get; }

    public string ResetPose { get; }

    public string Saturation { get; }

    public string SelectBackgroundImage { get; }

    public string SelectCharacterModel { get; }

    public string ShowController { get; }

    public string Smoothness { get; }

    public string SoftKnee { get; }

    public string StopAnimation { get; }

    /// <summary>
    /// StripLimitsMax precedes StripLimitsMin in this order, so a positional caller passes the
    /// maximum's value before the minimum's.
    /// </summary>
    public string StripDensity { get; }

    public string StripInnerColor { get; }

    public string StripLimitsMax { get; }

    public string StripLimitsMin { get; }

    public string StripOuterColor { get; }

    public string StripThickness { get; }

    public string TargetCharacterModelHeader { get; }

    public string Temperature { get; }

    /// <summary>
    /// TextureCompressionMode is the last of the four non-string properties. As with the others,
    /// whatever value the caller passes is stored without any check or conversion.
    /// </summary>
    public MilaBex.UI.Messages.GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.TextureCompressionMode.TextureCompressionMode TextureCompressionMode { get; }

    public string TextureQuality { get; }

    public string Tint { get; }

    public string Triangles { get; }

    public string Upload { get; }

    public string UploadHeader { get; }

    public string Uploading { get; }

    public string UploadMode { get; }

    public string VariationName { get; }

    public string Vertices { get; }

    public string Vignette { get; }

    public string VRMSettings { get; }

    /// <summary>
    /// Wind opens a run that holds X, Y and Z direction entries and WindReset, and that run ends
    /// the declarations. The Blur set above has only X and Y direction entries.
    /// </summary>
    public string Wind { get; }

    public string WindDirection_X { get; }

    public string WindDirection_Y { get; }

    public string WindDirection_Z { get; }

    public string WindReset { get; }

    /// <summary>
    /// The constructor takes 298 parameters in declaration order, and all but four are strings. Two
    /// swapped string arguments in a positional call therefore still compile and silently store
    /// each text under the other name. Named arguments bind by name and avoid this. Inserting a new
    /// entry in its sorted place shifts the position of every later parameter, which breaks
    /// existing positional callers. No argument is checked, so null or empty strings are stored as
    /// given.
    /// </summary>
    public PhotoBoothViewModel(string ALL, string ALL_Angry, string ALL_Fun, string ALL_Joy, string ALL_Neutral, string ALL_Sorrow, string ALL_Surprised, string Animation, string AnimationMode, string Antialias_High, string Antialias_Low, string Antialiasing, MilaBex.UI.Messages.GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.AtlasResolution.AtlasResolution AtlasResolution, string AutoBlink, string Background, string BackgroundColor, string BindPose, string Bloom, string Blur, string BlurDirection_X, string BlurDirection_Y, string BlurIntensity, string BodyReductionStrength, string BoneReduction, string Bones, string BrowsingAgeLimit, string BRW, string BRW_Angry, string BRW_Fun, string BRW_Joy, string BRW_Sorrow, string BRW_Surprised, string Capture, string CaptureGuideMessage, string CapturePreset_4k, string CapturePreset_8k, string CapturePreset_Auto, string CapturePreset_Custom, string CapturePreset_FullHD, string CapturePreset_FWXGA, string CapturePreset_HD, string CapturePreset_Photo, string CapturePreset_Square, string CapturePreset_VRoidHub, string CapturePreset_WQHD, string CapturePreset_XGA, string CapturePresetSize, string CaptureRetakeButton, string CaptureSize, string CaptureSizeHeight, string CaptureSizeLabel, string CaptureSizeWidth, string CharacterModelName, string CharacterName, string ClothingReductionStrength, string Color, string ColorFilter, string ColorGrading, string ColorRatio, string Comic, string Contrast, string Default, string EnableHairCombination, string Export, string ExportInformation, string ExportQuadHair, string Expression, string EYE, string EYE_Angry, string EYE_Close, string EYE_Close_L, string EYE_Close_R, string EYE_Fun, string EYE_Highlight_Hide, string EYE_Iris_Hide, string EYE_Joy, string EYE_Joy_L, string EYE_Joy_R, string EYE_Sorrow, string EYE_Spread, string EYE_Surprised, string EyeMovements, string FaceReductionStrength, string Female_Calling, string Female_Damaged0, string Female_Damaged1, string Female_determined, string Female_elated, string Female_hey, string Female_Jumping0, string Female_Jumping1, string Female_Jumping2, string Female_Jumping3, string Female_JumpingOver, string Female_laugh, string Female_lmao, string Female_Lost, string Female_Running, string Female_Sliding, string Female_spot_awkward_smile, string Female_spot_crouching_1, string Female_spot_crouching_2, string Female_spot_crouching_3, string Female_spot_crouching_4, string Female_spot_gazing_up_1, string Female_spot_gazing_up_2, string Female_spot_hold_out_hands, string Female_spot_lie_down_1, string Female_spot_look_over_shoulder, string Female_Standby0, string Female_Standby1, string Female_Standby10, string Female_Standby2, string Female_Standby3, string Female_Standby4, string Female_Standby5, string Female_Standby6, string Female_Standby7, string Female_Standby8, string Female_Standby9, string Female_stretch, string Female_stroll, string Female_super_delicious, string Female_Tired, string Female_Walking, string Female_Won, string Female_yay, string FemaleAnimationMode, string FullBodyImage, string FullBodyImageCapturing, string FullBodyImageCapturingWithProgress, string GazeOffsetSync, string HA, string HA_Fung1, string HA_Fung1_Low, string HA_Fung1_Up, string HA_Fung2, string HA_Fung2_Low, string HA_Fung2_Up, string HA_Fung3, string HA_Fung3_Low, string HA_Fung3_Up, string HA_Hide, string HA_Short, string HA_Short_Low, string HA_Short_Up, string HairBoneReductionStrength, string HairCrossSection, string HairReductionStrength, string HairSmoothnessRate, string HandGao, string HandGood, string HandGrip, string HandIndex, string HandNatural, string HandOpen, string HandReductionStrength, string HandV, string HueShift, string ImagesHeader, string Intensity, string Light, string LightColor, string LightDegreeAltitude, string LightDegreeAzimuth, string LightIntencity, string LightPropertyLabel, string LightReset, string LoadingMessage, string Login, string LoginRequiredMessage, string LookAtCamera, string Male_conduct_music, string Male_Damage, string Male_Embar, string Male_finger_gun, string Male_front_tuck_flip, string Male_Greet0, string Male_Greet1, string Male_Greet2, string Male_Jumping0, string Male_Jumping1, string Male_Kick0, string Male_Kick1, string Male_Kick2, string Male_Pose0, string Male_Pose1, string Male_Punch, string Male_Running, string Male_Special, string Male_spot_acrobatic_1, string Male_spot_acrobatic_2, string Male_spot_lie_down_2, string Male_spot_target_locked, string Male_Standby0, string Male_Standby1, string Male_Standby2, string Male_Standby3, string Male_Standby4, string Male_Standby5, string Male_Standby6, string Male_Standby7, string Male_Walking, string Male_we_ve_got_this, string MaleAnimationMode, string MaterialCount, string MaterialReduction, MilaBex.UI.Messages.GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.MaterialReductionMode.MaterialReductionMode MaterialReductionMode, string Materials, string MeshErasure, string MeshReduction, string MTH, string MTH_A, string MTH_Angry, string MTH_Close, string MTH_Down, string MTH_E, string MTH_Fun, string MTH_I, string MTH_Joy, string MTH_Large, string MTH_Neutral, string MTH_O, string MTH_SkinFung, string MTH_SkinFung_L, string MTH_SkinFung_R, string MTH_Small, string MTH_Sorrow, string MTH_Surprised, string MTH_U, string MTH_Up, string Oil, string OriginalModel, string PlayAnimation, string PortraitImage, string PortraitImageCapturing, string PortraitImageCapturingWithProgress, string Pose, string PoseAndAnimation, string PoseLeftHand, string PoseMode, MilaBex.UI.Messages.GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.PoseModel.PoseModel PoseModel, string PoseRightHand, string PoseWeight, string PostEffect, string PresetPose, string Print3D, string Print3DConfirm, string Print3DConfirmMessage, string Print3DFactory, string Print3DFactory2, string Print3DFileSizeOver, string Print3DInformation, string Print3DNote, string Print3DNotes, string Print3DStep1, string Print3DStep2, string Print3DVRoidHelp, string Print3DVRoidHelp2, string Processing, string Processing3DPrint, string ReductedModel, string ReductionLevelAdjustment, string RemoveBackgroundImage, string Reset, string ResetPose, string Saturation, string SelectBackgroundImage, string SelectCharacterModel, string ShowController, string Smoothness, string SoftKnee, string StopAnimation, string StripDensity, string StripInnerColor, string StripLimitsMax, string StripLimitsMin, string StripOuterColor, string StripThickness, string TargetCharacterModelHeader, string Temperature, MilaBex.UI.Messages.GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.TextureCompressionMode.TextureCompressionMode TextureCompressionMode, string TextureQuality, string Tint, string Triangles, string Upload, string UploadHeader, string Uploading, string UploadMode, string VariationName, string Vertices, string Vignette, string VRMSettings, string Wind, string WindDirection_X, string WindDirection_Y, string WindDirection_Z, string WindReset)
    {
      // The this. qualifier is required because each parameter shadows the property of the same
      // name. Written as ALL = ALL, the line would assign the parameter to itself and leave the
      // property null, with only a compiler warning.
      this.ALL = ALL;
      this.ALL_Angry = ALL_Angry;
      this.ALL_Fun = ALL_Fun;
      this.ALL_Joy = ALL_Joy;
      this.ALL_Neutral = ALL_Neutral;
      this.ALL_Sorrow = ALL_Sorrow;
      this.ALL_Surprised = ALL_Surprised;
      this.Animation = Animation;
      this.AnimationMode = AnimationMode;
      this.Antialias_High = Antialias_High;
      this.Antialias_Low = Antialias_Low;
      this.Antialiasing = Antialiasing;
      // The four non-string values are assigned exactly like the strings: the argument is stored
      // as passed, with no conversion, default or check applied.
      this.AtlasResolution = AtlasResolution;
      this.AutoBlink = AutoBlink;
      this.Background = Background;
      this.BackgroundColor = BackgroundColor;
      this.BindPose = BindPose;
      this.Bloom = Bloom;
      this.Blur = Blur;
      this.BlurDirection_X = BlurDirection_X;
      this.BlurDirection_Y = BlurDirection_Y;
      this.BlurIntensity = BlurIntensity;
      this.BodyReductionStrength = BodyReductionStrength;
      this.BoneReduction = BoneReduction;
      this.Bones = Bones;
      this.BrowsingAgeLimit = BrowsingAgeLimit;
      this.BRW = BRW;
      this.BRW_Angry = BRW_Angry;
      this.BRW_Fun = BRW_Fun;
      this.BRW_Joy = BRW_Joy;
      this.BRW_Sorrow = BRW_Sorrow;
      this.BRW_Surprised = BRW_Surprised;
      this.Capture = Capture;
      this.CaptureGuideMessage = CaptureGuideMessage;
      this.CapturePreset_4k = CapturePreset_4k;
      this.CapturePreset_8k = CapturePreset_8k;
      this.CapturePreset_Auto = CapturePreset_Auto;
      this.CapturePreset_Custom = CapturePreset_Custom;
      this.CapturePreset_FullHD = CapturePreset_FullHD;
      this.CapturePreset_FWXGA = CapturePreset_FWXGA;
      this.CapturePreset_HD = CapturePreset_HD;
      this.CapturePreset_Photo = CapturePreset_Photo;
      this.CapturePreset_Square = CapturePreset_Square;
      this.CapturePreset_VRoidHub = CapturePreset_VRoidHub;
      this.CapturePreset_WQHD = CapturePreset_WQHD;
      this.CapturePreset_XGA = CapturePreset_XGA;
      this.CapturePresetSize = CapturePresetSize;
      this.CaptureRetakeButton = CaptureRetakeButton;
      this.CaptureSize = CaptureSize;
      this.CaptureSizeHeight = CaptureSizeHeight;
      this.CaptureSizeLabel = CaptureSizeLabel;
      this.CaptureSizeWidth = CaptureSizeWidth;
      this.CharacterModelName = CharacterModelName;
      this.CharacterName = CharacterName;
      this.ClothingReductionStrength = ClothingReductionStrength;
      this.Color = Color;
      this.ColorFilter = ColorFilter;
      this.ColorGrading = ColorGrading;
      this.ColorRatio = ColorRatio;
      this.Comic = Comic;
      this.Contrast = Contrast;
      this.Default = Default;
      this.EnableHairCombination = EnableHairCombination;
      this.Export = Export;
      this.ExportInformation = ExportInformation;
      this.ExportQuadHair = ExportQuadHair;
      this.Expression = Expression;
      this.EYE = EYE;
      this.EYE_Angry = EYE_Angry;
      this.EYE_Close = EYE_Close;
      this.EYE_Close_L = EYE_Close_L;
      this.EYE_Close_R = EYE_Close_R;
      this.EYE_Fun = EYE_Fun;
      this.EYE_Highlight_Hide = EYE_Highlight_Hide;
      this.EYE_Iris_Hide = EYE_Iris_Hide;
      this.EYE_Joy = EYE_Joy;
      this.EYE_Joy_L = EYE_Joy_L;
      this.EYE_Joy_R = EYE_Joy_R;
      this.EYE_Sorrow = EYE_Sorrow;
      this.EYE_Spread = EYE_Spread;
      this.EYE_Surprised = EYE_Surprised;
      this.EyeMovements = EyeMovements;
      this.FaceReductionStrength = FaceReductionStrength;
      this.Female_Calling = Female_Calling;
      this.Female_Damaged0 = Female_Damaged0;
      this.Female_Damaged1 = Female_Damaged1;
      this.Female_determined = Female_determined;
      this.Female_elated = Female_elated;
      this.Female_hey = Female_hey;
      this.Female_Jumping0 = Female_Jumping0;
      this.Female_Jumping1 = Female_Jumping1;
      this.Female_Jumping2 = Female_Jumping2;
      this.Female_Jumping3 = Female_Jumping3;
      this.Female_JumpingOver = Female_JumpingOver;
      this.Female_laugh = Female_laugh;
      this.Female_lmao = Female_lmao;
      this.Female_Lost = Female_Lost;
      this.Female_Running = Female_Running;
      this.Female_Sliding = Female_Sliding;
      this.Female_spot_awkward_smile = Female_spot_awkward_smile;
      this.Female_spot_crouching_1 = Female_spot_crouching_1;
      this.Female_spot_crouching_2 = Female_spot_crouching_2;
      this.Female_spot_crouching_3 = Female_spot_crouching_3;
      this.Female_spot_crouching_4 = Female_spot_crouching_4;
      this.Female_spot_gazing_up_1 = Female_spot_gazing_up_1;
      this.Female_spot_gazing_up_2 = Female_spot_gazing_up_2;
      this.Female_spot_hold_out_hands = Female_spot_hold_out_hands;
      this.Female_spot_lie_down_1 = Female_spot_lie_down_1;
      this.Female_spot_look_over_shoulder = Female_spot_look_over_shoulder;
      this.Female_Standby0 = Female_Standby0;
      this.Female_Standby1 = Female_Standby1;
      // The assignments mirror the declaration order, but reordering them changes nothing, since
      // no assignment reads another property. Dropping one, however, leaves that property at its
      // default, null for a string, without any compiler error. A class does not require every
      // get-only auto-property to be assigned.
      this.Female_Standby10 = Female_Standby10;
      this.Female_Standby2 = Female_Standby2;
      this.Female_Standby3 = Female_Standby3;
      this.Female_Standby4 = Female_Standby4;
      this.Female_Standby5 = Female_Standby5;
      this.Female_Standby6 = Female_Standby6;
      this.Female_Standby7 = Female_Standby7;
      this.Female_Standby8 = Female_Standby8;
      this.Female_Standby9 = Female_Standby9;
      this.Female_stretch = Female_stretch;
      this.Female_stroll = Female_stroll;
      this.Female_super_delicious = Female_super_delicious;
      this.Female_Tired = Female_Tired;
      this.Female_Walking = Female_Walking;
      this.Female_Won = Female_Won;
      this.Female_yay = Female_yay;
      this.FemaleAnimationMode = FemaleAnimationMode;
      this.FullBodyImage = FullBodyImage;
      this.FullBodyImageCapturing = FullBodyImageCapturing;
      this.FullBodyImageCapturingWithProgress = FullBodyImageCapturingWithProgress;
      this.GazeOffsetSync = GazeOffsetSync;
      this.HA = HA;
      this.HA_Fung1 = HA_Fung1;
      this.HA_Fung1_Low = HA_Fung1_Low;
      this.HA_Fung1_Up = HA_Fung1_Up;
      this.HA_Fung2 = HA_Fung2;
      this.HA_Fung2_Low = HA_Fung2_Low;
      this.HA_Fung2_Up = HA_Fung2_Up;
      this.HA_Fung3 = HA_Fung3;
      this.HA_Fung3_Low = HA_Fung3_Low;
      this.HA_Fung3_Up = HA_Fung3_Up;
      this.HA_Hide = HA_Hide;
      this.HA_Short = HA_Short;
      this.HA_Short_Low = HA_Short_Low;
      this.HA_Short_Up = HA_Short_Up;
      this.HairBoneReductionStrength = HairBoneReductionStrength;
      this.HairCrossSection = HairCrossSection;
      this.HairReductionStrength = HairReductionStrength;
      this.HairSmoothnessRate = HairSmoothnessRate;
      this.HandGao = HandGao;
      this.HandGood = HandGood;
      this.HandGrip = HandGrip;
      this.HandIndex = HandIndex;
      this.HandNatural = HandNatural;
      this.HandOpen = HandOpen;
      this.HandReductionStrength = HandReductionStrength;
      this.HandV = HandV;
      this.HueShift = HueShift;
      this.ImagesHeader = ImagesHeader;
      this.Intensity = Intensity;
      this.Light = Light;
      this.LightColor = LightColor;
      this.LightDegreeAltitude = LightDegreeAltitude;
      this.LightDegreeAzimuth = LightDegreeAzimuth;
      this.LightIntencity = LightIntencity;
      this.LightPropertyLabel = LightPropertyLabel;
      this.LightReset = LightReset;
      this.LoadingMessage = LoadingMessage;
      this.Login = Login;
      this.LoginRequiredMessage = LoginRequiredMessage;
      this.LookAtCamera = LookAtCamera;
      this.Male_conduct_music = Male_conduct_music;
      this.Male_Damage = Male_Damage;
      this.Male_Embar = Male_Embar;
      this.Male_finger_gun = Male_finger_gun;
      this.Male_front_tuck_flip = Male_front_tuck_flip;
      this.Male_Greet0 = Male_Greet0;
      this.Male_Greet1 = Male_Greet1;
      this.Male_Greet2 = Male_Greet2;
      this.Male_Jumping0 = Male_Jumping0;
      this.Male_Jumping1 = Male_Jumping1;
      this.Male_Kick0 = Male_Kick0;
      this.Male_Kick1 = Male_Kick1;
      this.Male_Kick2 = Male_Kick2;
      this.Male_Pose0 = Male_Pose0;
      this.Male_Pose1 = Male_Pose1;
      this.Male_Punch = Male_Punch;
      this.Male_Running = Male_Running;
      this.Male_Special = Male_Special;
      this.Male_spot_acrobatic_1 = Male_spot_acrobatic_1;
      this.Male_spot_acrobatic_2 = Male_spot_acrobatic_2;
      this.Male_spot_lie_down_2 = Male_spot_lie_down_2;
      this.Male_spot_target_locked = Male_spot_target_locked;
      this.Male_Standby0 = Male_Standby0;
      this.Male_Standby1 = Male_Standby1;
      this.Male_Standby2 = Male_Standby2;
      this.Male_Standby3 = Male_Standby3;
      this.Male_Standby4 = Male_Standby4;
      this.Male_Standby5 = Male_Standby5;
      this.Male_Standby6 = Male_Standby6;
      this.Male_Standby7 = Male_Standby7;
      this.Male_Walking = Male_Walking;
      this.Male_we_ve_got_this = Male_we_ve_got_this;
      this.MaleAnimationMode = MaleAnimationMode;
      this.MaterialCount = MaterialCount;
      this.MaterialReduction = MaterialReduction;
      this.MaterialReductionMode = MaterialReductionMode;
      this.Materials = Materials;
      this.MeshErasure = MeshErasure;
      this.MeshReduction = MeshReduction;
      this.MTH = MTH;
      this.MTH_A = MTH_A;
      this.MTH_Angry = MTH_Angry;
      this.MTH_Close = MTH_Close;
      this.MTH_Down = MTH_Down;
      this.MTH_E = MTH_E;
      this.MTH_Fun = MTH_Fun;
      this.MTH_I = MTH_I;
      this.MTH_Joy = MTH_Joy;
      this.MTH_Large = MTH_Large;
      this.MTH_Neutral = MTH_Neutral;
      this.MTH_O = MTH_O;
      this.MTH_SkinFung = MTH_SkinFung;
      this.MTH_SkinFung_L = MTH_SkinFung_L;
      this.MTH_SkinFung_R = MTH_SkinFung_R;
      this.MTH_Small = MTH_Small;
      this.MTH_Sorrow = MTH_Sorrow;
      this.MTH_Surprised = MTH_Surprised;
      this.MTH_U = MTH_U;
      this.MTH_Up = MTH_Up;
      this.Oil = Oil;
      this.OriginalModel = OriginalModel;
      this.PlayAnimation = PlayAnimation;
      this.PortraitImage = PortraitImage;
      this.PortraitImageCapturing = PortraitImageCapturing;
      this.PortraitImageCapturingWithProgress = PortraitImageCapturingWithProgress;
      this.Pose = Pose;
      this.PoseAndAnimation = PoseAndAnimation;
      this.PoseLeftHand = PoseLeftHand;
      this.PoseMode = PoseMode;
      this.PoseModel = PoseModel;
      this.PoseRightHand = PoseRightHand;
      this.PoseWeight = PoseWeight;
      this.PostEffect = PostEffect;
      this.PresetPose = PresetPose;
      this.Print3D = Print3D;
      this.Print3DConfirm = Print3DConfirm;
      this.Print3DConfirmMessage = Print3DConfirmMessage;
      this.Print3DFactory = Print3DFactory;
      this.Print3DFactory2 = Print3DFactory2;
      this.Print3DFileSizeOver = Print3DFileSizeOver;
      this.Print3DInformation = Print3DInformation;
      this.Print3DNote = Print3DNote;
      this.Print3DNotes = Print3DNotes;
      this.Print3DStep1 = Print3DStep1;
      this.Print3DStep2 = Print3DStep2;
      this.Print3DVRoidHelp = Print3DVRoidHelp;
      this.Print3DVRoidHelp2 = Print3DVRoidHelp2;
      this.Processing = Processing;
      this.Processing3DPrint = Processing3DPrint;
      this.ReductedModel = ReductedModel;
      this.ReductionLevelAdjustment = ReductionLevelAdjustment;
      this.RemoveBackgroundImage = RemoveBackgroundImage;
      this.Reset = Reset;
      this.ResetPose = ResetPose;
      this.Saturation = Saturation;
      this.SelectBackgroundImage = SelectBackgroundImage;
      this.SelectCharacterModel = SelectCharacterModel;
      this.ShowController = ShowController;
      this.Smoothness = Smoothness;
      this.SoftKnee = SoftKnee;
      this.StopAnimation = StopAnimation;
      this.StripDensity = StripDensity;
      this.StripInnerColor = StripInnerColor;
      this.StripLimitsMax = StripLimitsMax;
      this.StripLimitsMin = StripLimitsMin;
      this.StripOuterColor = StripOuterColor;
      this.StripThickness = StripThickness;
      this.TargetCharacterModelHeader = TargetCharacterModelHeader;
      this.Temperature = Temperature;
      this.TextureCompressionMode = TextureCompressionMode;
      this.TextureQuality = TextureQuality;
      this.Tint = Tint;
      this.Triangles = Triangles;
      this.Upload = Upload;
      this.UploadHeader = UploadHeader;
      this.Uploading = Uploading;
      this.UploadMode = UploadMode;
      this.VariationName = VariationName;
      this.Vertices = Vertices;
      this.Vignette = Vignette;
      this.VRMSettings = VRMSettings;
      this.Wind = Wind;
      this.WindDirection_X = WindDirection_X;
      this.WindDirection_Y = WindDirection_Y;
      this.WindDirection_Z = WindDirection_Z;
      // After this final assignment the instance is complete. The constructor calls nothing else
      // and raises no events, so all 298 values are readable as soon as the new expression
      // returns.
      this.WindReset = WindReset;
    }
  }
}
