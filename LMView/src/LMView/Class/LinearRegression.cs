/*
 * Holds two settable doubles; the constructor takes a DataTable and leaves both at zero.
 */
using System.Data;

namespace LMView.Class
{
    class LinearRegression
    {
        public double slope { get; set; }
        public double constance { get; set; }

        public LinearRegression(DataTable objDataTable)
        {
        }
    }
}
