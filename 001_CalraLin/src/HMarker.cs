namespace CalraLin
{
    /// <summary>
    /// A Marker Class for ZedGraph
    /// </summary>
    public class HMarker
    {
        public ZedGraph.PointPair Points;
        public System.Drawing.Color Color = System.Drawing.Color.Red;
        public string Text = "";
        /// <summary>
        /// Create a new Marker at a point of the graph.
        /// </summary>
        /// <param name="point">Marker position</param>
        /// <param name="text">Marker label</param>
        /// <param name="col">Marker color</param>
        public HMarker(ZedGraph.PointPair point, string text, System.Drawing.Color col)
        {
            Points = point;
            Text = text;
            Color = col;
        }
    }
}
