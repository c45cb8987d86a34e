/*
 * Block bounded by two settable DateTime values, DateBegin and DateEnd.
 */
using System;

namespace RalvoVex
{
    public interface IDatePickerSelectionBlock
    {
        DateTime DateBegin { get; set; }
        DateTime DateEnd { get; set; }
    }
}
