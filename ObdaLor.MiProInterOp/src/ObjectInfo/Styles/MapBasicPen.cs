namespace ObdaLor.MiProInterOp.ObjectInfo.Styles
{
    public class MapBasicPen
    {
        public int Width { get; set; }
        public int Pattern { get; set; }
        public string Color { get; set; }

        /// <summary>
        /// Width is read as points from 10 upward and as pixels below that; widths 8 and 9 still
        /// count as pixels.
        /// </summary>
        public MapBasicPenUnit Unit
        {
            get
            {
                // 10+ is always in POINT as PIXEL max is to 7 in MapInfo docs
                return this.Width >= 10 ?
                    MapBasicPenUnit.POINT : 
                    MapBasicPenUnit.PIXEL;
            }
        }
    }
}
