/*
 * Lists three field modes, Date, DateTime and Time, valued zero to two.
 */
using System;

namespace BaseTypesControlLib.Controls
{
    public enum DateFieldMode
    {
        Date, DateTime, Time
    }
}
