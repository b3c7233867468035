/*
 * Orders IdMapping items by internal_serial_number alone, using that field's CompareTo, so equal
 * serials compare as equal.
 */
using System;
using System.Collections.Generic;
using static LMView.JobCardConstants;

namespace com.dalrodor.lmview.ado
{
    class IdMappingComparer : IComparer<IdMapping>
    {
        public int Compare(IdMapping x, IdMapping y)
        {
            return x.internal_serial_number.CompareTo(y.internal_serial_number);
        }
    }
}
