/*
 * Describes three kinds of hub upload as subclasses of one abstract base: a new character, a new
 * model for an existing character, and an update of an existing model. Each subclass supplies the
 * character name, model name and age limit, and the base turns that age limit into the SDK's
 * EnumAgeLimit.
 */
using MilaBex.UI;
using CyveZo.Common;
using CyveZo.Editing;

namespace MilaBex.Studio.HubUploadScreen
{
	public abstract class HubUploadType
	{
		/// <summary>
		/// is_r18 is tested before is_r15, so a limit with both flags set maps to ADULT; with
		/// neither flag set the result is GENERAL.
		/// </summary>
		public VRoidSDK.EnumAgeLimit EnumAgeLimit
		{
			get
			{
				if (AgeLimit.is_r18)
				{
					return VRoidSDK.EnumAgeLimit.ADULT;
				}
				else if (AgeLimit.is_r15)
				{
					return VRoidSDK.EnumAgeLimit.TEEN;
				}
				else
				{
					return VRoidSDK.EnumAgeLimit.GENERAL;
				}
			}
		}

		public abstract string CharacterName { get; }
		public abstract string CharacterModelName { get; }
		public abstract VRoidSDK.AgeLimit AgeLimit { get; }
	}

	public sealed class AddCharacter : HubUploadType
	{
		public AddCharacter(string characterModelName, VRoidSDK.AgeLimit ageLimit)
		{
			// The one name passed in serves as both the character name and the model name.
			CharacterName = characterModelName;
			CharacterModelName = characterModelName;
			AgeLimit = ageLimit;
		}

		public override string CharacterModelName { get; }
		public override string CharacterName { get; }
		public override VRoidSDK.AgeLimit AgeLimit { get; }
	}

	public sealed class AddCharacterModel : HubUploadType
	{
		public readonly string CharacterId;

		public AddCharacterModel(VRoidSDK.Character character, string characterModelName, VRoidSDK.AgeLimit ageLimit)
		{
			CharacterId = character.id;
			CharacterName = character.name;
			CharacterModelName = characterModelName;
			AgeLimit = ageLimit;
		}

		public override string CharacterModelName { get; }
		public override string CharacterName { get; }
		public override VRoidSDK.AgeLimit AgeLimit { get; }
	}

	public sealed class UpdateCharacterModel : HubUploadType
	{
		public readonly string CharacterId;
		public readonly VRoidSDK.CharacterModel CharacterModel;

		public UpdateCharacterModel(VRoidSDK.Character character, VRoidSDK.CharacterModel characterModel)
		{
			CharacterId = character.id;
			CharacterName = character.name;
			CharacterModel = characterModel;
		}

		/// <summary>
		/// Model name and age limit are read from the stored CharacterModel on every access rather
		/// than copied at construction, so they follow that object.
		/// </summary>
		public override string CharacterModelName => CharacterModel.name;
		public override string CharacterName { get; }
		public override VRoidSDK.AgeLimit AgeLimit => CharacterModel.age_limit;
	}
}
