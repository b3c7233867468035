/*
 * Keeps one process-wide LMView in a static field; Get returns whatever Set last stored, or null
 * before any Set.
 */
using System.Drawing.Imaging;
using System.Windows.Forms;
using ReportUtility;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ZedGraph;

namespace LMView
{    
    public class LMViewContainer
    {
        private static LMView objLMView;

        public static void Set(LMView lmView)
        {
            objLMView = lmView;
        }

        public static LMView Get()
        {
            return objLMView;
        }
    }
}
