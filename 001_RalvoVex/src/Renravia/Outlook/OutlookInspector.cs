/*
 * Keeps the object it is built with in an internal field, unchanged.
 */
namespace Renravia.Outlook
{
  internal class OutlookInspector : IOutlookInspector
  {
    internal object pOutlookInspector;

    internal OutlookInspector(object outlookInspector)
    {
      this.pOutlookInspector = outlookInspector;
    }
  }
}
