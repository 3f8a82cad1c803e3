/*
 * Edits a curve through draggable handles and draws it as a thick white strip over a dark
 * unit-square background. Pointer and drag events change the controlPoints list and
 * capturedControlPoint. DrawCurve then builds a new Curve from the handles and assigns it to the
 * bindable Curve property. That property's callback, UpdateCurveView, brings the handles back in
 * line with the curve and rebuilds the mesh in DrawCurveInner. Every pointer-down raises
 * BeginValueChange and every pointer-up raises EndValueChange.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using MilaBex.Studio.View;
using Mux.Markup;
using Mux.Markup.Extras;
using MilaBex.UI.View;
using Xamarin.Forms;
using RectTransform = Mux.Markup.RectTransform;
using LayoutElement = Mux.Markup.LayoutElement;
using Stretch = Mux.Markup.Stretch;
using UIMesh = MilaBex.UI.View.UIMesh;
using Color = UnityEngine.Color;

namespace VRoidStudio.GUI.UserControls {
	internal sealed class CurveEditor : RectTransform {
		/// <summary>
		/// The property is two-way, so a curve set from outside and one set by DrawCurve both reach
		/// UpdateCurveView. A null value is ignored, and the mesh keeps its last shape.
		/// </summary>
		public static readonly BindableProperty CurveProperty = BindableProperty.Create(nameof(Curve), typeof(Curve), typeof(CurveEditor), null, BindingMode.TwoWay, null, OnCurveChanged);
		public static readonly BindableProperty ParameterNameProperty = BindableProperty.Create(nameof(ParameterName), typeof(string), typeof(CurveEditor));

		public Curve Curve {
			get => (Curve) GetValue(CurveProperty);
			set => SetValue(CurveProperty, value);
		}
		public string ParameterName {
			get => (string) GetValue(ParameterNameProperty);
			set => SetValue(ParameterNameProperty, value);
		}

		public event Action<string, object> EndValueChange;
		public event Action<string, object> BeginValueChange;

		/// <summary>
		/// The strip has one lower and one upper vertex per sample (2 × 100), plus 4
		/// background-quad vertices, giving 204. There are 6 indices for the background and 6 for
		/// each of the 99 quads between sample pairs, giving 600.
		/// </summary>
		private const int numDivisions = 100;
		private const int numVerts = 2 * numDivisions + 4;
		private const int numIndices = 6 * numDivisions;
		/// <summary>
		/// Each side of the strip lies this far from the centre line, in the same normalized 0–1
		/// units as the handle anchors.
		/// </summary>
		private const float width = 0.01f;
		private readonly RectTransform controlPointArea;
		private readonly UIVertexStream stream;
		private readonly CompareControlPoint compareControlPoint;
		/// <summary>
		/// The list is re-sorted with compareControlPoint after every change, and its order is the
		/// order in which points are passed to Curve.
		/// </summary>
		private readonly List<ControlPoint> controlPoints;
		/// <summary>
		/// This is the handle that drags move; while it is null, OnDrag does nothing.
		/// </summary>
		private ControlPoint capturedControlPoint;

		private static void OnCurveChanged(BindableObject sender, object oldValue, object newValue) {
			var self = (CurveEditor) sender;
			if (newValue != null) {
				UpdateCurveView(self, (Curve) newValue);
			}
		}

		/// <summary>
		/// The first and last entries of ControlPoints get no handle, so interior entry i maps to
		/// controlPoints[i - 1]. If the counts differ, all handles are rebuilt, and the two
		/// outermost interior points become fixed. Otherwise the existing anchors are updated in
		/// place. A curve with fewer than two interior points is ignored, including the redraw.
		/// </summary>
		private static void UpdateCurveView(CurveEditor self, Curve curve) {
			if (curve.ControlPoints.Length - 2 != self.controlPoints.Count) {
				if (curve.ControlPoints.Length - 2 <= 1) {
					return;
				}
				foreach (ControlPoint p in self.controlPoints) {
					p.Destroy(0f);
				}
				self.controlPoints.Clear();
				for (int i = 1; i < curve.ControlPoints.Length - 1; i++) {
					float x = curve.ControlPoints[i].x;
					float y = curve.ControlPoints[i].y;
					ControlPoint point = self.CreateControlPoint(x, y, i == 1 || i == curve.ControlPoints.Length - 2);
					self.controlPointArea.Add(point);
					self.controlPoints.Add(point);
				}
			} else {
				for (int i = 1; i < curve.ControlPoints.Length - 1; i++) {
					float x = curve.ControlPoints[i].x;
					float y = curve.ControlPoints[i].y;
					self.controlPoints[i - 1].X.Anchor = x;
					self.controlPoints[i - 1].Y.Anchor = y;
				}
			}
			self.DrawCurveInner();
		}

		public CurveEditor() {
			controlPointArea = new RectTransform {
				X = new Stretch {
					OffsetMax = -10f,
					Pivot = 0f,
					OffsetMin = 10f
				},
				Y = new Stretch {
					OffsetMax = -10f,
					Pivot = 0f,
					OffsetMin = 10f
				}
			};
			stream = new UIVertexStream {
				Verts = new UIVertex[numVerts]
			};
			compareControlPoint = new CompareControlPoint();
			controlPoints = new List<ControlPoint>();
			int[] indices = new int[numIndices];
			int index = 0;

			UIMesh mesh = new UIMesh();
			DragEventEmitter drag = new DragEventEmitter();
			PointerEventEmitter pointer = new PointerEventEmitter();
			// The background quad's two triangles come first in the index buffer, ahead of the
			// strip.
			indices[index++] = 2 * numDivisions;
			indices[index++] = 2 * numDivisions + 1;
			indices[index++] = 2 * numDivisions + 2;
			indices[index++] = 2 * numDivisions + 1;
			indices[index++] = 2 * numDivisions + 2;
			indices[index++] = 2 * numDivisions + 3;
			// Pair k has lower vertex 2k and upper vertex 2k+1, and each quad joins pair k to pair
			// k+1. The loop stops before the last pair, which gives 99 quads.
			for (int i = 0; i < 2 * numDivisions - 2; i += 2) {
				indices[index++] = i;
				indices[index++] = i + 1;
				indices[index++] = i + 2;
				indices[index++] = i + 1;
				indices[index++] = i + 2;
				indices[index++] = i + 3;
			}

			pointer.OnPointerDown += OnPointerDown;
			pointer.OnPointerUp += OnPointerUp;
			drag.OnDrag += OnDrag;

			stream.Indices = indices;
			mesh.Items.Add(stream);
			controlPointArea.Add(mesh);
			controlPointArea.Add(drag);
			controlPointArea.Add(pointer);

			Add(new LayoutElement { PreferredHeight = 80f });
			Add(controlPointArea);
		}

		/// <summary>
		/// With Pivot 0 the local origin is the lower-left corner, so dividing by the size
		/// normalizes the position. For example, (150, 40) in a 300×80 rect becomes (0.5, 0.5),
		/// which is then clamped to [0, 1].
		/// </summary>
		private void OnDrag(BaseEventData data) {
			if (capturedControlPoint == null) {
				return;
			}
			var eventData = (PointerEventData) data;
			var target = controlPointArea.Body;
			RectTransformUtility.ScreenPointToLocalPointInRectangle(target, eventData.position, eventData.pressEventCamera, out Vector2 pos);
			MoveControlPoint(capturedControlPoint, Vector2.Max(Vector2.zero, Vector2.Min(Vector2.one, pos / target.rect.size)));
		}
		/// <summary>
		/// Begin fires before the outcome is known, so removals and newly created points are also
		/// bracketed by Begin and End.
		/// </summary>
		private void OnPointerDown(BaseEventData data) {
			var eventData = (PointerEventData) data;
			GameObject go = eventData.pointerCurrentRaycast.gameObject;
			OnBeginValueChange();
			if (go != null) {
				UnityEngine.Transform current = go.transform;
				foreach (var point in controlPoints) {
					if (point.Body == current) {
						// A right-click clears the capture even when CanRemoveControlPoint refuses
						// the removal.
						if (eventData.button == PointerEventData.InputButton.Right) {
							capturedControlPoint = null;
							RemoveControlPoint(point);
							return;
						}
						capturedControlPoint = point;
						// End fires on pointer-up after the handle has been dragged.
						return;
					}
				}
			}
			// A press on empty area adds a free handle at the normalized press point and captures
			// it, so the same gesture's drags move it.
			eventData = (PointerEventData) data;
			RectTransformUtility.ScreenPointToLocalPointInRectangle(controlPointArea.Body, eventData.position, eventData.pressEventCamera, out Vector2 pos);
			Vector2 normalizedPos = pos / controlPointArea.Body.rect.size;
			capturedControlPoint = CreateControlPoint(normalizedPos.x, normalizedPos.y, false);
			AddControlPoint(capturedControlPoint);
		}
		private void OnPointerUp(BaseEventData data) {
			OnEndValueChange();
		}

		private void AddControlPoint(ControlPoint newControlPointComponent) {
			controlPointArea.Add(newControlPointComponent);
			controlPoints.Add(newControlPointComponent);
			controlPoints.Sort(compareControlPoint);
			DrawCurve();
		}
		/// <summary>
		/// A fixed handle keeps its x and only moves vertically.
		/// </summary>
		private void MoveControlPoint(ControlPoint controlPoint, Vector2 pos) {
			if (capturedControlPoint.isFixed) {
				controlPoint.Y.Anchor = pos.y;
			} else {
				controlPoint.X.Anchor = pos.x;
				controlPoint.Y.Anchor = pos.y;
			}
			controlPoints.Sort(compareControlPoint);
			DrawCurve();
		}
		private void RemoveControlPoint(ControlPoint controlPoint) {
			if (!CanRemoveControlPoint(controlPoint)) {
				return;
			}
			int index = controlPoints.IndexOf(controlPoint);
			if (index == -1) {
				return;
			}
			controlPoints.RemoveAt(index);
			controlPoint.Destroy(0f);
			controlPoints.Sort(compareControlPoint);
			DrawCurve();
		}
		private ControlPoint CreateControlPoint(float x, float y, bool isFixed) {
			var point = new ControlPoint(isFixed) {
				X = { Anchor = x },
				Y = { Anchor = y }
			};
			return point;
		}

		/// <summary>
		/// Fewer than two handles leaves the curve unchanged. Assigning Curve raises
		/// OnCurveChanged, which resyncs the handles and rebuilds the mesh.
		/// </summary>
		private void DrawCurve() {
			if (controlPoints.Count < 2) {
				return;
			}
			IEnumerable<Vector2> points = controlPoints.Select(point => new Vector2(point.X.Anchor, point.Y.Anchor));
			Curve = new Curve(points.ToArray(), numDivisions, width);
		}
		/// <summary>
		/// Samples the curve and offsets each segment's line by width on both sides. Each vertex
		/// pair sits where the offset lines of adjacent segments meet.
		/// </summary>
		private void DrawCurveInner() {
			UIVertex vertex = new UIVertex {
				color = Color.white
			};
			UIVertex[] verts = new UIVertex[numVerts];

			// prevPos and curPos start equal, so the first slope s is 0/0, NaN; Approximately(NaN,
			// t) is false, so the first segment takes the offset-line path, whose NaN intersections
			// IsOutOfRange counts as out of range: the first vertex pair falls back to prevPos.
			Vector2 prevPos = Curve.Interpolate(0f);
			Vector2 curPos = Curve.Interpolate(0f);
			Vector2 prevDir = Vector2.zero;
			float s = (prevPos.x - curPos.x) / (prevPos.y - curPos.y);
			float i = prevPos.x - s * prevPos.x;
			float z1 = i;
			float t, k1, z2;
			for (int index = 0; index < 2 * numDivisions - 2; index += 2) {
				// The parameter (index + 2) / 198 runs from 1/99 to 1, giving 99 samples after the
				// start.
				curPos = Curve.Interpolate((index + 2) / (2f * numDivisions - 2f));
				t = (prevPos.y - curPos.y) / (prevPos.x - curPos.x);
				// For collinear segments the state is not advanced, so the next segment is
				// measured from the same start point.
				if (Mathf.Approximately(s, t)) {
					vertex.position = prevPos - prevDir;
					verts[index] = vertex;

					vertex.position = prevPos + prevDir;
					verts[index + 1] = vertex;
				} else {
					// These lines make (a, b) the unit normal (-t, 1)/√(1+t²), with b always
					// positive. For t = 1, a = -0.707 and b = 0.707.
					float l1 = 1 / (1 / t / t + 1);
					float l2 = 1 - l1;
					float a = Mathf.Sqrt(l1);
					float b = Mathf.Sqrt(l2);
					if (t > 0) {
						a = -a;
					}
					float k0 = prevPos.y - t * prevPos.x;
					// The value il = width·√(1+t²) is the vertical shift of a parallel line at
					// distance width. k1 is the lower line's intercept and z2 the upper one's.
					float il = width * b - t * width * a;
					Vector2 dir = new Vector2(width * a, width * b);
					k1 = k0 - il;
					z2 = k0 + il;
					Vector2 prevLowerPos = prevPos - prevDir;
					Vector2 lowerPos = curPos - dir;
					vertex.position = Intersect(s, i, t, k1);
					// If the intersection's y falls outside the span between the adjacent offset
					// points, as happens at sharp turns or with parallel lines, the previous
					// offset point is used instead.
					if (IsOutOfRange(vertex.position.y, prevLowerPos.y, lowerPos.y)) {
						vertex.position = prevLowerPos;
					}
					verts[index] = vertex;

					Vector2 prevUpperPos = prevPos + prevDir;
					Vector2 upperPos = curPos + dir;
					vertex.position = Intersect(s, z1, t, z2);
					if (IsOutOfRange(vertex.position.y, prevUpperPos.y, upperPos.y)) {
						vertex.position = prevUpperPos;
					}
					verts[index + 1] = vertex;
					prevPos = curPos;
					s = t;
					prevDir = dir;
					i = k1;
					z1 = z2;
				}
			}
			// The end is squared off with the line perpendicular to the last segment through the
			// final sample.
			k1 = -1 / s;
			z2 = curPos.y - k1 * curPos.x;
			float ks = z2;
			vertex.position = Intersect(s, i, k1, z2);
			verts[2 * numDivisions - 2] = vertex;
			vertex.position = Intersect(s, z1, k1, ks);
			verts[2 * numDivisions - 1] = vertex;

			// The background quad covers the unit square in dark grey.
			vertex.color = new Color32(58, 58, 58, 255);
			vertex.position = new Vector3(0, 0, 0);
			verts[2 * numDivisions] = vertex;
			vertex.position = new Vector3(0, 1, 0);
			verts[2 * numDivisions + 1] = vertex;
			vertex.position = new Vector3(1, 0, 0);
			verts[2 * numDivisions + 2] = vertex;
			vertex.position = new Vector3(1, 1, 1);
			verts[2 * numDivisions + 3] = vertex;

			stream.Verts = verts;
		}

		/// <summary>
		/// This is where the lines y = s·x + i and y = t·x + j meet. For s = 1, i = 0, t = -1, j =
		/// 2 the result is (1, 1). Equal slopes divide by zero.
		/// </summary>
		private static Vector2 Intersect(float s, float i, float t, float j) {
			return new Vector2(j - i, j * s - i * t) / (s - t);
		}
		private static bool IsOutOfRange(float a, float b, float c) {
			// True when a lies strictly outside the range spanned by b and c, or is NaN.
			return float.IsNaN(a) || (a < b && a < c) || (b < a && c < a);
		}
		/// <summary>
		/// Keeps at least two handles, which DrawCurve needs, and never removes a fixed handle.
		/// </summary>
		private bool CanRemoveControlPoint(ControlPoint target) {
			if (controlPoints.Count <= 2 || target.isFixed) {
				return false;
			}
			return true;
		}
		/// <summary>
		/// Both events pass ParameterName and the Curve as it is at that moment.
		/// </summary>
		private void OnBeginValueChange() {
			BeginValueChange?.Invoke(ParameterName, Curve);
		}
		private void OnEndValueChange() {
			EndValueChange?.Invoke(ParameterName, Curve);
		}
	}
}
