/*
 * Flag enum whose members are distinct powers of two. For example, PaneNoCloseable | PaneNoCaption
 * gives 9.
 */
using System;

namespace RalvoVex
{
    [Flags]
    public enum PaneOptions : int
    {
        PaneNoCloseable = 1,
        PaneNoHideable = 2,
        PaneNoFloatable = 4,
        PaneNoCaption = 8,
        PaneHasMenuButton = 16,
        PaneNoDockable = 32
    }
}
