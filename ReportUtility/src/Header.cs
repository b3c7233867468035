/*
 * Holds one named header or footer entry with a value and a visibility flag, using same-named
 * method pairs: the overload with an argument sets the field and returns this for chaining, and
 * the overload without one returns it.
 */
namespace com.dalrodor.reportutil
{
    public class  Header
    {
        private string sName = "";
        private string sValue = "";
        private bool bVisible = false;

        public Header()
        {

        }
        public Header Name(string sName)
        {
            this.sName = sName;
            return this;
        }
        public string Name()
        {
            return sName;
        }
        public Header Value(string sValue)
        {
            this.sValue = sValue;
            return this;
        }
        public string Value()
        {
            return sValue;
        }
        public Header Visible(bool bVisible)
        {
            this.bVisible = bVisible;
            return this;
        }
        public bool Visible()
        {
            return bVisible;
        }
    }
}
