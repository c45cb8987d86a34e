/*
 * Declares a mail message object with a subject, note text, attachment settings and recipient
 * settings. Compose and Send are its actions. SessionID ties it to a session, and ICntMAPISession
 * declares a property of the same name.
 */
using DraviVex;

namespace RalvoVex
{
    public interface ICntMAPIMessages
    {
        int AttachmentIndex { get; set; }
        int AttachmentType { get; set; }
        string MsgSubject { get; set; }
        string MsgNoteText { get; set; }
        int AttachmentPosition { get; set; }
        string AttachmentPathName { get; set; }
        int RecipIndex { get; set; }
        /// <summary>
        /// RecipCount is read-only, unlike the other recipient members.
        /// </summary>
        int RecipCount { get; }
        int RecipType { get; set; }
        string RecipDisplayName { get; set; }
        int SessionID { get; set; }
        void Compose();
        /// <summary>
        /// verbose defaults to false when the caller omits it.
        /// </summary>
        void Send(bool verbose = false);
    }
}
