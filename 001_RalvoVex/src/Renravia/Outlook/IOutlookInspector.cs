namespace Renravia.Outlook
{
  /// <summary>
  /// The window a mail item is shown in, as a mail item's GetInspector hands it out.
  /// </summary>
  public interface IOutlookInspector
  {
  }
}
