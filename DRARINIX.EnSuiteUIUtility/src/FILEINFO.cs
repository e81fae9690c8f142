using System.Collections;

namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>What the extension filter list says about a file: document type, file type, sub type and extensions.</summary>
    public class FILEINFO
    {
        public short eDocType = DOCUMENTTYPE.UNKNOWN;
        public string eFileType;
        public CADDOCSUBTYPE eCadDocSubType = CADDOCSUBTYPE.UNKNOWN;
        public ArrayList fileExtList = new ArrayList();

        public void Clear()
        {
            eDocType = DOCUMENTTYPE.UNKNOWN;
            eFileType = null;
            eCadDocSubType = CADDOCSUBTYPE.UNKNOWN;
            fileExtList.Clear();
        }
    }
}
