/*
 * Keeps one static LMView reference; GetLmView returns whatever SetLmView last stored, or null
 * before any call.
 */
namespace LMView
{
    class CurrentFomInstance
    {
        private static LMView objLmView;

        public static void SetLmView(LMView objLMview)
        {
            objLmView = objLMview;
        }



        public static LMView GetLmView()
        {          
            return objLmView;
        }

        
    }
}
