// Stand-in for DevExpress WinForms (DevExpress.Utils): appearance and format settings kept as plain values.
using System.Drawing;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
    public enum FormatType { None, Numeric, DateTime, Custom }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }

    public class FormatInfo
    {
        FormatType formatType;
        string formatString;
        internal event System.Action Changed;
        public FormatType FormatType { get => formatType; set { formatType = value; Changed?.Invoke(); } }
        public string FormatString { get => formatString; set { formatString = value; Changed?.Invoke(); } }
    }

    /// <summary>
    /// Only the two alignments are kept here, while the DevExpress TextOptions also carries
    /// settings such as WordWrap and Trimming.
    /// </summary>
    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
    }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class AppearanceObject
    {
        Font font;
        Color foreColor;
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
        public Font Font { get => font; set { font = value; Options.UseFont = value != null; } }
        public Color ForeColor { get => foreColor; set { foreColor = value; Options.UseForeColor = !value.IsEmpty; } }
    }
}
