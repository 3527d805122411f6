// Stand-in for ComponentOne C1SuperTooltip (C1.Win.C1SuperTooltip): HTML tooltips and an HTML label,
// shown here as plain text. Written from the calls the project makes; only those members.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace C1.Win.C1SuperTooltip
{
    public enum BackgroundGradient { Default, None }

    /// <summary>A tooltip over a WinForms ToolTip; the HTML it is given is shown as its text.</summary>
    public class C1SuperTooltip : Component
    {
        private readonly ToolTip _tip = new ToolTip();
        private readonly Dictionary<Control, string> _texts = new Dictionary<Control, string>();

        public C1SuperTooltip() { }

        public C1SuperTooltip(IContainer container) : this() { container.Add(this); }

        public bool Active { get { return _tip.Active; } set { _tip.Active = value; } }
        public int AutoPopDelay { get { return _tip.AutoPopDelay; } set { _tip.AutoPopDelay = value; } }
        public int InitialDelay { get { return _tip.InitialDelay; } set { _tip.InitialDelay = value; } }
        public bool IsBalloon { get { return _tip.IsBalloon; } set { _tip.IsBalloon = value; } }
        public bool ShowAlways { get { return _tip.ShowAlways; } set { _tip.ShowAlways = value; } }
        public bool UseFading { get { return _tip.UseFading; } set { _tip.UseFading = value; } }
        public Color BackColor { get { return _tip.BackColor; } set { _tip.BackColor = value; } }
        public BackgroundGradient BackgroundGradient { get; set; }
        public Font Font { get; set; }

        public void SetToolTip(Control control, string text)
        {
            _texts[control] = text;
            _tip.SetToolTip(control, Html.ToPlainText(text));
        }

        /// <summary>The text as it was set, markup included.</summary>
        public string GetToolTip(Control control)
        {
            string text;
            return _texts.TryGetValue(control, out text) ? text : "";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _tip.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>A label for HTML text, drawn as plain text.</summary>
    public class C1SuperLabel : Control
    {
        public void DrawToGraphics(Graphics g, Rectangle bounds)
        {
            if (BackColor.A > 0)
                using (var b = new SolidBrush(BackColor)) g.FillRectangle(b, bounds);
            TextRenderer.DrawText(g, Html.ToPlainText(Text), Font, bounds, ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
        }
    }

    internal static class Html
    {
        /// <summary>Line breaks for &lt;br&gt;, other tags dropped, entities decoded.</summary>
        public static string ToPlainText(string html)
        {
            var text = Regex.Replace(html ?? "", @"<br\s*/?>", "\n", RegexOptions.IgnoreCase);
            return WebUtility.HtmlDecode(Regex.Replace(text, "<[^>]*>", ""));
        }
    }
}
