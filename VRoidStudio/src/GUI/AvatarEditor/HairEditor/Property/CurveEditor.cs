/*
 * Edits a 2D curve inside a rectangular area whose positions are 0..1 fractions on each axis.
 * UpdateCurveView keeps one draggable handle for each interior point of the Curve property, and
 * DrawCurveInner rebuilds a mesh that draws the curve as a thick white strip over a grey square.
 * Pointer input adds, captures, drags or right-click-removes handles. Each of these edits sorts
 * the handles by X and assigns a new Curve2 built from their anchors; when that value changes,
 * OnCurveChanged syncs the handles and redraws. BeginValueChange fires on each press and
 * EndValueChange on each release, both passing ParameterName and the current curve.
 */
using System.Collections.Generic;  
using System;  
using System.Linq;  
using UnityEngine;  
using UnityEngine.EventSystems;  
using Mux.Markup;  
using Mux.Markup.Extras;  
using CyveZo.Common.Types;  
using Vector2 = UnityEngine.Vector2;  
using RectTransform = Mux.Markup.RectTransform;  
using MilaBex.UI.View;  
using Xamarin.Forms;  

namespace VRoidStudio.GUI.AvatarEditor.HairEditor.Property {
internal sealed class CurveEditor : RectTransform {
    private const int numDivisions = 100;  
    /// <summary>
    /// 100 vertex pairs along the curve (indices 0–199) plus 4 background corners (200–203).
    /// </summary>
    private const int numVerts = 204;  
    /// <summary>
    /// 6 indices for the background quad plus 6 for each of the 99 quads between consecutive vertex
    /// pairs: 6 + 99 × 6 = 600.
    /// </summary>
    private const int numIndices = 600;  
    /// <summary>
    /// Distance from the curve to each side vertex along its normal, so half the drawn thickness;
    /// also handed to Curve2.
    /// </summary>
    private const float width = 0.01f;  
    /// <summary>
    /// Holds the mesh, the input emitters and the handles; its rect defines the 0..1 coordinate
    /// space.
    /// </summary>
    private readonly RectTransform controlPointArea;  
    private readonly UIVertexStream stream;  
    private readonly CompareControlPoint compareControlPoint;  
    /// <summary>
    /// Handles for the interior curve points, kept sorted by X anchor; handle k matches curve point
    /// k + 1.
    /// </summary>
    private readonly List<ControlPoint> controlPoints;  
    /// <summary>
    /// Handle that drags move; set on pointer down, cleared by a right-click, null before the first
    /// press.
    /// </summary>
    private ControlPoint capturedControlPoint;  
    /// <summary>カーブを入力する</summary>  
    public Curve2 Curve {  
        get => (Curve2)this.GetValue(CurveProperty);  
        set => SetValue(CurveProperty, value);  
    }  
    /// <summary>
    /// Two-way, so curves built by DrawCurve reach the bound source and curves set from outside
    /// arrive through OnCurveChanged.
    /// </summary>
    public static readonly BindableProperty CurveProperty = BindableProperty.Create(  
        nameof (Curve),  
        returnType: typeof(Curve2),  
        declaringType: typeof(CurveEditor),  
        defaultBindingMode: BindingMode.TwoWay,  
        propertyChanged: OnCurveChanged);  
    /// <summary>この値はCyveZoで使われるパラメータ名である必要がある</summary>  
    public string ParameterName {  
        get => (string)this.GetValue(ParameterNameProperty);  
        set => SetValue(ParameterNameProperty, value);  
    }  
    public static readonly BindableProperty ParameterNameProperty = BindableProperty.Create(  
        nameof (ParameterName),  
        returnType: typeof(string),  
        declaringType: typeof(CurveEditor),  
        defaultBindingMode: BindingMode.OneWay);  
    public event System.Action<string, object> EndValueChange;  

