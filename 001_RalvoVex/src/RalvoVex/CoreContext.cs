namespace RalvoVex
{
    /// <summary>
    /// Settings the running application hands to the controls: the control used to configure
    /// e-mail and the font of image watermarks. Current stays null until the application sets it.
    /// </summary>
    public class CoreContext
    {
        public static CoreContext Current { get; set; }

        public string ControlConfiguracionEmail { get; set; }

        public string WatermarkFontName { get; set; }

        public string GetControlConfiguracionEmail() => ControlConfiguracionEmail;

        public string GetWatermarkFontName() => WatermarkFontName;
    }
}
