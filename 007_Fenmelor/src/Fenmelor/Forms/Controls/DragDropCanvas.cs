using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Fenmelor.Forms.Controls
{
    /// <summary>
    /// The print-layout canvas: a WPF Canvas hosted in a WinForms control. The layout puts text
    /// blocks, lines, polylines, polygons, rectangles and images on it, each with its element's ID
    /// as Uid; the user moves them with the mouse.
    /// </summary>
    public class DragDropCanvas : UserControl
    {
        // The WPF part, made on first use and kept untyped, so Mono, which has no WPF, can build a
        // panel holding this control and list its types.
        private object m_canvas;
        private System.Collections.IEnumerator m_children;
        private object m_dragged;
        private System.Drawing.PointF m_dragOffset;

        // Z-index a new child gets by its kind.
        public int m_defaultZIndexImage;
        public int m_defaultZIndexLine;
        public int m_defaultZIndexPolyLine;
        public int m_defaultZIndexPolygon;
        public int m_defaultZIndexRectangle;
        public int m_defaultZIndexTextblock;

        private System.Windows.Controls.Canvas Canvas
        {
            get
            {
                if (m_canvas == null)
                {
                    var c = BackColor;
                    var canvas = new System.Windows.Controls.Canvas { Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(c.A, c.R, c.G, c.B)) };
                    canvas.MouseLeftButtonDown += OnChildMouseDown;
                    canvas.MouseMove += OnChildMouseMove;
                    canvas.MouseLeftButtonUp += OnChildMouseUp;
                    Controls.Add(new System.Windows.Forms.Integration.ElementHost { Dock = DockStyle.Fill, Child = canvas });
                    m_canvas = canvas;
                }
                return (System.Windows.Controls.Canvas)m_canvas;
            }
        }

        public void Add(System.Windows.UIElement element)
        {
            Canvas.Children.Add(element);
            System.Windows.Controls.Panel.SetZIndex(element, DefaultZIndex(element));
        }

        public bool Contains(System.Windows.UIElement element) => Canvas.Children.Contains(element);

        public void Remove(System.Windows.UIElement element) => Canvas.Children.Remove(element);

        public void ClearCanvas()
        {
            (m_canvas as System.Windows.Controls.Canvas)?.Children.Clear();
        }

        public void SetCanvasSize(int width, int height)
        {
            Canvas.Width = width;
            Canvas.Height = height;
        }

        /// <summary>
        /// GetNextCanvasChild then hands out, one by one, the children with this Uid (and, when
        /// given, of this kind, e.g. "TextBlock").
        /// </summary>
        public void InitCanvasChildrenEnumerator(string ID, string ElementType = null)
        {
            m_children = Canvas.Children.Cast<System.Windows.UIElement>()
                .Where(child => child.Uid == ID && (ElementType == null || child.GetType().Name == ElementType))
                .ToList().GetEnumerator();
        }

        /// <summary>
        /// Null after the last child.
        /// </summary>
        public System.Windows.UIElement GetNextCanvasChild()
        {
            return m_children != null && m_children.MoveNext() ? (System.Windows.UIElement)m_children.Current : null;
        }

        // Canvas units are 1/96 inch.
        public double FactorXCanvasToScreen()
        {
            using (var g = CreateGraphics()) return g.DpiX / 96.0;
        }

        public double FactorYCanvasToScreen()
        {
            using (var g = CreateGraphics()) return g.DpiY / 96.0;
        }

        /// <summary>
        /// True while a child is moved with the mouse.
        /// </summary>
        public bool IsDragActive() => m_dragged != null;

        public static System.Windows.Controls.Image CreateCanvasImage(Image image, ImageFormat format)
        {
            var stream = new MemoryStream();
            image.Save(stream, format);
            stream.Position = 0;
            var source = new System.Windows.Media.Imaging.BitmapImage();
            source.BeginInit();
            source.CacheOption = System.Windows.Media.Imaging.BitmapCacheOption.OnLoad;
            source.StreamSource = stream;
            source.EndInit();
            return new System.Windows.Controls.Image { Source = source, Width = image.Width, Height = image.Height };
        }

        private int DefaultZIndex(System.Windows.UIElement element)
        {
            switch (element)
            {
                case System.Windows.Controls.Image _: return m_defaultZIndexImage;
                case System.Windows.Shapes.Line _: return m_defaultZIndexLine;
                case System.Windows.Shapes.Polyline _: return m_defaultZIndexPolyLine;
                case System.Windows.Shapes.Polygon _: return m_defaultZIndexPolygon;
                case System.Windows.Shapes.Rectangle _: return m_defaultZIndexRectangle;
                default: return m_defaultZIndexTextblock;
            }
        }

        private void OnChildMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            var child = e.Source as System.Windows.UIElement;
            if (child == null || child == m_canvas) return;
            m_dragged = child;
            var position = e.GetPosition(Canvas);
            m_dragOffset = new System.Drawing.PointF((float)(position.X - System.Windows.Controls.Canvas.GetLeft(child)), (float)(position.Y - System.Windows.Controls.Canvas.GetTop(child)));
            child.CaptureMouse();
        }

        private void OnChildMouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            var child = m_dragged as System.Windows.UIElement;
            if (child == null) return;
            var position = e.GetPosition(Canvas);
            System.Windows.Controls.Canvas.SetLeft(child, position.X - m_dragOffset.X);
            System.Windows.Controls.Canvas.SetTop(child, position.Y - m_dragOffset.Y);
        }

        private void OnChildMouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            (m_dragged as System.Windows.UIElement)?.ReleaseMouseCapture();
            m_dragged = null;
        }
    }
}
