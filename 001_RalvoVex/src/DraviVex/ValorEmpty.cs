/*
 * Empty-value marker shared through the single Value instance; it converts implicitly to a
 * DateTime and prints as fixed text.
 */
using System;

namespace DraviVex
{
    public sealed class ValorEmpty
    {
        public override string ToString()
        {
            return Lenguaje.DB.DeltaDats._A5W("C005000D0006000B000900060046");
        }
        public static implicit operator DateTime(ValorEmpty val)
        {
            // OLE Automation date zero, the start of that date format.
            return DateTime.FromOADate(0);
        }

        public static readonly ValorEmpty Value = new ValorEmpty();
    }
}
