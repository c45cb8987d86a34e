namespace DraviVex.VBA
{
    public static class Constants
    {
        // vbNullString
        public const string vbNullString = null;

        // an empty string, the initial value of texts built up later
        public const string BLANK = "";

        // vbNullChar
        public const string vbNullChar = "\0";

        // newline
        public const string vbNewLine = "\r\n";

        // vertical tab
        public const string vbVerticalTab = "\v";

        // tab
        public const string vbTab = "\t";

        // carriage return/linefeed pair
        public const string vbCrLf = "\r\n";

        // carriage return
        public const string vbCr = "\r";

        // backspace
        public const string vbBack = "\b";

        // linefeed (newline) alone (usually rendered as a box in Windows)
        public const string vbLf = "\n";

        // formfeed (offscreen position usually)
        public const string vbFormFeed = "\f";

        // private error range starts here:
        public const int vbObjectError = unchecked((int)0x80040000);
    }
}
