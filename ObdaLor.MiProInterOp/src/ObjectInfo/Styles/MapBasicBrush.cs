/*
 * Holds a brush pattern with foreground and optional background rgb colors.
 */
namespace ObdaLor.MiProInterOp.ObjectInfo.Styles
{
    public class MapBasicBrush
    {
        public int Pattern { get; set; }
        public string ForegroundColor { get; set; }
        public string BackgroundColor { get; set; }
    }
}
