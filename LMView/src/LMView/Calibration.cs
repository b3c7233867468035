/*
 * Turns raw humidity counts and temperatures into capacitance values, then fits a straight line
 * through them against the standard humidity table by least squares, exposing the slope and
 * intercept.
 */
using System;
using System.Windows.Forms;
using HIDCommunications;
using GraphicsUtility.Utility;
using System.Linq;
namespace LMView
{
    class Calibration
    {
        double[] calculatedCapacitance_x = new double[JobCardConstants.CALIBRATION_DATA_COUNT];
        double ΣX = 0, ΣY = 0, ΣXY = 0, NΣXY = 0, Σ_X_squreroot = 0, NΣ_X_squreroot = 0;
        public double slope_m = 0, intercept_c = 0;
        public Calibration(double[] temperature, double[] RHcount)
        {
            for (int i = 0; i < JobCardConstants.CALIBRATION_DATA_COUNT; i++)
                calculatedCapacitance_x[i] = (7.142857143e+08 / (RHcount[i] * 100)) -
                               (0.16 * ((2500d) - (temperature[i] * 100)));
            ΣX = calculatedCapacitance_x.Sum();
            ΣY = JobCardConstants.STANDAR_HUMIDITY_Y.Sum();
            for (int i = 0; i < temperature.Length; i++)
            {
                ΣXY += (calculatedCapacitance_x[i] * JobCardConstants.STANDAR_HUMIDITY_Y[i]);
            }
            NΣXY = JobCardConstants.CALIBRATION_DATA_COUNT * ΣXY;
            for (int i = 0; i < temperature.Length; i++)
            {
                Σ_X_squreroot += (calculatedCapacitance_x[i] * calculatedCapacitance_x[i]);
            }
            NΣ_X_squreroot = JobCardConstants.CALIBRATION_DATA_COUNT * Σ_X_squreroot;
            // Least-squares slope m = (NΣXY − ΣXΣY) / (NΣX² − ΣX·ΣX); if every capacitance is
            // equal the denominator is zero and the double result is NaN or infinity.
            slope_m = ((NΣXY - (ΣX * ΣY)) / (NΣ_X_squreroot - (ΣX * ΣX)));
            intercept_c = (ΣY - (slope_m * ΣX)) / JobCardConstants.CALIBRATION_DATA_COUNT;
            // Only the intercept is rounded to a whole number; the slope keeps full precision.
            intercept_c = Math.Round(intercept_c);
        }
    }
}
