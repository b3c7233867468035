namespace Common
{
    /// <summary>
    /// The helpers as the data tables name them; each is the one in LMView.Constants.
    /// </summary>
    public class Constants
    {
        public static double GetFormatedValue(double value)
        {
            return global::LMView.Constants.GetFormatedValue(value);
        }
    }
}
