/*
 * Holds the nullable email read from the Graph user-info JSON.
 */
namespace TorvoDex
{
    public class GraphUserInfo
    {
        string? emailValue;
        public string? email { get => emailValue; set => emailValue = value; }
    }
}
