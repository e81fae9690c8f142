// Stand-in for Microsoft.Office.Interop.Excel (Office automation; Excel, a Windows host program, can't be had here).
// Only the calls the office document makes: open a copy, protect the workbook and its sheets, save,
// close, quit. Excel itself is not rebuilt: the workbook opened here is the file as it is, with one
// sheet, and protecting, saving and closing leave it unchanged.
namespace Microsoft.Office.Interop.Excel
{
    public class Worksheet
    {
        public void Protect(object Password, object DrawingObjects, object Contents, object Scenarios, object UserInterfaceOnly) { }
    }

    public class Sheets
    {
        private readonly Worksheet sheet = new Worksheet();

        public int Count
        {
            get { return 1; }
        }

        public object get_Item(object Index)
        {
            return sheet;
        }
    }

    public interface _Workbook
    {
        Sheets Worksheets { get; }
        void Protect(object Password, object Structure, object Windows);
        void Save();
        void Close(object SaveChanges, object Filename, object RouteWorkbook);
    }

    public class Workbook : _Workbook
    {
        private readonly Sheets sheets = new Sheets();

        public Sheets Worksheets
        {
            get { return sheets; }
        }

        public void Protect(object Password, object Structure, object Windows) { }
        public void Save() { }
        public void Close(object SaveChanges, object Filename, object RouteWorkbook) { }
    }

    public class Workbooks
    {
        public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password, object WriteResPassword,
            object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable, object Notify, object Converter, object AddToMru)
        {
            return new Workbook();
        }
    }

    public class ApplicationClass
    {
        private readonly Workbooks workbooks = new Workbooks();

        public ApplicationClass Application
        {
            get { return this; }
        }

        public Workbooks Workbooks
        {
            get { return workbooks; }
        }

        public void Quit() { }
    }
}
