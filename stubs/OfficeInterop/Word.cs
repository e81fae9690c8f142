// Stand-in for Microsoft.Office.Interop.Word (Office automation; Word, a Windows host program, can't be had here).
// Only the calls the office document makes: open a copy, protect it for form fields, save, close, quit.
// Word itself is not rebuilt: the document opened here is the file as it is, and protecting, saving
// and closing leave it unchanged.
namespace Microsoft.Office.Interop.Word
{
    public enum WdProtectionType
    {
        wdNoProtection = -1,
        wdAllowOnlyRevisions = 0,
        wdAllowOnlyComments = 1,
        wdAllowOnlyFormFields = 2,
        wdAllowOnlyReading = 3
    }

    public interface _Document
    {
        string FullName { get; }
        void Protect(WdProtectionType Type, ref object NoReset, ref object Password);
        void Save();
        void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument);
    }

    public class Document : _Document
    {
        internal Document(string fullName)
        {
            FullName = fullName;
        }

        public string FullName { get; private set; }
        public void Protect(WdProtectionType Type, ref object NoReset, ref object Password) { }
        public void Save() { }
        public void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument) { }
    }

    public class Documents
    {
        public _Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly, ref object AddToRecentFiles,
            ref object PasswordDocument, ref object PasswordTemplate, ref object Revert, ref object WritePasswordDocument,
            ref object WritePasswordTemplate, ref object Format, ref object Encoding, ref object Visible)
        {
            return new Document((string)FileName);
        }
    }

    public class ApplicationClass
    {
        private readonly Documents documents = new Documents();

        public Documents Documents
        {
            get { return documents; }
        }

        public void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument) { }
    }
}
