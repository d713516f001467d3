/*
 * Struct holding a From/To date range and an integer type value.
 */
using System;

namespace ModelLayer
{
    public struct FiltrEvent
    {
        public DateTime From;
        public DateTime To;
        public int Type;
    }
}
