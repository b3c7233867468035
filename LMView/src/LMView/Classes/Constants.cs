namespace LMView.Classes
{
    /// <summary>
    /// The settings as the older forms name them; each is the one in LMView.Constants.
    /// </summary>
    public class Constants
    {
        public static bool LMDISPO
        {
            get { return global::LMView.Constants.LMDISPO; }
        }
    }
}