    public event Action<string, object> BeginValueChange;  
    private static void OnCurveChanged(BindableObject sender, object oldValue, object newValue) {  
        CurveEditor self = (CurveEditor)sender;  
        // A null curve leaves the handles and mesh as they are.
        if (newValue != null) UpdateCurveView(self, (Curve2)newValue);  
    }  
    private static void UpdateCurveView(CurveEditor self, Curve2 curve) {  
        // 制御点の数が違ったらコントローラを作り直す  
        var diff = curve.ControlPoints.Length - 2 - self.controlPoints.Count;  
        if (diff != 0) {  
            // Fewer than two interior points returns before DrawCurveInner, so the old handles and
            // mesh stay.
            if (curve.ControlPoints.Length - 2 <= 1) {// 制御点の数が適切でなければ弾く  
                return;  
            }  
            foreach (ControlPoint oldControlPoint in self.controlPoints) {// 古いControlPointsを消す  
                oldControlPoint.Destroy();  
            }  
            self.controlPoints.Clear();  
            var moved = new Vector2[curve.ControlPoints.Length - 2];  
            // 新しい制御点をレイアウトしてstreamを更新  
            for (int i = 1; i < curve.ControlPoints.Length - 1; ++i) {  
                float x = curve.ControlPoints[i].x;  
                float y = curve.ControlPoints[i].y;  
                // The first and last interior points become fixed handles, which move only
                // vertically and can't be removed; with 5 curve points i = 1 and i = 3 are fixed,
                // i = 2 is free.
                var newControlPointComponent = self.CreateControlPoint(x, y, i == 1 || i == curve.ControlPoints.Length - 2);  
                self.controlPointArea.Add(newControlPointComponent);  
                self.controlPoints.Add(newControlPointComponent);  
                moved[i-1] = curve.ControlPoints[i];  
            }  
        } else {  
            for (int i = 1; i < curve.ControlPoints.Length - 1; ++i) {  
                float x = curve.ControlPoints[i].x;  
                float y = curve.ControlPoints[i].y;  
                // Counts match, so handles are reused in place, curve point i driving handle i −
                // 1.
                self.controlPoints[i - 1].X.Anchor = x;  
                self.controlPoints[i - 1].Y.Anchor = y;  
            }  
        }  
        // Runs in both branches; this.Curve already holds the new value here.
        self.DrawCurveInner();  
    }  
    public CurveEditor() {  
        // Pivot 0 on both axes puts the local origin at the area's corner, so a local point
        // divided by the rect size is a 0..1 fraction.
        this.controlPointArea = new RectTransform() {X = new Mux.Markup.Stretch() {Pivot = 0}, Y = new Mux.Markup.Stretch() {Pivot = 0},};  
        // Sized once; DrawCurveInner swaps in a new array of the same length.
        this.stream = new UIVertexStream() {Verts = new UIVertex[numVerts],};  
        this.compareControlPoint = new CompareControlPoint();  
        this.controlPoints = new List<ControlPoint>();  
        int j = 0;  
        var indices = new int[numIndices];  
        var mesh = new MilaBex.UI.View.UIMesh();  
        var dragEventEmitter = new DragEventEmitter();  
        var pointerEventEmitter = new PointerEventEmitter();  
        var eventTriggerEntry1 = new EventTriggerEntry();  
        var eventTriggerEntry2 = new EventTriggerEntry();  
        var eventTriggerEntry3 = new EventTriggerEntry();  
        // Background quad: triangles (200, 201, 202) and (201, 202, 203) cover the unit square.
        indices[j] = 200;  
        ++j;  
        indices[j] = 201;  
        ++j;  
        indices[j] = 202;  
        ++j;  
        indices[j] = 201;  
        ++j;  
        indices[j] = 202;  
        ++j;  
        indices[j] = 203;  
        ++j;  
        // v runs 0, 2, …, 196 (99 steps); each step joins pair v/v+1 to pair v+2/v+3 with two
        // triangles, so the highest index used is 199.
        for (int v = 0; v < 198; v += 2) {  
            indices[j] = v;  
            ++j;  
            indices[j] = v + 1;  
            ++j;  
            indices[j] = v + 2;  
            ++j;  
            indices[j] = v + 1;  
            ++j;  
            indices[j] = v + 2;  
            ++j;  
            indices[j] = v + 3;  
            ++j;  
        }  
        pointerEventEmitter.OnPointerDown += OnPointerDown;  
        pointerEventEmitter.OnPointerUp += OnPointerUp;  
        dragEventEmitter.OnDrag += OnDrag;  
        this.stream.Indices = indices;  
        mesh.Items.Add((UIMeshItem)this.stream);  
        this.controlPointArea.Add((Node)mesh);  
        this.controlPointArea.Add(dragEventEmitter);  
        this.controlPointArea.Add(pointerEventEmitter);  
        // Height 108, width stretching to the space available.
        this.Add(new LayoutElement() {
            PreferredHeight = 108f,
            FlexibleWidth = 1f,
        });  
        this.Add(this.controlPointArea);  
    }  
    private void OnDrag(BaseEventData data) {  
        PointerEventData eventData = (PointerEventData)data;  
        UnityEngine.RectTransform body = this.controlPointArea.Body;  
        Vector2 localPoint;  
        RectTransformUtility.ScreenPointToLocalPointInRectangle(body, eventData.position, eventData.pressEventCamera, out localPoint);  
        // Fraction clamped to 0..1 on both axes: (150, −20) in a 300 × 108 rect gives (0.5,
        // −0.19), then (0.5, 0).
        this.MoveControlPoint(this.capturedControlPoint, Vector2.Max(Vector2.zero, Vector2.Min(Vector2.one, localPoint / body.rect.size)));  
    }  
    private void OnPointerDown(BaseEventData data) {  
        PointerEventData pointerEventData = (PointerEventData)data;  
        GameObject gameObject = pointerEventData.pointerCurrentRaycast.gameObject;  
        // Raised before hit testing, so removals and new handles are also bracketed by
        // Begin/EndValueChange.
        OnBeginValueChange();  
        if (gameObject != null) {  
            var transform = gameObject.transform;  
            foreach (var controlPoint in this.controlPoints) {  
                // Matches the raycast hit against each handle's Unity transform.
                if (controlPoint.Body == transform) {  
                    if (pointerEventData.button == PointerEventData.InputButton.Right) {  
                        // Capture is cleared even when removal is refused, so a right-button drag
                        // moves nothing.
                        this.capturedControlPoint = null;  
                        this.RemoveControlPoint(controlPoint);  
                        return;  
                    }  
                    this.capturedControlPoint = controlPoint;  
                    // Pressing an existing handle only captures it. OnPointerUp raises
                    // EndValueChange on release.
                    return;  
                }  
            }  
        }  
        PointerEventData eventData = (PointerEventData)data;  
        Vector2 localPoint;  
        RectTransformUtility.ScreenPointToLocalPointInRectangle(this.controlPointArea.Body, eventData.position, eventData.pressEventCamera, out localPoint);  
        // Not clamped here, unlike OnDrag.
        var value = localPoint / this.controlPointArea.Body.rect.size;  
        // New handles are always free and are captured so the same press can drag them.
        this.capturedControlPoint = this.CreateControlPoint(value.x, value.y, false);  
        this.AddControlPoint(this.capturedControlPoint);  
    }  
    private void OnPointerUp(BaseEventData data) {  
        OnEndValueChange();  
    }  
    private void AddControlPoint(ControlPoint newControlPointComponent) {  

        this.controlPointArea.Add(newControlPointComponent);  
        this.controlPoints.Add(newControlPointComponent);  
        // Sorting keeps X order, which DrawCurve relies on to pass points to Curve2 left to right.
        this.controlPoints.Sort(this.compareControlPoint);  
        this.DrawCurve();  
    }  
    private void MoveControlPoint(ControlPoint controlPoint, Vector2 pos) {  
        if (controlPoint == null) return;  
        // Fixed handles keep their X and follow the pointer only vertically.
        if (capturedControlPoint.isFixed) {  
            controlPoint.Y.Anchor = pos.y;  
        } else {  
            controlPoint.X.Anchor = pos.x;  
            controlPoint.Y.Anchor = pos.y;  
        }  
        // A horizontal drag can carry a handle past a neighbour, so order is restored before
        // rebuilding.
        this.controlPoints.Sort(this.compareControlPoint);  
        this.DrawCurve();  
    }  
    private void RemoveControlPoint(ControlPoint controlPoint) {  
        if (!this.CanRemoveControlPoint(controlPoint)) return;  
        int index = controlPoints.IndexOf(controlPoint);  
        if (index == -1) return;  
        this.controlPoints.RemoveAt(index);  
        controlPoint.Destroy();  
        this.controlPoints.Sort(this.compareControlPoint);  
        this.DrawCurve();  
    }  
    private ControlPoint CreateControlPoint(float x, float y, bool isFixed) {  
        var newControlPointComponent = new ControlPoint(isFixed);  
        newControlPointComponent.X.Anchor = x;  
        newControlPointComponent.Y.Anchor = y;  
        return newControlPointComponent;  
    }  
    private void DrawCurve() {  
        // Fewer than two handles: no curve is built and Curve keeps its value.
        if (this.controlPoints.Count < 2) return;  
        var points =  
            from point in this.controlPoints  
            select new Vector2(point.X.Anchor, point.Y.Anchor);  
        // This assignment is what redraws: the property callback runs UpdateCurveView, which ends
        // in DrawCurveInner.
        this.Curve = new Curve2(points.ToArray(), numDivisions, width);  
    }  
    private void DrawCurveInner() {  
        // UIVertexの作成  
        var vertex = new UIVertex() {color = UnityEngine.Color.white};  
        var verts = new UIVertex[numVerts];  
        // 一つ前の制御点の位置  
        Vector2 pos1 = this.Curve.Interpolate(0.0f);  
        Vector2 pos2 = this.Curve.Interpolate(0.0f);  
        // The two start equal, so the first slope is 0/0 (NaN) and so are the first pair's
        // intersections; IsOutOfRange counts NaN as out of range, so that pair falls back to pos1.
        // 一つ前の曲線の接線法線  
        Vector2 normal1 = Vector2.zero;  
        Vector2 normal2;  
        // 一つ前の傾き  
        float slope2 = (pos1.x - pos2.x) / (pos1.y - pos2.y);  
        float y1 = pos1.x - slope2 * pos1.x;  
        // 一つ前の曲線の始点切片(法線に沿う線分)  
        float y2 = y1;  
        float y3, y4, y5;  
        // Samples t = (index + 2)/198, ending at t = 1; each pass fills pair index/index+1 at the
        // join of the previous and current segment.
        for (int index = 0; index < 198; index += 2) {  
            pos2 = this.Curve.Interpolate((index + 2) / (float)198);  
            // 現在の傾き  
            float slope3 = (pos1.y - pos2.y) / (pos1.x - pos2.x);  
            // 現在の直線と次の直線が平行の時は直交座標系で計算  
            if (Mathf.Approximately(slope2, slope3)) {  
                // 時計回りで四角形を作成  
                vertex.position = (Vector3)(pos1 - normal1);  
                // Here pos1, slope2, normal1 and the intercepts are not advanced, so the next
                // sample is measured from the same start.
                verts[index] = vertex;  
                vertex.position = (Vector3)(pos1 + normal1);  
                verts[index + 1] = vertex;  
            } else {  
                // 差が+であれば正の法線に，-であれば負の法線  
                float normalXSquared = 1f / ((1f / slope3 / slope3) + 1f);  
                // normalX² = s²/(1 + s²) and normalY² = 1/(1 + s²); with the sign flip below the
                // unit normal is (−s, 1)/√(1 + s²): s = 1 gives (−0.707, 0.707), s = −1 gives
                // (0.707, 0.707).
                float normalYSquared = 1f - normalXSquared;  
                float normalX = Mathf.Sqrt(normalXSquared);  
                float normalY = Mathf.Sqrt(normalYSquared);  
                if ((double)slope3 > 0.0) {  
                    normalX = -normalX;  
                }  
                float intercept = pos1.y - slope3 * pos1.x;  
                // Offsetting y = s·x + intercept by width·normal changes the intercept by
                // width·(normalY − s·normalX) = width·√(1 + s²); s = 1 gives about 0.0141.
                float interceptShift = width * normalY - slope3 * width * normalX;  
                normal2 = new Vector2(width * normalX, width * normalY);  
                // Intercepts of the current segment's lower (y4) and upper (y5) offset lines.
                y4 = intercept - interceptShift;  
                y5 = intercept + interceptShift;  
                Vector2 prevLowerPos = pos1 - normal1;  
                Vector2 lowerPos = pos2 - normal2;  
                // 角度が大きければ既定の方向  
                vertex.position = (Vector3)Intersect(slope2, y1, slope3, y4);  
                // The lower vertex is where the previous and current lower offset lines meet; if
                // its y leaves the span between the neighbouring offset points, as at a sharp
                // bend, the previous offset point is used.
                if (IsOutOfRange(vertex.position.y, prevLowerPos.y, lowerPos.y)) {  
                    vertex.position = (Vector3)prevLowerPos;
                }  
                verts[index] = vertex;  
                Vector2 prevUpperPos = pos1 + normal1;  
                Vector2 upperPos = pos2 + normal2;  
                // 角度が大きければ既定の方向  
                vertex.position = (Vector3)Intersect(slope2, y2, slope3, y5);  
                if (IsOutOfRange(vertex.position.y, prevUpperPos.y, upperPos.y)) {  
                    vertex.position = (Vector3)prevUpperPos;
                }  
                verts[index + 1] = vertex;  
                // 次の直線が今回の始点となる  
                pos1 = pos2;  
                slope2 = slope3;  
                normal1 = normal2;  
                y1 = y4;  
                y2 = y5;  
            }  
        }  
        // Perpendicular to the last segment through the final sample; the last offset lines cross
        // it at pos2 ± normal, squaring off the end.
        float slope = -1f / slope2;  
        // 最後の半ば重複している点はただの法線なので，半径分移動する必要がない  
        y3 = pos2.y - slope * pos2.x;  
        y4 = y3;  
        vertex.position = (Vector3)Intersect(slope2, y1, slope, y3);  
        verts[198] = vertex;  
        vertex.position = (Vector3)Intersect(slope2, y2, slope, y4);  
        verts[199] = vertex;  
        // Background corners are dark grey; the curve vertices stay white.
        vertex.color = new Color32(0x3A, 0x3A, 0x3A, 0xFF);  
        vertex.position = new Vector3(0.0f, 0.0f, 0.0f);  
        verts[200] = vertex;  
        vertex.position = new Vector3(0.0f, 1f, 0.0f);  
        verts[201] = vertex;  
        vertex.position = new Vector3(1f, 0.0f, 0.0f);  
        verts[202] = vertex;  
        vertex.position = new Vector3(1f, 1f, 0.0f);  
        verts[203] = vertex;  
        // A fresh array replaces the geometry; the constructor's indices stay valid because the
        // layout never changes.
        this.stream.Verts = verts;  
    }  
    /// <summary>
    /// Meeting point of y = s·x + i and y = t·x + j: x = (j − i)/(s − t), y = (s·j − t·i)/(s − t);
    /// s = 1, i = 0, t = −1, j = 2 gives (1, 1).
    /// </summary>
    private static Vector2 Intersect(float s, float i, float t, float j) => new Vector2(j - i, j * s - i * t) / (s - t);  
    /// <summary>
    /// True when a lies strictly outside the range between b and c, whichever of the two is larger,
    /// or is NaN.
    /// </summary>
    private static bool IsOutOfRange(float a, float b, float c) => float.IsNaN(a) || (a < b && a < c) || (b < a && c < a);  
    private bool CanRemoveControlPoint(ControlPoint target) {  
        // Needs at least three handles, so two or more remain, and never removes a fixed handle.
        return this.controlPoints.Count > 2 && !target.isFixed;  
    }  
    private void OnBeginValueChange() {  
        this.BeginValueChange?.Invoke(ParameterName, (object)this.Curve);  
    }  
    private void OnEndValueChange() {  
        this.EndValueChange?.Invoke(ParameterName, (object)this.Curve);  
    }  
}
}
