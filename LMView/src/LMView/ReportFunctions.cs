/*
 * Gives a year that starts in April rather than January.
 */
using System;
using ZedGraph;


namespace LMView
{
    class ReportFunctions
    {
        public static int GetYear()
        {
            int iYear = DateTime.Now.Year;
            // January to March count as the previous year, so March 2024 returns 2023.
            if (DateTime.Now.Month < 4) iYear--;
            return iYear;
        }
    }
}
