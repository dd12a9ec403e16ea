/*
 * Menu item whose click override is empty, so clicking does nothing.
 */
namespace Calvitia {
    using System;
    using System.Windows.Forms;
    public class DateiTSMI : ToolStripMenuItem {
        /// <summary>
        /// Because base.OnClick is not called, Click event handlers are not raised.
        /// </summary>
        protected override void OnClick(EventArgs e) {
        }
    }
}
