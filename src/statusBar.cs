/*
 * Plain holder for a status bar's icon, text and percent, each with its own visibility flag.
 */
using System.Drawing;

namespace YouBook
{
    public class statusBar
    {
        public Image icon { get; set; }
        public string info { get; set; }
        public int percent { get; set; }
        public bool showIcon { get; set; }
        public bool showInfo { get; set; }
        public bool showPercent { get; set; }
    }
}
