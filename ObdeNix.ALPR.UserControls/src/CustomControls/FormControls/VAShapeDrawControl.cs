/*
 * Keeps an editable copy of one camera's VA shapes. It shows them only while three conditions hold
 * together: the page has started the layer, the camera is connected, and a camera is bound. Mouse
 * handlers collect pixel points into _drawingPoints and turn them into a shape stored both in
 * pixels and in percent of the current size. AddShape then numbers the shape, resets the drawing
 * type, and reports the change. Painting, hit-testing and editing all convert percent back to
 * pixels at the current size, so shapes follow resizes.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.ALPR.UserControls.Views.Common;
using ObdeNix.Common.Internationalization;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.CustomControls.FormControls
{
    /// <summary>
    /// Drawing layer for the VA shapes of the camera in channel 0 of a ViewUserControl. It lies
    /// over that channel's picture while the camera is connected and the page has started it.
    /// With DrawingShapeType set, a drag draws a rectangle, mask or cross line, and clicks draw a
    /// polygon (a double click ends it); EndDrawing follows and the change is handed to onChanged.
    /// A double click on a shape opens its image-processing setting (edit or delete). Positions are
    /// kept in percent of the picture, as Channel draws them.
    /// </summary>
    public class VAShapeDrawControl : UserControl
    {
        /// <summary>
        /// Half-length in pixels of the direction arrow, measured from the middle of a cross line;
        /// the whole arrow spans 40 pixels.
        /// </summary>
        private const int ArrowLength = 20;

        /// <summary>
        /// May be null (the parameterless constructor passes null). It is called after every add,
        /// edit or delete.
        /// </summary>
        private readonly Action _onChanged;
        /// <summary>
        /// Copies of the camera's shapes, so edits here leave the camera setting alone until
        /// ExportVAShapes is used.
        /// </summary>
        private readonly List<VAShape> _vaShapes = new List<VAShape>();
        /// <summary>
        /// Pixel points of the shape in progress: every vertex for a polygon, only the start point
        /// for a drag shape.
        /// </summary>
        private readonly List<Point> _drawingPoints = new List<Point>();
        private ViewUserControl _viewUserControl;
        private VA_SHAPE_TYPE_ENUM _drawingShapeType = VA_SHAPE_TYPE_ENUM.NONE;
        private bool _isStarted = false;
        private bool _isCameraConnected = false;
        private bool _isMouseDown = false;
        /// <summary>
        /// Live end of the rubber band: the last mouse position, clamped into the control on move.
        /// </summary>
        private Point _currentPoint;

        public event EventHandler Ready;
        public event EventHandler NoReady;
        public event EventHandler EndDrawing;

        public int CameraId { get; private set; } = -1;

        public VAShapeDrawControl() : this(null)
        {
        }

        public VAShapeDrawControl(Action onChanged)
        {
            _onChanged = onChanged;
            // Double buffering avoids flicker, since every mouse move repaints.
            DoubleBuffered = true;
            BackColor = Color.FromArgb(20, 20, 20);
            // Stays hidden until UpdateReadyState finds the layer ready.
            Visible = false;
        }

        /// <summary>
        /// The shape the next mouse input draws; NONE ends drawing.
        /// </summary>
        public VA_SHAPE_TYPE_ENUM DrawingShapeType
        {
            get { return _drawingShapeType; }
            set
            {
                _drawingShapeType = value;
                // Any assignment, even of the same type, throws away a shape in progress and any
                // drag.
                _drawingPoints.Clear();
                _isMouseDown = false;
                Cursor = value == VA_SHAPE_TYPE_ENUM.NONE ? Cursors.Default : Cursors.Cross;
                Invalidate();
            }
        }

        /// <summary>
        /// Binds the layer to a camera (-1 unbinds it) and loads a copy of its shapes.
        /// </summary>
        public void SetCamera(int cameraId, ViewUserControl viewUserControl)
        {
            _viewUserControl = viewUserControl;
            if (cameraId == -1)
            {
                ClearCamera();
                return;
            }
            CameraId = cameraId;
            // Cleared before loading, so shapes of a previously bound camera never stay.
            _vaShapes.Clear();
            var camera = CameraSettingViewModel.Instance.FindCameraById(cameraId);
            if (camera != null && camera.VASetting.VaShapes != null)
            {
                foreach (VAShape vaShape in camera.VASetting.VaShapes)
                {
                    VAShape copy = new VAShape();
                    copy.CopyFrom(vaShape);
                    _vaShapes.Add(copy);
                }
            }
            Channel channel = _viewUserControl?.GetChannel(0);
            // Counts as connected only when channel 0 shows this very camera and the provider
            // reports it connected.
            _isCameraConnected = channel != null && channel.CameraId == cameraId && GlobalProvider.cameraProvider.GetIsConnected(cameraId);
            UpdateReadyState();
        }

        public void ClearCamera()
        {
            CameraId = -1;
            _vaShapes.Clear();
            _isCameraConnected = false;
            // Goes through the property so points, drag state and cursor are reset too.
            DrawingShapeType = VA_SHAPE_TYPE_ENUM.NONE;
            UpdateReadyState();
        }

        /// <summary>
        /// The page is shown: the layer may appear once the camera is connected.
        /// </summary>
        public void Start()
        {
            _isStarted = true;
            UpdateReadyState();
        }

        /// <summary>
        /// The page is left or busy: drawing stops and the layer hides.
        /// </summary>
        public void Release()
        {
            _isStarted = false;
            DrawingShapeType = VA_SHAPE_TYPE_ENUM.NONE;
            UpdateReadyState();
        }

        /// <summary>
        /// Comes on the engine's thread; the layer is laid on the UI thread, after the channel has
        /// fitted its picture.
        /// </summary>
        public void CameraStatusChanged(int cameraId, bool isConnected)
        {
            // Status changes for any other camera, or any change while unbound (-1), are ignored.
            if (cameraId != CameraId)
            {
                return;
            }
            _isCameraConnected = isConnected;
            // The flag is written on the calling thread, but UpdateReadyState touches Visible and
            // Bounds, so it is posted to the UI thread.
            Global.BeginInvokerSafe(_viewUserControl, UpdateReadyState);
        }

        /// <summary>
        /// Lays the layer over the picture of channel 0 again (after a layout change).
        /// </summary>
        public void UpdateDisplayRectSync()
        {
            Channel channel = _viewUserControl?.GetChannel(0);
            if (channel == null || Parent == null)
            {
                return;
            }
            Rectangle rect = channel.GetRect();
            // An empty picture rectangle leaves the previous bounds in place.
            if (rect.Width <= 0 || rect.Height <= 0)
            {
                return;
            }
            // The picture rectangle is in the channel's client coordinates; it goes through screen
            // coordinates into the parent's so the layer sits exactly over the picture.
            Point location = Parent.PointToClient(channel.PointToScreen(rect.Location));
            Bounds = new Rectangle(location, rect.Size);
            BringToFront();
            Invalidate();
        }

        /// <summary>
        /// The shapes as they are now, to be stored in the camera's VA setting.
        /// </summary>
        public List<VAShape> ExportVAShapes()
        {
            // A new list that holds the same shape objects, not copies of them.
            return new List<VAShape>(_vaShapes);
        }

        private void UpdateReadyState()
        {
            bool isReady = _isStarted && _isCameraConnected && CameraId != -1;
            if (isReady)
            {
                // Bounds are fitted before the layer becomes visible, so it never appears at stale
                // coordinates.
                UpdateDisplayRectSync();
            }
            if (Visible != isReady)
            {
                Visible = isReady;
            }
            // Ready or NoReady is raised on every call, even when the state has not changed.
            if (isReady)
            {
                Ready?.Invoke(this, EventArgs.Empty);
            }
            else
            {
                NoReady?.Invoke(this, EventArgs.Empty);
            }
        }

        #region Drawing

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left || _drawingShapeType == VA_SHAPE_TYPE_ENUM.NONE)
            {
                return;
            }
            _currentPoint = e.Location;
            if (_drawingShapeType == VA_SHAPE_TYPE_ENUM.POLYGON)
            {
                // Only single clicks add a vertex. The second press of a double click has Clicks
                // == 2, so the final vertex is added once, and OnMouseDoubleClick then closes the
                // polygon.
                if (e.Clicks == 1)
                {
                    _drawingPoints.Add(e.Location);
                }
            }
            else
            {
                // Drag shapes start over from this point. Polygons never set _isMouseDown, so
                // OnMouseUp ignores them.
                _isMouseDown = true;
                _drawingPoints.Clear();
                _drawingPoints.Add(e.Location);
            }
            Invalidate();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_drawingShapeType != VA_SHAPE_TYPE_ENUM.NONE)
            {
                _currentPoint = ClampToClient(e.Location);
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (!_isMouseDown)
            {
                return;
            }
            _isMouseDown = false;
            Point start = _drawingPoints[0];
            Point end = ClampToClient(e.Location);
            // A click without a drag draws nothing.
            if (Math.Abs(end.X - start.X) < 3 && Math.Abs(end.Y - start.Y) < 3)
            {
                _drawingPoints.Clear();
                Invalidate();
                return;
            }
            if (_drawingShapeType == VA_SHAPE_TYPE_ENUM.CROSS_LINE)
            {
                AddShape(CreateCrossLine(start, end));
            }
            else
            {
                AddShape(CreateRectangle(start, end, _drawingShapeType));
            }
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (_drawingShapeType == VA_SHAPE_TYPE_ENUM.POLYGON)
            {
                // With fewer than 3 vertices nothing is added and the points stay, so clicking can
                // go on.
                if (_drawingPoints.Count >= 3)
                {
                    List<VAShapePoint> points = _drawingPoints.ConvertAll(p => new VAShapePoint(p));
                    // Gets the pixel vertices together with the control's current size.
                    VAShape polygon = new VAShape(points, Width, Height);
                    polygon.ShapeType = VA_SHAPE_TYPE_ENUM.POLYGON;
                    AddShape(polygon);
                }
                return;
            }
            // Outside drawing mode, a double click opens the topmost shape under the cursor.
            if (_drawingShapeType == VA_SHAPE_TYPE_ENUM.NONE)
            {
                VAShape vaShape = FindShapeAt(e.Location);
                if (vaShape != null)
                {
                    EditShape(vaShape);
                }
            }
        }

        private Point ClampToClient(Point p)
        {
            // Keeps points inside [0, Width-1] × [0, Height-1]: with Width 640, x = 700 becomes
            // 639 and x = -5 becomes 0.
            return new Point(Math.Max(0, Math.Min(Width - 1, p.X)), Math.Max(0, Math.Min(Height - 1, p.Y)));
        }

        private VAShape CreateRectangle(Point start, Point end, VA_SHAPE_TYPE_ENUM shapeType)
        {
            // Normalizes so any drag direction gives a positive size: start (100,80) and end
            // (40,20) give X 40, Y 20, width 60, height 60.
            Rectangle rect = Rectangle.FromLTRB(Math.Min(start.X, end.X), Math.Min(start.Y, end.Y), Math.Max(start.X, end.X), Math.Max(start.Y, end.Y));
            VAShape vaShape = new VAShape();
            vaShape.ShapeType = shapeType;
            vaShape.X = rect.X;
            vaShape.Y = rect.Y;
            vaShape.Width = rect.Width;
            vaShape.Height = rect.Height;
            // Percent of the current size: X 40 on a width of 640 is 6.25.
            vaShape.XPercent = rect.X * 100d / Width;
            vaShape.YPercent = rect.Y * 100d / Height;
            vaShape.WidthPercent = rect.Width * 100d / Width;
            vaShape.HeightPercent = rect.Height * 100d / Height;
            return vaShape;
        }

        /// <summary>
        /// The arrow crosses the line at its middle, at right angles, and marks the direction.
        /// </summary>
        private VAShape CreateCrossLine(Point start, Point end)
        {
            double dx = end.X - start.X;
            double dy = end.Y - start.Y;
            // Never zero here, because OnMouseUp drops drags under 3 pixels on both axes.
            double length = Math.Sqrt(dx * dx + dy * dy);
            // (-dy, dx) is the line direction turned a quarter turn, scaled to ArrowLength. For
            // start (0,100) and end (200,100): nx = 0, ny = 20, middle (100,100), arrow1 (100,80),
            // arrow2 (100,120).
            double nx = -dy / length * ArrowLength;
            double ny = dx / length * ArrowLength;
            Point middle = new Point((start.X + end.X) / 2, (start.Y + end.Y) / 2);
            Point arrow1 = ClampToClient(new Point((int)(middle.X - nx), (int)(middle.Y - ny)));
            Point arrow2 = ClampToClient(new Point((int)(middle.X + nx), (int)(middle.Y + ny)));
            // OnPaint puts the arrow head at arrow2.
            VAShape vaShape = new VAShape(new VAShapePoint(start), new VAShapePoint(end), new VAShapePoint(arrow1), new VAShapePoint(arrow2), Width, Height);
            vaShape.ShapeType = VA_SHAPE_TYPE_ENUM.CROSS_LINE;
            return vaShape;
        }

        private void AddShape(VAShape vaShape)
        {
            long id = 0;
            foreach (VAShape item in _vaShapes)
            {
                // The new id is the largest existing id plus one: an empty list gives 1, and ids 1
                // and 4 give 5. Gaps are never reused.
                id = Math.Max(id, item.Id);
            }
            vaShape.Id = id + 1;
            vaShape.Name = StringResources.Find(vaShape.ShapeType.ToString()) + " " + vaShape.Id;
            vaShape.DisplayInCamera = true;
            _vaShapes.Add(vaShape);
            // Drawing is reset before EndDrawing is raised, so handlers already see NONE.
            DrawingShapeType = VA_SHAPE_TYPE_ENUM.NONE;
            EndDrawing?.Invoke(this, EventArgs.Empty);
            _onChanged?.Invoke();
        }

        private void EditShape(VAShape vaShape)
        {
            bool isNeedDelete;
            // The dialog gets the whole list and returns an edited shape or null, plus whether to
            // delete.
            VAShape edited = CameraSettingViewModel.Instance.ShowImageProcessingSettingDialog(CameraId, vaShape, _vaShapes, out isNeedDelete);
            // The index is looked up after the dialog returns; if the shape is no longer in the
            // list, nothing changes.
            int index = _vaShapes.IndexOf(vaShape);
            if (index < 0)
            {
                return;
            }
            if (isNeedDelete)
            {
                _vaShapes.RemoveAt(index);
            }
            else if (edited != null)
            {
                _vaShapes[index] = edited;
            }
            else
            {
                // Neither a delete nor an edit: no repaint and no change report.
                return;
            }
            Invalidate();
            _onChanged?.Invoke();
        }

        private VAShape FindShapeAt(Point p)
        {
            // Searches from last to first, so the shape painted on top wins.
            for (int i = _vaShapes.Count - 1; i >= 0; i--)
            {
                using (GraphicsPath path = GetShapePath(_vaShapes[i]))
                using (Pen hitPen = new Pen(Color.Black, 8))
                {
                    if (path != null && (path.IsVisible(p) || path.IsOutlineVisible(p, hitPen)))
                    {
                        return _vaShapes[i];
                    }
                }
            }
            return null;
        }

        private Point ToClient(VAShapePoint p)
        {
            // Percent to pixels, truncated: 6.25 % of 640 gives 40.
            return new Point((int)(p.XPercent * Width / 100d), (int)(p.YPercent * Height / 100d));
        }

        private GraphicsPath GetShapePath(VAShape vaShape)
        {
            GraphicsPath path = new GraphicsPath();
            // Polygons without enough points and cross lines without both ends fall through to the
            // rectangle built from the percent fields.
            if (vaShape.ShapeType == VA_SHAPE_TYPE_ENUM.POLYGON && vaShape.Points != null && vaShape.Points.Count > 1)
            {
                path.AddPolygon(vaShape.Points.ConvertAll(ToClient).ToArray());
            }
            else if (vaShape.ShapeType == VA_SHAPE_TYPE_ENUM.CROSS_LINE && vaShape.P1 != null && vaShape.P2 != null)
            {
                path.AddLine(ToClient(vaShape.P1), ToClient(vaShape.P2));
            }
            else
            {
                path.AddRectangle(new Rectangle((int)(vaShape.XPercent * Width / 100d), (int)(vaShape.YPercent * Height / 100d),
                    Math.Max(1, (int)(vaShape.WidthPercent * Width / 100d)), Math.Max(1, (int)(vaShape.HeightPercent * Height / 100d))));
            }
            return path;
        }

        private static Color GetShapeColor(VA_SHAPE_TYPE_ENUM shapeType)
        {
            switch (shapeType)
            {
                case VA_SHAPE_TYPE_ENUM.MASK:
                    return Color.Gray;
                case VA_SHAPE_TYPE_ENUM.POLYGON:
                    return Color.Gold;
                case VA_SHAPE_TYPE_ENUM.CROSS_LINE:
                    return Color.OrangeRed;
                // Rectangles and any other type are drawn in lime green.
                default:
                    return Color.LimeGreen;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            foreach (VAShape vaShape in _vaShapes)
            {
                Color color = GetShapeColor(vaShape.ShapeType);
                using (GraphicsPath path = GetShapePath(vaShape))
                using (Pen pen = new Pen(color, 2))
                using (SolidBrush textBrush = new SolidBrush(color))
                {
                    if (vaShape.ShapeType == VA_SHAPE_TYPE_ENUM.MASK)
                    {
                        // Masks alone are filled, with alpha 120 of their color, before the
                        // outline is drawn.
                        using (SolidBrush maskBrush = new SolidBrush(Color.FromArgb(120, color)))
                        {
                            g.FillPath(maskBrush, path);
                        }
                    }
                    g.DrawPath(pen, path);
                    if (vaShape.ShapeType == VA_SHAPE_TYPE_ENUM.CROSS_LINE && vaShape.Arrow1 != null && vaShape.Arrow2 != null)
                    {
                        // The cap is set only after the main path is drawn, so only the arrow line
                        // gets a head, at its Arrow2 end.
                        pen.CustomEndCap = new AdjustableArrowCap(4, 4);
                        g.DrawLine(pen, ToClient(vaShape.Arrow1), ToClient(vaShape.Arrow2));
                    }
                    RectangleF bounds = path.GetBounds();
                    // The name is drawn 2 pixels inside the top-left corner of the shape's bounds.
                    g.DrawString(vaShape.Name ?? string.Empty, Font, textBrush, bounds.X + 2, bounds.Y + 2);
                }
            }
            // Drawn last, so the shape in progress shows above saved shapes.
            DrawPendingShape(g);
        }

        /// <summary>
        /// The shape being drawn, up to the mouse position.
        /// </summary>
        private void DrawPendingShape(Graphics g)
        {
            if (_drawingPoints.Count == 0)
            {
                return;
            }
            using (Pen pen = new Pen(GetShapeColor(_drawingShapeType), 1) { DashStyle = DashStyle.Dash })
            {
                if (_drawingShapeType == VA_SHAPE_TYPE_ENUM.POLYGON)
                {
                    // Vertices plus the mouse position as a rubber band; one vertex and the mouse
                    // already make the two points DrawLines needs.
                    List<Point> points = new List<Point>(_drawingPoints) { _currentPoint };
                    g.DrawLines(pen, points.ToArray());
                }
                else if (_drawingShapeType == VA_SHAPE_TYPE_ENUM.CROSS_LINE)
                {
                    g.DrawLine(pen, _drawingPoints[0], _currentPoint);
                }
                else if (_isMouseDown)
                {
                    Point start = _drawingPoints[0];
                    g.DrawRectangle(pen, Rectangle.FromLTRB(Math.Min(start.X, _currentPoint.X), Math.Min(start.Y, _currentPoint.Y), Math.Max(start.X, _currentPoint.X), Math.Max(start.Y, _currentPoint.Y)));
                }
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // A resize repaints because every shape is scaled from percent to the new size.
            Invalidate();
        }

        #endregion
    }
}
