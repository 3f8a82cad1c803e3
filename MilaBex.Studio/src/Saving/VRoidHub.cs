/*
 * Serializable holder for a single relation id string.
 */
using System;

namespace MilaBex.Studio.Saving
{

	[Serializable]
	internal class VRoidHub
	{

		public string characterModelRelationId;

	}

}
