// Stand-in for the commercial DevComponents DotNetBar controls, which no registry serves: each
// control is the WinForms control it stands for, with only the members the form uses. Members
// that only tune a theme hold their value.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public enum eButtonColor { OrangeWithBackground }
    public enum eCornerType { Square }
    public enum eDotNetBarStyle { StyleManagerControlled }
    public enum eBorderType { None, SingleLine }
    public enum eColorSchemePart { None, PanelBorder, PanelText }
    public enum eBackgroundImagePosition { Tile }
    public enum eStyle { Windows7Blue }

    public class Office2007Form : Form
    {
        public bool EnableGlass { get; set; }
    }

    public class ElementColor
    {
        public Color Color { get; set; }
        public eColorSchemePart ColorSchemePart { get; set; }
    }

    public class ElementStyle
    {
        public StringAlignment Alignment { get; set; }
        public ElementColor BackColor1 { get; } = new ElementColor();
        public ElementColor BackColor2 { get; } = new ElementColor();
        public eBackgroundImagePosition BackgroundImagePosition { get; set; }
        public eBorderType Border { get; set; }
        public ElementColor BorderColor { get; } = new ElementColor();
        public ElementColor ForeColor { get; } = new ElementColor();
        public int GradientAngle { get; set; }
        public eCornerType CornerType { get; set; }
        public string Class { get; set; }
    }

    public class PanelEx : Panel
    {
        public Color CanvasColor { get; set; }
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public Color DisabledBackColor { get; set; }
        public ElementStyle Style { get; } = new ElementStyle();

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            // Only BackColor1 is painted, as a solid fill, and ColorSchemePart is ignored.
            // DotNetBar's PanelEx blends BackColor1 into BackColor2 at GradientAngle and takes
            // scheme parts from its colour table.
            if (!Style.BackColor1.Color.IsEmpty)
                using (var brush = new SolidBrush(Style.BackColor1.Color))
                    e.Graphics.FillRectangle(brush, ClientRectangle);
            if (Style.Border == eBorderType.SingleLine)
                using (var pen = new Pen(Style.BorderColor.Color))
                    e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
        }
    }

    public class ButtonX : Button
    {
        public eButtonColor ColorTable { get; set; }
        public Color TextColor { get { return ForeColor; } set { ForeColor = value; } }
    }

    public class LabelX : Label
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public bool WordWrap { get; set; }

        public bool FontBold
        {
            get { return Font.Bold; }
            set { Font = new Font(Font, value ? Font.Style | FontStyle.Bold : Font.Style & ~FontStyle.Bold); }
        }
    }

    public class StyleManager : Component
    {
        public StyleManager(IContainer container) { container.Add(this); }
        public Color ManagerColorTint { get; set; }
        public eStyle ManagerStyle { get; set; }
        public Metro.ColorTables.MetroColorGeneratorParameters MetroColorParameters { get; set; }
    }
}

namespace DevComponents.DotNetBar.Controls
{
    public class TextBoxX : TextBox
    {
        public ElementStyle Border { get; } = new ElementStyle();
        public Color DisabledBackColor { get; set; }
        public bool PreventEnterBeep { get; set; }
    }
}

namespace DevComponents.DotNetBar.Metro.ColorTables
{
    public class MetroColorGeneratorParameters
    {
        public MetroColorGeneratorParameters(Color canvasColor, Color baseColor)
        {
            CanvasColor = canvasColor;
            BaseColor = baseColor;
        }

        public Color CanvasColor { get; }
        public Color BaseColor { get; }
    }
}
