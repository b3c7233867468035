namespace GraphicsUtility.UI
{
    /// <summary>
    /// Name, colour and axis of one series of a chart, set and read with fluent calls.
    /// </summary>
    public class SeriesInfo
    {
        private string name;
        private System.Drawing.Color color;
        private bool isOnY2Axis;

        public SeriesInfo Name(string name)
        {
            this.name = name;
            return this;
        }

        public string Name()
        {
            return name;
        }

        public SeriesInfo Color(System.Drawing.Color color)
        {
            this.color = color;
            return this;
        }

        public System.Drawing.Color Color()
        {
            return color;
        }

        public SeriesInfo IsOnY2Axis(bool isOnY2Axis)
        {
            this.isOnY2Axis = isOnY2Axis;
            return this;
        }

        public bool IsOnY2Axis()
        {
            return isOnY2Axis;
        }
    }
}
