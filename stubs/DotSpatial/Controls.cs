// Stand-in for DotSpatial.Controls: a map frame that holds the layers and the view extent with its
// history, and a plain map control that draws each polygon's outline and pans and zooms.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DotSpatial.Data;
using GeoAPI.Geometries;

namespace DotSpatial.Controls
{
    public enum FunctionMode
    {
        None,
        Pan,
        ZoomIn,
        ZoomOut,
        Info,
        Select
    }

    /// <summary>The layers of a map and the extent in view, with the extents viewed before.</summary>
    public class MapFrame
    {
        private readonly List<Extent> _history = new List<Extent>();
        private int _current = -1;

        public event EventHandler<ExtentArgs> ViewExtentsChanged;

        public List<IFeatureSet> Layers { get; } = new List<IFeatureSet>();

        /// <summary>The bounding box of all layers, or null when they have no features.</summary>
        public Extent Extent
        {
            get
            {
                var extents = Layers.Select(l => l.Extent).Where(e => e != null).ToList();
                if (extents.Count == 0)
                {
                    return null;
                }

                return new Extent(extents.Min(e => e.MinX), extents.Min(e => e.MinY), extents.Max(e => e.MaxX), extents.Max(e => e.MaxY));
            }
        }

        /// <summary>Setting a new view extent drops the extents ahead of the current one.</summary>
        public Extent ViewExtents
        {
            get { return _current < 0 ? null : _history[_current]; }
            set
            {
                _history.RemoveRange(_current + 1, _history.Count - _current - 1);
                _history.Add(value);
                _current++;
                OnViewExtentsChanged();
            }
        }

        public bool CanZoomToPrevious()
        {
            return _current > 0;
        }

        public bool CanZoomToNext()
        {
            return _current < _history.Count - 1;
        }

        public void ZoomToPrevious()
        {
            if (CanZoomToPrevious())
            {
                _current--;
                OnViewExtentsChanged();
            }
        }

        public void ZoomToNext()
        {
            if (CanZoomToNext())
            {
                _current++;
                OnViewExtentsChanged();
            }
        }

        public void ZoomToMaxExtent()
        {
            if (Extent != null)
            {
                ViewExtents = Extent;
            }
        }

        private void OnViewExtentsChanged()
        {
            ViewExtentsChanged?.Invoke(this, new ExtentArgs(ViewExtents));
        }
    }

    /// <summary>Draws the outlines of the polygon layers; the function mode says what a mouse click does.</summary>
    public class Map : Control
    {
        private Point? _dragStart;

        public Map()
        {
            DoubleBuffered = true;
            BackColor = Color.White;
            MapFrame.ViewExtentsChanged += (s, e) => Invalidate();
        }

        /// <summary>Raised in Info mode with the feature under the clicked point.</summary>
        public event EventHandler<FeatureEventArgs> FeatureIdentified;

        public MapFrame MapFrame { get; } = new MapFrame();

        /// <summary>
        /// Only the feature sets are kept here, as a plain list; DotSpatial's Map.Layers is a
        /// collection of map layers, each with its own symbology.
        /// </summary>
        public List<IFeatureSet> Layers => MapFrame.Layers;

        public FunctionMode FunctionMode { get; set; }

        /// <summary>The features chosen in Select mode; drawn filled.</summary>
        public List<IFeature> SelectedFeatures { get; } = new List<IFeature>();

        public void ZoomToMaxExtent()
        {
            MapFrame.ZoomToMaxExtent();
            Invalidate();
        }

        /// <summary>Converts a pixel to map units by the current view extent (kept to the control's aspect).</summary>
        public Coordinate PixelToProj(Point point)
        {
            Extent view = FittedView();
            double scale = view.Width / Math.Max(1, ClientSize.Width);
            return new Coordinate(view.MinX + point.X * scale, view.MaxY - point.Y * scale);
        }

        public PointF ProjToPixel(Coordinate coordinate)
        {
            Extent view = FittedView();
            double scale = view.Width / Math.Max(1, ClientSize.Width);
            return new PointF((float)((coordinate.X - view.MinX) / scale), (float)((view.MaxY - coordinate.Y) / scale));
        }

