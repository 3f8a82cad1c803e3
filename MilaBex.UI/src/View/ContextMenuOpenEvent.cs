using UnityEngine;
using UnityEngine.Events;

namespace MilaBex.UI.View
{
	/// <summary>
	/// A UnityEvent whose listeners receive a Vector2 when a context menu opens.
	/// </summary>
	public class ContextMenuOpenEvent : UnityEvent<Vector2>
	{
	}
}
