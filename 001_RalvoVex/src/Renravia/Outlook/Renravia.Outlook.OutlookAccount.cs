/*
 * Public holder for a late-bound Outlook account object, stored unchanged in a public field.
 */
namespace Renravia.Outlook
{
  public class OutlookAccount : IOutlookAccount
  {
    public object pOutlookAccount;

    public OutlookAccount(object outlookAccount)
    {
      this.pOutlookAccount = outlookAccount as object;
    }
  }
}
