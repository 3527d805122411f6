using System.Collections.Generic;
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
        /// <summary>
        /// The WPF part, made on first use: a panel holding this control is built without loading
        /// WPF.
        /// </summary>
        private sealed class Wpf
        {
            public readonly System.Windows.Controls.Canvas Canvas = new System.Windows.Controls.Canvas();
            public readonly System.Windows.Forms.Integration.ElementHost Host = new System.Windows.Forms.Integration.ElementHost { Dock = DockStyle.Fill };
            public IEnumerator<System.Windows.UIElement> Children;
            public System.Windows.UIElement Dragged;
            public System.Windows.Point DragOffset;
        }

        private Wpf m_wpf;

        // Z-index a new child gets by its kind.
        public int m_defaultZIndexImage;
        public int m_defaultZIndexLine;
        public int m_defaultZIndexPolyLine;
        public int m_defaultZIndexPolygon;
        public int m_defaultZIndexRectangle;
        public int m_defaultZIndexTextblock;

        private Wpf Part
        {
            get
            {
                if (m_wpf == null)
                {
                    m_wpf = new Wpf();
                    var c = BackColor;
                    m_wpf.Canvas.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(c.A, c.R, c.G, c.B));
                    m_wpf.Canvas.MouseLeftButtonDown += OnChildMouseDown;
                    m_wpf.Canvas.MouseMove += OnChildMouseMove;
                    m_wpf.Canvas.MouseLeftButtonUp += OnChildMouseUp;
                    m_wpf.Host.Child = m_wpf.Canvas;
                    Controls.Add(m_wpf.Host);
                }
                return m_wpf;
            }
        }

        public void Add(System.Windows.UIElement element)
        {
            Part.Canvas.Children.Add(element);
            System.Windows.Controls.Panel.SetZIndex(element, DefaultZIndex(element));
        }

        public bool Contains(System.Windows.UIElement element) => Part.Canvas.Children.Contains(element);

        public void Remove(System.Windows.UIElement element) => Part.Canvas.Children.Remove(element);

        public void ClearCanvas()
        {
            m_wpf?.Canvas.Children.Clear();
        }

        public void SetCanvasSize(int width, int height)
        {
            Part.Canvas.Width = width;
            Part.Canvas.Height = height;
        }

        /// <summary>
        /// GetNextCanvasChild then hands out, one by one, the children with this Uid (and, when
        /// given, of this kind, e.g. "TextBlock").
        /// </summary>
        public void InitCanvasChildrenEnumerator(string ID, string ElementType = null)
        {
            Part.Children = Part.Canvas.Children.Cast<System.Windows.UIElement>()
                .Where(child => child.Uid == ID && (ElementType == null || child.GetType().Name == ElementType))
                .ToList().GetEnumerator();
        }

        /// <summary>
        /// Null after the last child.
        /// </summary>
        public System.Windows.UIElement GetNextCanvasChild()
        {
            var children = Part.Children;
            return children != null && children.MoveNext() ? children.Current : null;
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
        public bool IsDragActive() => m_wpf?.Dragged != null;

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
            if (child == null || child == m_wpf.Canvas) return;
            m_wpf.Dragged = child;
            var position = e.GetPosition(m_wpf.Canvas);
            m_wpf.DragOffset = new System.Windows.Point(position.X - System.Windows.Controls.Canvas.GetLeft(child), position.Y - System.Windows.Controls.Canvas.GetTop(child));
            child.CaptureMouse();
        }

        private void OnChildMouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (m_wpf.Dragged == null) return;
            var position = e.GetPosition(m_wpf.Canvas);
            System.Windows.Controls.Canvas.SetLeft(m_wpf.Dragged, position.X - m_wpf.DragOffset.X);
            System.Windows.Controls.Canvas.SetTop(m_wpf.Dragged, position.Y - m_wpf.DragOffset.Y);
        }

        private void OnChildMouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            m_wpf.Dragged?.ReleaseMouseCapture();
            m_wpf.Dragged = null;
        }
    }
}
