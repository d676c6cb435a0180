using System.Drawing;
using System.Windows.Forms;

namespace MinoLin
{
    /// <summary>
    /// Flat button in the pane's palette. Tabs use ToggleButtonColor: red for the chosen tab,
    /// light blue for the others.
    /// </summary>
    public class UI_Button : Button
    {
        public static readonly Color DEFAULT_NORMAL = Color.FromArgb(34, 169, 193);
        public static readonly Color DEFAULT_HOVER = Color.FromArgb(62, 190, 214);
        public static readonly Color DEFAULT_PRESSED = Color.FromArgb(24, 128, 147);
        public static readonly Color DEFAULT_DISABLED = Color.FromArgb(160, 160, 160);
        public static readonly Color RED_NORMAL = Color.FromArgb(193, 39, 45);

        public enum BUTTON_COLOR_STATE
        {
            RED,
            LIGHT_BLUE
        }

        public UI_Button()
        {
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;
            ForeColor = Color.White;
            BackColor = DEFAULT_NORMAL;
            FlatAppearance.MouseOverBackColor = DEFAULT_HOVER;
            FlatAppearance.MouseDownBackColor = DEFAULT_PRESSED;
        }

        public void ToggleButtonColor(BUTTON_COLOR_STATE thisColor, bool isCurrent)
        {
            BackColor = (thisColor == BUTTON_COLOR_STATE.RED) ? RED_NORMAL : DEFAULT_NORMAL;
            // The current tab keeps its colour under the mouse; the others light up.
            FlatAppearance.MouseOverBackColor = isCurrent ? BackColor : DEFAULT_HOVER;
            FlatAppearance.MouseDownBackColor = isCurrent ? BackColor : DEFAULT_PRESSED;
        }
    }
}
