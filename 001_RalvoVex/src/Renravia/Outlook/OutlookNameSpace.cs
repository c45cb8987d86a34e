/*
 * Wraps a late-bound Outlook namespace object and returns wrapper objects for its accounts and
 * default folders.
 */
using Renravia.Outlook;

namespace Renravia.Outlook
{
    internal class OutlookNameSpace : IOutlookNameSpace
    {
        protected dynamic nameSpace;
        internal OutlookNameSpace(dynamic outlookNameSpace)
        {
            nameSpace = outlookNameSpace;
        }

        /// <summary>
        /// Each read builds a new wrapper, with nothing cached.
        /// </summary>
        public IOutlookAccountCollection Accounts { get { return new OutlookAccountCollection(nameSpace.Accounts); } }

        public IOutlookMAPIFolder GetDefaultFolder(OlDefaultFolders folder)
        {
            try
            {
                return new OutlookMAPIFolder(nameSpace.GetDefaultFolder(folder));
            }
            catch
            {
                // Any exception from the dynamic call becomes null, so callers must check the
                // result.
                return null;
            }
        }
    }
}
