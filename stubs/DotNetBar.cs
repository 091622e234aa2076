// Stand-in for the styles and controls of the DotNetBar library (namespaces DevComponents.DotNetBar
// and DevComponents.DotNetBar.Controls), which no package registry serves. Only the members
// DevelopHelper calls, built on the Windows Forms controls.
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// Named visual style of a control or element.
    /// </summary>
    public class ElementStyle
    {
        public string Name { get; set; }

        public string Class { get; set; }

        public Color TextColor { get; set; }
    }

    public class ElementStyleCollection : Collection<ElementStyle>
    {
    }
}

namespace DevComponents.DotNetBar.Controls
{
    using DevComponents.DotNetBar;

    /// <summary>
    /// Data grid.
    /// </summary>
    public class DataGridViewX : DataGridView
    {
    }

    /// <summary>
    /// Text box with a border style.
    /// </summary>
    public class TextBoxX : TextBox
    {
        private readonly ElementStyle border = new ElementStyle();

        public ElementStyle Border
        {
            get { return border; }
        }
    }
}
