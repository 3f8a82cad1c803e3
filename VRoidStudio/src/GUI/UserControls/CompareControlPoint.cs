/*
 * Orders control points in ascending order of their X anchor, for use with sorting calls.
 */
using Mux.Markup;
using System;
using System.Collections.Generic;
using UnityEngine;
using Xamarin.Forms;

namespace VRoidStudio.GUI.UserControls
{
	internal sealed class CompareControlPoint: System.Collections.Generic.IComparer<ControlPoint>
	{
		public int Compare (ControlPoint a, ControlPoint b)
		{
			return a.X.Anchor.CompareTo (b.X.Anchor);
		}
	}
}
