using System;

namespace ExceptionNameSpace
{
	// The frustrum's file errors; Frustrum turns each into its kernel error code by the class name.
	public class FileDoesNotExistException : Exception { }
	public class FileBadNameException : Exception { }
	public class FileOpenFailException : Exception { }
	public class FileEndOfFileException : Exception { }
	public class FileWriteFailException : Exception { }
	public class FileCloseException : Exception { }
}
