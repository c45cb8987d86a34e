/*
 * Value order differs from size order: 24 pixels is 2, after 32.
 */
namespace WelveRia
{
    public enum EIcoSize
    {
        eIcoSize_16 = 0,
        eIcoSize_32 = 1,
        eIcoSize_24 = 2
    }
}
