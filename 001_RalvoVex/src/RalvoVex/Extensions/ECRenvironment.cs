namespace RalvoVex.Extensions;

/// <summary>
/// How a report is opened (ICRApplication.OpenReport's openmethod). No environment is the plain open, the default 0.
/// </summary>
public static class ECRenvironment {
    public const int eCRNoEnviroment = 0;
}
