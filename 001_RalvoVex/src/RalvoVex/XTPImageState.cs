/*
 * Five image states, 0 to 4. The default is xtpImageNormal.
 */
namespace RalvoVex
{
    public enum XTPImageState
    {
        xtpImageNormal = 0,
        xtpImageDisabled = 1,
        xtpImageHot = 2,
        xtpImageChecked = 3,
        xtpImagePressed = 4,
    }
}
