/*
 * Bit flags for read, write and execute access; All equals 1|2|4.
 */
using System;

namespace App
{
    [Flags]
    public enum AccessFlags : int
    {
        Read = 1,
        Write = 2,
        Execute = 4,
        All = 7
    }
}