        /// <summary>The first feature whose outer ring contains the point, or null.</summary>
        public IFeature GetFeatureAt(Coordinate point)
        {
            return Layers.SelectMany(l => l.Features).FirstOrDefault(f => f.Shape.Parts.Count > 0 && Contains(f.Shape.Parts[0], point));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (MapFrame.ViewExtents == null)
            {
                return;
            }

            // Each part with at least two points is drawn as a dark green outline, and a selected
            // feature is also filled cyan. DotSpatial's map draws each layer with its symbolizers
            // instead.
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            foreach (IFeature feature in Layers.SelectMany(l => l.Features))
            {
                foreach (Coordinate[] part in feature.Shape.Parts.Where(p => p.Length > 1))
                {
                    PointF[] points = part.Select(ProjToPixel).ToArray();
                    if (SelectedFeatures.Contains(feature))
                    {
                        e.Graphics.FillPolygon(Brushes.Cyan, points);
                    }

                    e.Graphics.DrawPolygon(Pens.DarkGreen, points);
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (MapFrame.ViewExtents == null)
            {
                return;
            }

            Coordinate at = PixelToProj(e.Location);
            switch (FunctionMode)
            {
                case FunctionMode.Pan:
                    _dragStart = e.Location;
                    break;
                case FunctionMode.ZoomIn:
                    ZoomAround(at, 0.5);
                    break;
                case FunctionMode.ZoomOut:
                    ZoomAround(at, 2);
                    break;
                case FunctionMode.Info:
                    FeatureIdentified?.Invoke(this, new FeatureEventArgs(GetFeatureAt(at)));
                    break;
                case FunctionMode.Select:
                    SelectedFeatures.Clear();
                    IFeature feature = GetFeatureAt(at);
                    if (feature != null)
                    {
                        SelectedFeatures.Add(feature);
                    }

                    Invalidate();
                    break;
            }
        }

        /// <summary>
        /// The view moves only once, on mouse up, by the distance between the press and release
        /// points in map units. DotSpatial's pan tool moves the map while the mouse is still being
        /// dragged.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (_dragStart == null)
            {
                return;
            }

            Coordinate from = PixelToProj(_dragStart.Value);
            Coordinate to = PixelToProj(e.Location);
            _dragStart = null;
            Extent view = FittedView();
            double dx = from.X - to.X, dy = from.Y - to.Y;
            MapFrame.ViewExtents = new Extent(view.MinX + dx, view.MinY + dy, view.MaxX + dx, view.MaxY + dy);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            Invalidate();
        }

        private void ZoomAround(Coordinate center, double factor)
        {
            Extent view = FittedView();
            double halfWidth = view.Width * factor / 2, halfHeight = view.Height * factor / 2;
            MapFrame.ViewExtents = new Extent(center.X - halfWidth, center.Y - halfHeight, center.X + halfWidth, center.Y + halfHeight);
        }

        /// <summary>The view extent widened in one direction so that it has the control's aspect ratio.</summary>
        private Extent FittedView()
        {
            Extent view = MapFrame.ViewExtents;
            double width = Math.Max(view.Width, 1e-9), height = Math.Max(view.Height, 1e-9);
            double aspect = Math.Max(1, ClientSize.Width) / (double)Math.Max(1, ClientSize.Height);
            if (width / height < aspect)
            {
                width = height * aspect;
            }
            else
            {
                height = width / aspect;
            }

            double cx = (view.MinX + view.MaxX) / 2, cy = (view.MinY + view.MaxY) / 2;
            return new Extent(cx - width / 2, cy - height / 2, cx + width / 2, cy + height / 2);
        }

        private static bool Contains(Coordinate[] ring, Coordinate p)
        {
            bool inside = false;
            for (int i = 0, j = ring.Length - 1; i < ring.Length; j = i++)
            {
                if ((ring[i].Y > p.Y) != (ring[j].Y > p.Y) &&
                    p.X < (ring[j].X - ring[i].X) * (p.Y - ring[i].Y) / (ring[j].Y - ring[i].Y) + ring[i].X)
                {
                    inside = !inside;
                }
            }

            return inside;
        }
    }

    public class FeatureEventArgs : EventArgs
    {
        public FeatureEventArgs(IFeature feature)
        {
            Feature = feature;
        }

        public IFeature Feature { get; }
    }
}
