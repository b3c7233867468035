namespace GraphicsUtility.UI
{
    partial class GraphProperties
    {
        // PLACEHOLDER: the designer body is being written (issue 2).
        private void InitializeComponent()
        {
        }
    }
}
