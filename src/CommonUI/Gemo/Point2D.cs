namespace CommonUI.Gemo
{
    /// <summary>
    /// A point in UI coordinates.
    /// </summary>
    public class Point2D
    {
        public float x;
        public float y;

        public Point2D()
        {
        }
    }
}
