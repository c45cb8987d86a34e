/*
 * Codes split into masked fields. Text flags sit under xtpAlignmentTextMask (255) and icon flags
 * under xtpAlignmentIconMask. For example, Center | VCenter | IconTop gives 5 + 16777216 =
 * 16777221.
 */
namespace RalvoVex
{
    public enum XTPColumnAlignment : int
    {
        xtpAlignmentLeft = 0,
        xtpAlignmentCenter = 1,
        xtpAlignmentRight = 2,
        xtpAlignmentVCenter = 4,
        xtpAlignmentWordBreak = 16,
        xtpAlignmentTextMask = 255,
        xtpAlignmentIconLeft = 1048576,
        xtpAlignmentIconCenter = 2097152,
        xtpAlignmentIconRight = 4194304,
        xtpAlignmentIconTop = 16777216,
        xtpAlignmentIconVCenter = 33554432,
        xtpAlignmentIconBottom = 67108864,
        xtpAlignmentIconMask = 267386880
    }
}
