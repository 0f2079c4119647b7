/*
 * Gives ToolStrip professional renderers the application's menu colors from Identification; each
 * getter reads its static Identification field on every call, so a later change to that field is
 * picked up on the next read.
 */
using System.Drawing;
using System.Windows.Forms;

namespace EV700Manager.Common
{
    internal class ColorTable : ProfessionalColorTable
    {
        public ColorTable()
        {
            // Makes the base table use its own palette instead of system colors for every property
            // not overridden here.
            this.UseSystemColors = false;
        }


        // Menu Colors
        public override Color MenuBorder
        {
            get { return Identification.COLOR_MENU_NEUTRAL; }
        }
        public override Color MenuItemBorder
        {
            get { return Identification.COLOR_MENU_BORDER; }
        }
        public override Color MenuItemPressedGradientBegin
        {
            get { return Identification.COLOR_MELDARIA_DGV; }
        }
        public override Color MenuItemPressedGradientEnd
        {
            get { return Identification.COLOR_MELDARIA_DGV; }
        }
        public override Color MenuItemPressedGradientMiddle
        {
            get { return Identification.COLOR_MENU_NEUTRAL; }
        }
        public override Color MenuItemSelected
        {
            get { return Identification.COLOR_MELDARIA_DGV; }
        }
    }
}
