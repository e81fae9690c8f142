using System;
using System.IO;
using System.Collections;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Windows.Forms;
using DRARINIX.OpenGL;
using DRARINIX.EnSuiteUIUtility;
using ExceptionNameSpace;

using PLMComponents.Parasolid;
using PLMComponents.Parasolid.PK_.Unsafe; 

namespace DRARINIX.Drivers
{
	/// <summary>
	/// Frustrum callbacks for the modelling kernel: file access, memory allocation and graphical output.
	/// </summary>
	public unsafe class Frustrum{
		/// <summary>
		/// file stream class for privately keeping track of open files
		/// </summary>
		protected struct FrustrumFileStream{
			/// <summary> is this file binary format</summary>
			public bool isBinary;
			/// <summary> is this a file to be read from?  if not then it's for writing</summary>
			public bool isRead;
			/// <summary> the underlying FileStream object to get things read and written</summary>
			public FileStream fs;
			/// <summary>
			/// constructor for FrustrumFileStream struct
			/// </summary>
			/// <param name="fStream">the underlying filestream object</param>
			/// <param name="isBin">is it binary or text format</param>
			/// <param name="isRd">is it to be read or written to</param>
			public FrustrumFileStream(FileStream fStream, bool isBin, bool isRd){
				fs= fStream;
				isBinary= isBin;
				isRead= isRd;
			}
		}
        
		/// <summary>
		/// List of open file streams
		/// </summary>
		private ArrayList fileStreams= new ArrayList();

		/// <summary>
		/// error code returned when a file stream could not be closed
		/// </summary>
		private const int FileCloseFailError = 14;

        public static event DelegateGLPSTag m_GlPsTag;
        public static event DelegateGLPSTag m_GlPSEdgeTag;
        /// <summary>
        /// Starts as a black array, so the default styling in CreateLine is used only after
        /// SetEdgeHighLightColor(null).
        /// </summary>
        private static float[] edgecolor = new float[3];//by default return default color

        internal static int tess_type = 0;

        /// <summary>
        /// constructor
        /// </summary>
        public Frustrum(){
		}

		/// <summary>
		/// start the frustrum functionality
		/// </summary>
		/// <param name="ifail">integer error pointer, set to 0 (successful)</param>
		public void StartFrustrum(int *ifail){
			*ifail = 0;  //successful
		}

		/// <summary>
		/// This method is designed to be a sane way of shutting down the frustrum and closing it.
		/// ensuring it's removed from memory and tidying up any final stuff.
		/// </summary>
		/// <param name="ifail">error pointer</param>
		public void StopFrustrum(int *ifail){
			try{
				//clear up any streams
				CloseAllOpenFiles(false);

				*ifail = 0;
			}catch{
				*ifail = (int)PK_ERROR_ifail_t.PK_ERROR_other;
			}
		}
		
		/// <summary>
		/// This method is designed to be a destructive way of shutting down the frustrum and closing it.
		/// ensuring it's removed from memory and tidying up anything that's currently open, even if a write operation.
		/// </summary>
		/// <param name="ifail">error pointer</param>
		public void AbortFrustrum(int *ifail){
			try{
				//clear up any streams
				CloseAllOpenFiles(true);
				
				*ifail = 0;
			}catch{
				*ifail = (int)PK_ERROR_ifail_t.PK_ERROR_other;
			}
		}

        #region Functions for unmanaged Memory Allocation
		/// <summary>
		/// Get some unmanaged memory for data to be allocated to.
		/// 
		/// Works by simply using the AllocHGLobal method for the marshal object
		/// Returns pointer to [unsigned char] as required by file_method signatures in C 
		/// dll in case the MBR outputs some details about the buffer location
		/// </summary>
		/// <param name="nBytes">the amount of memory to allocate in bytes</param>
		/// <param name="memory">the pointer to the memory allocated (double pointer)</param>
		/// <param name="ifail">error pointer</param>
		public void GetMemory(int *nBytes, byte **memory, int *ifail){
			IntPtr temp = new IntPtr();
			// AllocHGlobal throws OutOfMemoryException rather than returning zero, so the
			// out-of-memory branch below is reached only if that changes.
			temp= Marshal.AllocHGlobal(*nBytes);
			*memory = (byte*)temp;

			if(*memory != (byte*)IntPtr.Zero){
				*ifail = 0;
			}else{
				*ifail = (int)PK_ERROR_ifail_t.PK_ERROR_out_of_memory;
			}
		}

		/// <summary>
		/// Free up some unmanaged memory for data to be deallocated from.
		/// 
		/// Works by simply using the FreeHGLobal method for the marshal object
		/// Passed pointer to [unsigned char] as required by file_method signatures in C 
		/// dll as Free_memory uses this [unsigned char] for some reason
		/// </summary>
		/// <param name="nBytes">the amount of memory to deallocate in bytes</param>
		/// <param name="memory">the pointer to the memory to deallocate (double pointer)</param>
		/// <param name="ifail">error pointer</param>
		public void ReturnMemory(int *nBytes, byte **memory, int *ifail){
			// Frees memory from GetMemory; the pointer must come from AllocHGlobal and be freed
			// only once.
			IntPtr temp = new IntPtr(*memory);
			Marshal.FreeHGlobal(temp);
			*ifail = 0;
		}

        public void* GetPKInterfaceMemory(uint nBytes) 
        {
            IntPtr temp = new IntPtr();
            // The cast to int overflows above int.MaxValue bytes.
            temp = Marshal.AllocHGlobal((int)nBytes);
            void* ptr = (void*)temp;
            return ptr;
        }


        public void* GetPKInterfaceMemory(ulong nBytes) 
        {
            IntPtr temp = new IntPtr();
            temp = Marshal.AllocHGlobal((int)nBytes);
            void* ptr = (void*)temp;
            return ptr;
        }

        public void ReturnPKInterfaceMemory(void* memory) 
        {
            IntPtr temp = new IntPtr(memory);
            Marshal.FreeHGlobal(temp);
        }
        #endregion

		#region File Access

        /// <summary>
        /// opens a file for reading a transmit file. The PK kernel then calls ReadFromFrustrumFile, in order to read
        /// the file contents, and assumes a transmit file is passed.
        /// </summary>
        /// <param name="guise">Frustrum non-optional argument</param>
        /// <param name="format">Frustrum non-optional argument</param>
        /// <param name="name">Frustrum non-optional argument</param>
        /// <param name="namlen">Frustrum argument, defaulted</param>
        /// <param name="skiphd">Frustrum argument, defaulted</param>
        /// <param name="strid">Frustrum non-optional argument</param>
        /// <param name="ifail">Frustrum error argument</param>
		public void OpenReadFrustrumFile(int *guise, int *format, byte *name, int *namlen, int *skiphd, int *strid, int *ifail){
			try{
				//first convert from UTF8 to whatever encoding .net native is - assume unicode
				string tempName = GeneralUtility.GetStringFromUTF8EncodedBytes((sbyte*)name);
				// Each char becomes one UCHAR_t, and a terminating zero follows, since
				// OpenUnicodeReadFrustrumFile reads until it meets a zero value.
				int tempNamelen = tempName.Length;
				UCHAR_t[] tempUCHARName = new UCHAR_t[tempNamelen + 1];

				for(int i = 0; i < tempNamelen; i++){			
					tempUCHARName[i] = new UCHAR_t((ushort)tempName[i]);
				}

                tempName = null;

				//change Parasolid direction to a logical
				LOGICAL_t skipHeader = (LOGICAL_t)false;
				if(*skiphd == (int)PK_LOGICAL_t.PK_LOGICAL_true)
					skipHeader = (LOGICAL_t)true;

                fixed (UCHAR_t* tempUCHARString = tempUCHARName)
                {
                    *ifail = OpenUnicodeReadFrustrumFile(*guise, *format, tempUCHARString, skipHeader, strid); 
                }
			}catch{
				    *ifail = (int)PK_ERROR_ifail_t.PK_ERROR_fopen_failed;
			}
		}

		public int OpenUnicodeReadFrustrumFile(int guise, int format, UCHAR_t* name, LOGICAL_t skiphd, int *strid){
			int res = 0;
			try{
                string tempname = "";
                // The name is read up to its first zero value, so the buffer must end with one.
                for (int i = 0; name[i].Value != 0; i++)
                {
                    tempname = tempname + ((char)name[i].Value);
                }

                // Schema files are always looked up under the Schema folder next to the
                // executable.
                if (guise == (int)PK_PART_transmit_f_t.PK_PART_transmit_product_data)
                {
                    tempname = Application.StartupPath + "\\Schema\\" + tempname;
                }

                // The long extension is added only when neither the long nor the short form is
                // already present.
                if (!HasExtension(tempname, guise, format))
                {
                    tempname = tempname + ConstructExtension(guise, format, true);
                }

				//check the name is valid, if it is then create a new stream with it, else return error code
				if(!File.Exists(tempname)) 
					throw new FileDoesNotExistException();

				FileStream fs;
				try{
					fs= new FileStream(tempname, FileMode.Open, FileAccess.Read, FileShare.Read);
				} catch(ArgumentNullException){
					throw new FileBadNameException();
				} catch(DirectoryNotFoundException){
					throw new FileBadNameException();
				} catch(PathTooLongException ){
					throw new FileBadNameException();
				} catch(ArgumentException ){
					throw new FileBadNameException();
				}catch{
					throw new FileOpenFailException();
				}
				//if the stsream is successfully created, then if we are skipping the header then we need to read from the stream until we have reached EOF or have a wellbuilt header
				string headerStr;

				char in1,in2;
				
				string pd1 = ("**ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz**************************");
                string eofh = ("**END_OF_HEADER*****************************************************************");

				// When the header is skipped, blank lines are passed over first; if the first line
				// is the standard header line the stream reads past the END_OF_HEADER line,
				// otherwise it goes back to the start.
				if((bool)skiphd){
					headerStr = "";

					while(headerStr.Trim() == "" && fs.Position < fs.Length){
						headerStr = "";
						//read up to the end of the line, or of the file (ReadByte's -1 comes back as '\uffff')
						in1 = (char)fs.ReadByte();
						while(in1!= '\n' && in1 != '\uffff'){
							headerStr = headerStr + in1;
							in1 = (char)fs.ReadByte();
						}
						headerStr = headerStr.Replace("\r", "");
					}

					if(headerStr.IndexOf(pd1, 0)!=-1){

						//header contains enough information to begin reading from a correct position (not re-reading header info)
						while(headerStr.IndexOf(eofh, 0) == -1 && fs.Position < fs.Length){
							headerStr = "";
							//read up to the end of the line, or of the file (ReadByte's -1 comes back as '\uffff')
							in2 = (char)fs.ReadByte();
							while(in2!= '\n' && in2 != '\uffff'){
								headerStr = headerStr + in2;
								in2 = (char)fs.ReadByte();
							}
						    headerStr = headerStr.Replace("\r","");  
						}

					}else{
						//go back to the start of the stream
						fs.Position = 0;
					}
				}

				bool isBinary = false;

				if(format == (int)PK_PART_transfer_mode_t.PK_PART_transfer_mode_binary)
					isBinary = true;

				//create a new FrustrumFileStream struct and add it to the arraylist
				FrustrumFileStream ffs = new FrustrumFileStream(fs, isBinary, false);
				*strid = fileStreams.Add(ffs); //strid is the index into the array of file streams, used for other file operations
			}catch(Exception e){	
				// Errors are sorted by exception type name, so renaming those exception classes
				// changes the returned code.
				if(e.GetType().Name == "FileDoesNotExistException")
					res = (int)PK_ERROR_ifail_t.PK_ERROR_NOFILE;
				else if(e.GetType().Name == "FileBadNameException")
					res = (int)PK_ERROR_ifail_t.PK_ERROR_NAMEBAD;
				else if(e.GetType().Name == "FileOpenFailException")
					res = (int)PK_ERROR_ifail_t.PK_ERROR_fopen_failed;
				else
					res = (int)PK_ERROR_ifail_t.PK_ERROR_fopen_failed;
			}

			return res;
		}

        /// <summary>
        /// This function is called by the PK kernel in order to read a chunk of data from a file stream.
        /// </summary>
        /// <param name="guise">Frustrum non-optional argument</param>
        /// <param name="strid">Frustrum non-optional argument</param>
        /// <param name="nmax">Frustrum non-optional argument</param>
        /// <param name="buffer">Frustrum non-optional argument</param>
        /// <param name="nactual">Frustrum non-optional argument</param>
        /// <param name="ifail">Frustrum error argument</param>
		public void ReadFromFrustrumFile(int *guise, int *strid, int *nmax, byte *buffer, int *nactual, int *ifail){
			try{
				//check strid is in range, else throw exception
				if(fileStreams[*strid] !=null){
					FrustrumFileStream ffs = (FrustrumFileStream)fileStreams[*strid];

					//check amount to be read is not greater than max length of file, if so, only read to end of file
					int nactualtemp= 0;
					
					// Reading at the end raises end of frustrum file, the code the kernel uses to
					// stop reading.
					if(ffs.fs.Length == ffs.fs.Position)
						throw new FileEndOfFileException();

					// A read never asks for more than is left in the file, e.g. 100 bytes left and
					// nmax 4096 reads 100.
					if((int)(ffs.fs.Length - ffs.fs.Position) < *nmax)
						nactualtemp = (int)ffs.fs.Length - (int)ffs.fs.Position;
					else
						nactualtemp = *nmax;
										 
					byte[] tempBuffer = new byte[nactualtemp];
					*nactual = ffs.fs.Read(tempBuffer, 0 ,nactualtemp);
					//pass the buffer out
					IntPtr temp = new IntPtr(buffer);
					
					Marshal.Copy(tempBuffer, 0, temp, *nactual);
					*ifail = (int)PK_ERROR_ifail_t.PK_ERROR_no_errors;
				}else{					
					*ifail = (int)PK_ERROR_ifail_t.PK_ERROR_extnl_read_err;
				}
			}catch(Exception e){

				if(e.GetType().Name == "FileEndOfFileException")
					*ifail = (int)PK_ERROR_ifail_t.PK_ERROR_end_of_frustrum_file;
				else
					*ifail = (int)PK_ERROR_ifail_t.PK_ERROR_extnl_read_err;
			}

        }

        /// <summary>
        /// This function opens a transmit file with the intention of writing a part back to it for 
        /// transmit to other clients. 
        /// It also has knowledge that xmt_txt files pass through the xml header information as well so it is aware
        /// of this
        /// </summary>
        /// <param name="guise">Frustrum non-optional argument</param>
        /// <param name="format">Frustrum non-optional argument</param>
        /// <param name="name">Frustrum non-optional argument</param>
        /// <param name="namlen">Frustrum argument, defaulted</param>
        /// <param name="pd2hdr">Frustrum non-optional argument</param>
        /// <param name="pd2len">Frustrum argument, defaulted</param>
        /// <param name="strid">Frustrum non-optional argument</param>
        /// <param name="ifail">Frustrum error argument</param>
		public void OpenWriteFrustrumFile(int *guise, int *format, byte *name, int *namlen, byte *pd2hdr, int *pd2len, int *strid, int *ifail){
			try{
				//first convert from UTF8 to whatever encoding .net native is - assume unicode
				string tempName = GeneralUtility.GetStringFromUTF8EncodedBytes((sbyte*)name);
				UCHAR_t[] tempUCHARName = new UCHAR_t[tempName.Length + 1];

				for(int i = 0; i < tempName.Length; i++)
				{			
					tempUCHARName[i] = new UCHAR_t((ushort)tempName[i]);
				}

                fixed (UCHAR_t* tempUCHARString = tempUCHARName)
                {
                    //until we have naming conventions implemented we have to keep the things that pass in the names
                    //as UCHAR_t's
                    *ifail = OpenUnicodeWriteFrustrumFile(*guise, *format, tempUCHARString, pd2hdr, strid);
                }
			}catch{
				*ifail = (int)PK_ERROR_ifail_t.PK_ERROR_extnl_write_err;
			}

		}

		public int OpenUnicodeWriteFrustrumFile(int guise, int format, UCHAR_t* name, byte *pd2hdr, int *strid){
			
			int res = 0;
			try{

                string tempname = "";
                for (int i = 0; name[i].Value != 0; i++)
                {
                    tempname = tempname + ((char)name[i].Value);
                }

                string data2hdr = "";
                // The second header part is read up to its first zero byte, one byte per char.
                for (int i = 0; pd2hdr[i] != 0; i++)
                {
                    data2hdr = data2hdr + ((char)pd2hdr[i]);
                }


                if (guise == (int)PK_PART_transmit_f_t.PK_PART_transmit_product_data)
                {
                    tempname = Application.StartupPath + "\\Schema\\" + tempname;
                }
                if (!HasExtension(tempname, guise, format))
                {
                    tempname = tempname + ConstructExtension(guise, format, false);
                }

				//now try to make a new file with a filestream bound to the created file, if that's OK then go ahead and write the file headers
				FileStream fs;
				try{
					fs = new FileStream(tempname, FileMode.Create);
				}catch(ArgumentNullException){
					throw new FileBadNameException();
				} catch(DirectoryNotFoundException){
					throw new FileBadNameException();
				} catch(PathTooLongException ){
					throw new FileBadNameException();
				} catch(ArgumentException ){
					throw new FileBadNameException();
				}catch{
					throw new FileWriteFailException();
				}

				//add appropriate header
                string newFileHeader = "";
                // Debug reports get only an XML declaration in place of the standard transmit
                // header.
                if (guise == 10)//XML Both Bin and Text format are same
                {
                    //Create Debug Report Header
                    newFileHeader = CreateXMLHeader();
                }
                else
                {
                    newFileHeader = CreateXTHeader(tempname, format, guise, data2hdr);
                }

				// The StreamWriter is flushed but not closed so the FileStream stays open for the
				// kernel's later writes.
				StreamWriter sw = new StreamWriter (fs);
				sw.Write (newFileHeader);
				sw.Flush();

				bool isBinary = false;

				if(format == (int)PK_PART_transfer_mode_t.PK_PART_transfer_mode_binary)
					isBinary = true;
				
				//create a new FrustrumFileStream struct and add it to the arraylist
				FrustrumFileStream ffs = new FrustrumFileStream(fs, isBinary, false);
				*strid = fileStreams.Add(ffs); //strid is the index into the array of file streams, used for other file operations

			}catch(Exception e){
				if(e.GetType().Name == "FileAlreadyExistsException")
					res = (int)PK_ERROR_ifail_t.PK_ERROR_EXISTS;
				else if(e.GetType().Name == "FileBadNameException")
					res = (int)PK_ERROR_ifail_t.PK_ERROR_NAMEBAD;
				else if(e.GetType().Name == "FileWriteFailException")
					res = (int)PK_ERROR_ifail_t.PK_ERROR_extnl_write_err;
				else
					res = (int)PK_ERROR_ifail_t.PK_ERROR_extnl_write_err;
			}

 
			return res;
			
		}

        /// <summary>
        /// PK kernel calls this method for writing to a transmit file stream
        /// </summary>
        /// <param name="guise">Frustrum non-optional argument</param>
        /// <param name="strid">Frustrum non-optional argument</param>
        /// <param name="nchars">Frustrum non-optional argument</param>
        /// <param name="buffer">Frustrum non-optional argument</param>
        /// <param name="ifail">Frustrum error argument</param>
        public void WriteToFrustrumFile(int *guise, int *strid, int *nchars, byte *buffer, int *ifail)
        {
			try{
				//check strid is in range, else throw exception
				if(fileStreams[*strid] !=null){

					FrustrumFileStream ffs = (FrustrumFileStream)fileStreams[*strid];

                    byte[] tempBuffer = new byte[*nchars];

			        //copy the buffer in
			        IntPtr temp = new IntPtr((void*)buffer);

			        Marshal.Copy(temp, tempBuffer, 0, *nchars);

                    //write it out
		            ffs.fs.Write(tempBuffer, 0, tempBuffer.Length);

					*ifail = (int)PK_ERROR_ifail_t.PK_ERROR_no_errors;
				}else{						
					*ifail = (int)PK_ERROR_ifail_t.PK_ERROR_extnl_write_err;
				}
			}catch{
				*ifail = (int)PK_ERROR_ifail_t.PK_ERROR_extnl_write_err;
			}

		}

        /// <summary>
        /// Called by the PK kernel when it wishes to close a file stream - deletes the file by force if necessary.
        /// </summary>
        /// <param name="guise">Frustrum non-optional argument</param>
        /// <param name="strid">Frustrum non-optional argument</param>
        /// <param name="action">Frustrum non-optional argument</param>
        /// <param name="ifail">Frustrum error argument</param>
        public void CloseFrustrumFile(int *guise, int *strid, int *action, int *ifail)
        {
			try{
				// Close with delete removes the file from disk after closing it.
				if(*action == (int)PK_FILE_action_t.PK_FILE_close_c_d){
					CloseFile(*strid, true);
				}else{
					CloseFile(*strid, false);
				}
				
				*ifail = (int)PK_ERROR_ifail_t.PK_ERROR_no_errors; //this only ever returns a good or a bad fail - this could be extended though
			}catch{
				*ifail = FileCloseFailError;
			}

		}

		#endregion
		#region private methods dealing with file streams
		/// <summary>
		/// Function to close a file stream, setting the array container to null for that index, and removing the backing
		/// store from disk if requested and deleteFile is set to true.
		/// </summary>
		/// <param name="fileID">The index into the array of file streams to know which file stream to close</param>
		/// <param name="deleteFile">Flag to determine whether to delete the file on disk if it exists</param>
		private void CloseFile(int fileID, bool deleteFile){
			try{
				if(fileStreams[fileID] != null){
					FrustrumFileStream ffs = (FrustrumFileStream)fileStreams[fileID];
					ffs.fs.Flush();
					ffs.fs.Close();

					if(deleteFile)
						File.Delete(ffs.fs.Name);

					//remove it from the array
					fileStreams[fileID] = null;

					//if this is the last file stream, blank the whole thing
					if(OpenFileStreamCount()== 0)
						fileStreams.Clear();
				}
			}catch{
				throw new FileCloseException();
			}
		}

        /// <summary>
        /// Closes all open Frustrum file streams
        /// </summary>
        /// <param name="deleteFiles">Flag to determine whether the files need to be deleted as well from disk</param>
        private void CloseAllOpenFiles(bool deleteFiles){
			try{
				// Count is read on every pass, and closing the last stream clears the list, so the
				// loop ends early at that point.
				for(int i = 0; i < fileStreams.Count; i++){
					CloseFile(i, deleteFiles);
				}
			}catch{
				throw new FileCloseException();
			}
		}

        /// <summary>
        /// generates header for the current open file - enables safe communication to other clients - should be added to
        /// and changed depending on the formalised standard for the project
        /// </summary>
        /// <param name="filename">the Windows style filename for the UTF-16 encoded file to be written</param>
        /// <param name="format">the format the file is going to be written to: binary or text format</param>
        /// <param name="guise">the guise of the file being written as defined by the frustrum: transmitpart rollback journal etc</param>
        /// <param name="part2text">the application specific text written in the second part of the header</param>
        /// <returns>the header text</returns>
		private string CreateXTHeader(string filename, int format, int guise, string part2text)
        {
            //PART1 - Syntax Version (written straight to declaration now)
			//PART2 - App info
			//PART3 - Format info
			//PART4 - Part Info
			string header = "";

            //PART1
            //This defines the actual header unique descriptor that's required by all .x_t files in Parasolid.  All versions are in_t text format so this value is required
			header += "**ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz**************************\n";
            //The actual version used.  Only one version exists so this should be the same for all writing, otherwise data is lost
			header += "**PARASOLID !\"#$%&'()*+,-./:;<=>?@[\\]^_`{|}~0123456789**************************\n";

			//PART2
			//Write the minimum required
			header += "**PART1;\n";//all items are "unknown" as you need to elevate permissions probably to get this information - SHOULD NOT USE as it may cause problems with parsing on the other end.
			header += "MC=unknown;\n";
			header += "MC_MODEL=unknown;\n";
			header += "MC_ID=unknown;\n";
			header += "OS=unknown;\n";
			header += "OS_RELEASE=unknown;\n";
			header += "FRU=sdl_parasolid_customer_support;\n";
			header += "APPL=.Net Example Application;\n";
			header += "SITE=unknown;\n";
			header += "USER=unknown;\n";

			//PART3
			header += "FORMAT=" + this.FormatToString(format) + ";\n";	
			header += "GUISE=" + this.GuiseToString(guise) + ";\n";  //Transmit		
			header += "KEY=" + filename + ";\n"; 		
			header += "FILE=" + filename + ";\n"; //this can be set to anything, as it's simply a comment	
			header += "DATE=unknown;\n";		
			       
			//PART4
			header += "**PART2;\n";
			// The second header part holds the text the kernel passes to OpenWriteFrustrumFile.
			header += part2text + "\n"; //this is application specific and can be defined by the application to return any other useful information

            //PART5
            header += "**PART3;\n";  
            
			//PART6
			header += "**END_OF_HEADER*****************************************************************\n"; 

            
            return header;
        }

        /// <summary>
        /// Generates the xml header for the xml files
        /// </summary>
        /// <remarks>
        /// added this function to preserve the semantics of other functions.
        /// </remarks>
        /// <returns>The XML header for the created xml file</returns>
        private string CreateXMLHeader()
        {
            string header = "";
             header += "<?xml version=\"1.0\" ?>";
            return header;
        }

        /// <summary>
        /// convert an integer frustrum format into a friendly string - could be done in OW but kept here to be tidy and encapsulate the implementation.
        /// </summary>
        /// <param name="format">the integer format defined as the Frustrum of how to represent the file in its header</param>
        /// <returns>the string form of the integer format</returns>
		private string FormatToString(int format)
        {

            string retval = "";

			switch(format){
			    
				case (int)PK_PART_transfer_mode_t.PK_PART_transfer_mode_binary:
					retval = "binary";
					break;

				case (int)PK_PART_transfer_mode_t.PK_PART_transfer_mode_text:
					retval = "text";
					break;

                default:
                    break;

			}

            return retval;
				
		}

		/// <summary>
        /// convert an integer frustrum guise into a friendly string - could be done in OW but kept here to be tidy and encapsulate the implementation.		
		/// </summary>
		/// <param name="guise">the integer guise in the Frustrum schema</param>
        /// <returns>the friendly string form of the integer guise used for generating a header</returns>
		private string GuiseToString(int guise){

			string retval = "";

			switch(guise){
				case (int)PK_PART_transmit_f_t.PK_PART_transmit_bulletin:
					retval= "rollback";
					break;

				case (int)PK_PART_transmit_f_t.PK_PART_transmit_deltas:
					retval= "snapshot";
					break;

				case (int)PK_PART_transmit_f_t.PK_PART_transmit_journal:
					retval= "journal";
					break;

				case (int)PK_PART_transmit_f_t.PK_PART_transmit_normal:
					retval= "transmit";
					break;

				case (int)PK_PART_transmit_f_t.PK_PART_transmit_product_data:
					retval= "schema";
					break;

				case (int)PK_PART_transmit_f_t.PK_PART_transmit_security:
					retval= "licence";
					break;

				case (int)PK_PART_transmit_f_t.PK_PART_transmit_subparts:
					retval= "transmit_partition";
					break;

				case (int)PK_PART_transmit_f_t.PK_PART_transmit_subpart_deltas:
					retval= "transmit_deltas";
					break;

                case (int)PK_PART_transmit_f_t.PK_PART_transmit_debug:
					retval= "debug_report";
					break;

                case (int)PK_PART_transmit_f_t.PK_PART_transmit_two:
                    retval = "romulus transmit";
                    break;
                
				default:
					break;

			}

			return retval;

		}

        /// <summary>
        /// check if a file contains a standard extension
        /// </summary>
        /// <param name="filename">the full filename for comparison</param>
        /// <param name="guise">the guise of the comparison:transmit part, journal etc</param>
        /// <param name="format">the format: binary or text format</param>
        /// <returns>boolean which is true if the file has the comparison extension</returns>
        private bool HasExtension(string filename, int guise, int format)
        {
            bool hasExt = false;

            // Lower-casing matches ConstructExtension, which always returns lower case.
            filename = filename.ToLower(); //filename is forced to lower case as PK kernel only passes files back and forth in lower case anyway. 

            //construct the supported extensions
            string extensionLong = ConstructExtension(guise, format, true);
            string extensionShort = ConstructExtension(guise, format, false);

            //test for Extension

            //Longer Extensions - more descriptive
            int position = filename.LastIndexOf(extensionLong, filename.Length - 1);
            // An extension counts only at the end of the name, e.g. "part.x_t" matches ".x_t" but
            // "a.x_t.bak" does not.
            if ( (position != -1) && (position == (filename.Length - extensionLong.Length) ) )
                hasExt = true;

            //Shorter Extensions sometimes used depending on location of frustrum
            position = filename.LastIndexOf(extensionShort, filename.Length - 1);
            if ( (position != -1) && (position == (filename.Length - extensionShort.Length) ) )
                hasExt = true;

            return hasExt;

        }

        /// <summary>
        /// convert guise and format integers into a transmit part standard extension
        /// </summary>
        /// <param name="guise">Frustrum guise, such as transmit part</param>
        /// <param name="format">Frustrum format, such as text style or binary</param>
        /// <param name="useLongExtension">
        /// this flag defines whether the short extension (single character _T for txt _B for bin) gets appended
        /// or the more verbose one which includes _TXT or _BIN.
        /// </param>
        /// <returns>a string representing the extension</returns>
        private string ConstructExtension(int guise, int format, bool useLongExtension)
        {
            string extension = "";

            // The first part picks the type letters; the second adds _bin or _txt, or _b or _t,
            // e.g. a normal text transmit gives ".xmt_txt" or ".x_t".
            switch (guise)
            {
                case (int)PK_PART_transmit_f_t.PK_PART_transmit_deltas:
                    if (useLongExtension)
                    {
                        extension = extension + ".SNP";
                    }
                    else
                    {
                        extension = extension + ".N";
                    }
                    break;

                case (int)PK_PART_transmit_f_t.PK_PART_transmit_journal:
                    if (useLongExtension)
                    {
                        extension = extension + ".JNL";
                    }
                    else
                    {
                        extension = extension + ".J";
                    }
                    break;

                case (int)PK_PART_transmit_f_t.PK_PART_transmit_normal:
                    if (useLongExtension)
                    {
                        extension = extension + ".XMT";
                    }
                    else
                    {
                        extension = extension + ".X";
                    }
                    break;

                case (int)PK_PART_transmit_f_t.PK_PART_transmit_product_data:
                    if (useLongExtension)
                    {
                        extension = extension + ".SCH";
                    }
                    else
                    {
                        extension = extension + ".S";
                    }
                    break;

                case (int)PK_PART_transmit_f_t.PK_PART_transmit_subparts:
                    if (useLongExtension)
                    {
                        extension = extension + ".XMP";
                    }
                    else
                    {
                        extension = extension + ".P";
                    }
                    break;

                case (int)PK_PART_transmit_f_t.PK_PART_transmit_subpart_deltas:
                    if (useLongExtension)
                    {
                        extension = extension + ".XMD";
                    }
                    else
                    {
                        extension = extension + ".D";
                    }
                    break;

                case (int)PK_PART_transmit_f_t.PK_PART_transmit_security:
                    // The security guise has one extension for both long and short forms, with a
                    // format suffix still added.
                    extension = extension + ".L";
                    break;

                case (int)PK_PART_transmit_f_t.PK_PART_transmit_two:
                    extension = extension + ".XMT";
                    break;

                case (int)PK_PART_transmit_f_t.PK_PART_transmit_debug:
                    extension = extension + ".XML";
                    break;

                default:
                    break;

            }

            //add the format onto the extension, apart from the guises that have none
            switch (guise)
            {

                //for these guises there's no format
                case (int)PK_PART_transmit_f_t.PK_PART_transmit_two:
                    break;
                case (int)PK_PART_transmit_f_t.PK_PART_transmit_debug:
                    break;

                //For others, add the format onto the extension
                default:

                    //format
                    switch (format)
                    {

                        case (int)PK_PART_transfer_mode_t.PK_PART_transfer_mode_binary:
                            if (useLongExtension)
                            {
                                extension = extension + "_BIN";
                            }
                            else
                            {
                                extension = extension + "_B";
                            }
                            break;

                        case (int)PK_PART_transfer_mode_t.PK_PART_transfer_mode_text:
                            if (useLongExtension)
                            {
                                extension = extension + "_TXT";
                            }
                            else
                            {
                                extension = extension + "_T";
                            }
                            break;

                        default:
                            break;

                    }

                    break;
            }
            
            //*** Last - return the extension in LOWER CASE
            return extension.ToLower();

        }

		/// <summary>
		/// Function to count the number of open file streams in the array of file streams - usually used to determine if the last file stream has been removed
		/// </summary>
		/// <returns>The number of open file streams</returns>
		private int OpenFileStreamCount(){
			int count = 0;
		
			for(int i = 0; i < fileStreams.Count; i++){
				if(fileStreams[i] != null){
					count++;
				}
			}

			return count;
		}

		#endregion

		#region GO callback functions
		//Frustrums needed for graphical tesselation engine, reflect simple facelist
		//and edge list primitives

		//segment types passed to the GO callbacks
		private const int SegmentBody = 2003;
		private const int SegmentEdge = 2006;
		private const int SegmentRenderLine = 2007;
		private const int SegmentPlanarHatch = 2008;
		private const int SegmentRadialHatch = 2009;
		private const int SegmentRibLine = 2010;
		private const int SegmentBlendBoundary = 2011;
		private const int SegmentParamHatch = 2012;
		private const int SegmentFacet = 2016;
		private const int SegmentFace = 2017;
		private const int SegmentOtherLine1 = 2019;
		private const int SegmentOtherLine2 = 2020;
		private const int SegmentOtherLine3 = 2021;
		private const int SegmentTriStrip = 2024;
		private const int SegmentMesh = 2025;

        /// <summary>
        /// Closes a graphical segment; closing a face ends its OpenGL display list.
        /// </summary>
        /// <param name="segtyp">the type of segment</param>
        /// <param name="ntags">the number of tags</param>
        /// <param name="tags">the tags of the segment</param>
        /// <param name="ngeom">the number of geometry values</param>
        /// <param name="geom">the geometry values</param>
        /// <param name="nlntp">the number of line type values</param>
        /// <param name="lntp">the line type values</param>
        /// <param name="ifail">error pointer</param>
        public void GOCloseSegment(int *segtyp, int *ntags, int *tags, int *ngeom, double *geom, int *nlntp, int *lntp, int *ifail)
		{
			*ifail = 0;
			switch(*segtyp)
			{
				case SegmentBody: break;
				case SegmentFace:
                    
					{
                        // Restores face culling for solid or acorn bodies, matching the Disable
                        // done when the face was opened.
                        if (m_currentBodyType == 5602 || m_currentBodyType == 5605)//acorn or solid body
                            gl.Enable(gl.CULL_FACE);
						
						gl.EndList();
					}
					break;

				default: break;
			}
            // isPlanar is reset after every closed segment so the planar state of one face never
            // carries into the next.
            isPlanar = -1;
        }

		private int m_currentBodyType;

        internal static int total_faces = 0;
        internal static int current_face = 0;
        private static int isPlanar = -1;

        /// <summary>
        /// Opens a graphical segment; opening a body records its type, opening a face starts a new OpenGL display list.
        /// </summary>
        /// <param name="segtyp">the type of segment</param>
        /// <param name="ntags">the number of tags</param>
        /// <param name="tags">the tags of the segment</param>
        /// <param name="ngeom">the number of geometry values</param>
        /// <param name="geom">the geometry values</param>
        /// <param name="nlntp">the number of line type values</param>
        /// <param name="lntp">the line type values</param>
        /// <param name="ifail">error pointer</param>
        public void GOOpenSegment(int *segtyp, int *ntags, int *tags, int *ngeom, double *geom, int *nlntp, int *lntp, int *ifail)
		{
			*ifail = 0;
			switch(*segtyp)
			{
                case SegmentBody:
                    {
                        BODY.type_t bodyType = default(BODY.type_t);
                        // The first tag of a body segment is the body itself; its type is kept so
                        // the face segments that follow know whether to change culling.
                        BODY.ask_type((BODY_t)(*tags), &bodyType);
                        m_currentBodyType = (int)bodyType;
                        break;
                    }
				case SegmentFace:
					{
                            // current_face counts faces against total_faces for the progress
                            // message only.
                            ++current_face;
                            if (PsUtility.m_pProgress != null)
                                PsUtility.m_pProgress.CustomizeStatusMessage("Preparing for display", Frustrum.current_face, Frustrum.total_faces);
                            // Marks a planar face so that AddTriangle and AddTriangleStrip send
                            // only its first normal.
                            if (PsUtility.IsPlanarFace(*tags))
                            {
                                isPlanar = 0;
                            }
                            // Each face gets a fresh display-list id, and the event lets the
                            // listener tie that id to the kernel face tag for later picking or
                            // highlighting.
                            uint tag = (uint)UniqueIDGenerator.GetUniqueTag();
                            if (m_GlPsTag != null)
                                m_GlPsTag(tag,*tags);
                            // The face's triangles are compiled into this list until
                            // GOCloseSegment calls EndList for the same face, so open and close
                            // must stay paired.
                            DRARINIX.OpenGL.gl.NewList(tag, gl.COMPILE);
                            // Culling is turned off while a solid or acorn body's face is compiled
                            // and turned back on at close, so inner walls stay visible.
                            if (m_currentBodyType == 5602 || m_currentBodyType == 5605)//acorn or solid body
                                gl.Disable(gl.CULL_FACE);//just a visibility enhancer, to enable seeing a hole e.g. from the 4get in the inside wall.., could lead to rendring issues since only front face is rendered
					}
					break;
				default: break;
			}
		}

        /// <summary>
        /// Receives a graphical segment from the kernel and draws it: line segments are drawn as line strips,
        /// facet and triangle strip segments as triangles.
        /// </summary>
        /// <param name="segtyp">the type of segment, can be a part or body or face or an edge</param>
        /// <param name="ntags">the frustrum argument number of tags for current body</param>
        /// <param name="tags">the actual list of tags for the current body</param>
        /// <param name="ngeom">the frustrum argument indicating the number of points in the geom array</param>
        /// <param name="geom">the frustrum argument indicating the array of position vectors in the current body</param>
        /// <param name="nlntp">the frustrum argument indicating the number of line types in the current body</param>
        /// <param name="lntp">the frustrum argument indicating the actual list of line types in the current body</param>
        /// <param name="ifail">the error pointer</param>
		public void GOSegment(int *segtyp, int *ntags, int *tags, int *ngeom, double *geom, int *nlntp, int *lntp, int *ifail)
		{
			int trinum;
			switch(*segtyp)
			{
				case SegmentEdge:
                    #region Add Lines
                    // In faces mode plain edges are not drawn; render lines still go through
                    // CreateLine.
                    if (tess_type != (int)TessellationType.Faces)
                        *ifail = CreateLine(*segtyp, *ntags, tags, *ngeom, geom, *nlntp, lntp);
                    #endregion
                    break;
                case SegmentRenderLine:
                    #region Add Lines
                    *ifail = CreateLine(*segtyp, *ntags, tags, *ngeom, geom, *nlntp, lntp);
                    #endregion
                    break;
                case SegmentPlanarHatch:
                case SegmentRadialHatch:
                case SegmentRibLine:
                case SegmentBlendBoundary:
                case SegmentParamHatch:
                case SegmentOtherLine1:
                case SegmentOtherLine2:
                case SegmentOtherLine3:
                    #region Add Lines
                    *ifail = CreateLine(*segtyp, *ntags, tags, *ngeom, geom, *nlntp, lntp);
                    #endregion
                    break;
                
				case SegmentFacet:
					{
                        //only 3D facets of the first version are handled
                        if (*(lntp + 2) == (int)PK_VERSION_number_t.PK_VERSION_number_1 && *(lntp + 3) == (int)PK_facet_geom_t.PK_facet_geom_3d_c)
                        {
                            switch (*(lntp + 1))
                            {
                                case (int)PK_facet_type_t.PK_facet_type_expl_disjoint_c:
                                    *ifail = (int)LayerEntryCodes.NOT_ENOUGH_MEMORY;
                                    break;
                                case (int)PK_facet_type_t.PK_facet_type_indexed_disjoint_c:
                                    // Indexed facets hold the positions first and the normals
                                    // after them, so the normals begin halfway through the geom
                                    // array, ngeom / 2 points of three doubles in.
                                    AddTriangle(geom, geom + *ngeom / 2 * 3, tags);
                                    break;
                                default:
                                    *ifail = (int)LayerEntryCodes.NOT_ENOUGH_MEMORY;
                                    break;
                            }
                        }
                        break;
					}
				case SegmentTriStrip:
					#region Add New STRIP(s)
					{
                        //the strip type is followed by the number of triangles in the strip
                        if (*(lntp + 1) == (int)PK_facet_type_t.PK_facet_type_strips_c)
                        {
                            trinum = *(lntp + 2);//trilistsize
                            // Strip data holds trinum positions of three doubles each followed by
                            // their normals, so the normals start trinum * 3 doubles into geom.
                            AddTriangleStrip(trinum, geom, geom + trinum * 3, tags);
                        }
                        else
                        {
                            *ifail = (int)LayerEntryCodes.NOT_ENOUGH_MEMORY;
                        }
                        break;
					}
				#endregion
                case SegmentMesh:
                    break;
            }
            *ifail = 0;
        }

        /// <summary>
        /// Adds a new OpenGL triangle strip.
        /// </summary>
        /// <param name="count">Number of point triplets</param>
        /// <param name="positions">Starting points of the triangle</param>
        /// <param name="normals">Normal coordinates.</param>
        /// <param name="tags">Body tags.</param>
        private unsafe void AddTriangleStrip(int count, double* positions, double* normals, int* tags)
        {
            DRARINIX.OpenGL.gl.Begin(gl.TRIANGLE_STRIP);

            for (int i = 0; i < count; ++i)
			{
                int j = i * 3;
                
                // isPlanar is -1 for a curved face, so every vertex gets its own normal; for a
                // planar face it is 0 until the first normal is sent and then 1, so a plane sends
                // one normal and OpenGL reuses it for all later vertices.
                if (isPlanar <= 0)
				{
                    //Normal for triangles will change lots
					DRARINIX.OpenGL.gl.Normal3f((float)normals[j], (float)normals[j + 1], (float)normals[j + 2]);
                    if (isPlanar == 0)
                        isPlanar = 1;
				}

				DRARINIX.OpenGL.gl.Vertex3f((float)positions[j], (float)positions[j+1], (float)positions[j+2]);
			}

            gl.End();
            
		}

        /// <summary>
        /// Add a new openGL triangle.
        /// </summary>
        /// <param name="positions">the three vertices of the triangle</param>
        /// <param name="normals">the normals of the vertices</param>
        /// <param name="tags">Body tags.</param>
		private unsafe void AddTriangle(double *positions, double *normals,int *tags)
		{
            DRARINIX.OpenGL.gl.Begin(gl.TRIANGLES);
            
            for (int i = 0; i < 3; ++i)
            {
               int j = i * 3;
               if (isPlanar <= 0)
               {
                    DRARINIX.OpenGL.gl.Normal3f((float)normals[j], (float)normals[j + 1], (float)normals[j + 2]);
                    if (isPlanar == 0)
                        isPlanar = 1;
               }
               DRARINIX.OpenGL.gl.Vertex3f((float)positions[j], (float)positions[j+1], (float)positions[j+2]);
			}

            gl.End();            
		}

        /// <summary>
        /// Draws a line segment as an OpenGL line strip, in its own display list when edge tags are wanted.
        /// </summary>
        /// <param name="segtyp">the type of segment</param>
        /// <param name="ntags">the number of tags</param>
        /// <param name="tags">the tags of the segment</param>
        /// <param name="ngeoms">the number of points</param>
        /// <param name="geoms">the geometry values</param>
        /// <param name="nlntp">the number of line type values</param>
        /// <param name="lntp">the line type values</param>
        /// <returns>0</returns>
        private unsafe int CreateLine(int segtyp, int ntags, int *tags, int ngeoms, double *geoms, int nlntp, int *lntp)
    
        {
            // In wireframe, edges and faces modes only render lines are drawn; every other line
            // segment type is dropped here.
            if (tess_type == (int)TessellationType.Wireframe || tess_type == (int)TessellationType.Edges || tess_type==(int)TessellationType.Faces)
            {
                if (segtyp != SegmentRenderLine)
                    return 0;
            }
            // Edge segments whose line type matches GLPS are not drawn again.
            if (*(lntp + 4) == (int)GeometryLineType.GLPS && segtyp == SegmentEdge)
                return 0;

            bool hidden = false;
            float linewidth = 0 ;
            // Hidden and invisible line flags are styled as hidden lines in edges mode.
            switch (*(lntp + 3))
            {
                case (int)GeometryLineFlags.HIDDEN:
                case (int)GeometryLineFlags.INVISIBLE1:
                    hidden = true;
                    break;
                default:
                    break;
            }

            if (tess_type == (int)TessellationType.Edges && segtyp == SegmentRenderLine)
            {
                // With no highlight colour set, hidden lines are grey on a plain background or
                // grey and dotted on the CAD background, and visible lines are black.
                if (edgecolor == null)
                {
                    if (!GeneralSettings.CommonSettings.NeedCADBackGroundColor && hidden != false)
                        OpenGL.gl.Color3f(0.7f, 0.7f, 0.7f);
                    else if (GeneralSettings.CommonSettings.NeedCADBackGroundColor && hidden != false)
                    {
                        OpenGL.gl.LineStipple(1, 0x9249);
                        OpenGL.gl.Enable(gl.LINE_STIPPLE);
                        linewidth = 0.3f;
                        gl.Color3f(51 / 255.0f, 51 / 255.0f, 51 / 255.0f);
                    }
                    else
                    {
                        OpenGL.gl.Disable(gl.LINE_STIPPLE);
                        OpenGL.gl.Color3f(0.0f, 0.0f, 0.0f);
                    }
                }
                else
                {
                    gl.Color3f(edgecolor[0], edgecolor[1], edgecolor[2]);
                }
            }
            else if (tess_type == (int)TessellationType.Wireframe || tess_type == (int)TessellationType.Faces)
            {
                if (segtyp == SegmentRenderLine)//wireframe or faces: plain lines in the edge colour if one is set
                {
                    gl.Disable(gl.LINE_STIPPLE);
                    if (edgecolor != null)
                        gl.Color3f(edgecolor[0], edgecolor[1], edgecolor[2]);
                }
            }
            // Line width is changed only when a hidden-line style set a width, so the current
            // width otherwise stays as it was.
            if (linewidth > 0)
                gl.LineWidth(linewidth);

            // getting physical tag
            if (m_GlPSEdgeTag != null)
            {
                uint tag = (uint)DRARINIX.EnSuiteUIUtility.UniqueIDGenerator.GetUniqueTag();
                m_GlPSEdgeTag(tag, *tags);
                DRARINIX.OpenGL.gl.NewList(tag, gl.COMPILE);//Compile name stack list
            }

			DRARINIX.OpenGL.gl.Begin(gl.LINE_STRIP);

            // The second line-type value gives the node layout, which decides how many doubles
            // geom holds and what they mean.
            switch (*(lntp + 1))//nNodes
            {
                //straight line
                case (int)PK_LAYER_nodes_t.PK_LAYER_nodes_line_c:
                    DRARINIX.OpenGL.gl.Vertex3f((float)(*geoms), (float)(*(geoms + 1)), (float)(*(geoms + 2)));
                    DRARINIX.OpenGL.gl.Vertex3f((float)(*(geoms + 3)), (float)(*(geoms + 4)), (float)(*(geoms + 5)));
                    break;
                //poly line
                case (int)PK_LAYER_nodes_t.PK_LAYER_nodes_poly_c:
                    // For a polyline ngeoms counts points, so the loop walks ngeoms * 3 doubles.
                    for (int i = 0; i < (ngeoms*3); i +=3)
                    {
                        DRARINIX.OpenGL.gl.Vertex3f((float)(*(geoms +i)), (float)(*(geoms + i+1)), (float)(*(geoms + i+2)));
                    }
                    break;

                //full circle
                case (int)PK_LAYER_nodes_t.PK_LAYER_nodes_circle_c:
                {
                        double[] circcentre = new double[3];
                        circcentre[0] = *(geoms);
                        circcentre[1] = *(geoms + 1);
                        circcentre[2] = *(geoms + 2);
                        double[] circnormal = new double[3];
                        circnormal[0] = *(geoms + 3);
                        circnormal[1] = *(geoms + 4);
                        circnormal[2] = *(geoms + 5);
                        // Circle data is centre (3), normal (3), then radius at index 6.
                        double circradius = *(geoms + 6);

                        //circle nodes have no start or end
                        double[] circstart = null;
                        double[] circend = null;
                            
                        GetPointsFromCircle(circcentre, circnormal, circradius, circstart, circend);

			    break;
                }

                // Arc line
                case (int)PK_LAYER_nodes_t.PK_LAYER_nodes_circle_arc_c:
                {
                        double[] arccentre = new double[3];
                        arccentre[0] = *(geoms);
                        arccentre[1] = *(geoms + 1);
                        arccentre[2] = *(geoms + 2);
                        double[] arcnormal = new double[3];
                        arcnormal[0] = *(geoms + 3);
                        arcnormal[1] = *(geoms + 4);
                        arcnormal[2] = *(geoms + 5);
                        // Arc data adds the start point at 7 to 9 and the end point at 10 to 12
                        // after the circle values.
                        double arcradius = *(geoms + 6);
                        double[] arcstart = new double[3];
                        arcstart[0] = *(geoms + 7);
                        arcstart[1] = *(geoms + 8);
                        arcstart[2] = *(geoms + 9);
                        double[] arcend = new double[3];
                        arcend[0] = *(geoms + 10);
                        arcend[1] = *(geoms + 11);
                        arcend[2] = *(geoms + 12);
                        GetPointsFromCircle(arccentre, arcnormal, arcradius, arcstart, arcend);
                }
			break;

                case (int)PK_LAYER_nodes_t.PK_LAYER_nodes_ellipse_c:
                {
                        double[] eccentre = new double[3];
                        eccentre[0] = *(geoms);
                        eccentre[1] = *(geoms + 1);
                        eccentre[2] = *(geoms + 2);
					    double[] majaxis = new double[3];
					    majaxis[0] = *(geoms + 3);
					    majaxis[1] = *(geoms + 4);
					    majaxis[2] = *(geoms + 5);
					    double[] minaxis = new double[3];
					    minaxis[0] = *(geoms + 6);
					    minaxis[1] = *(geoms + 7);
					    minaxis[2] = *(geoms + 8);
					    // Ellipse data is centre, major axis, minor axis as three doubles each,
					    // then the major and minor radius at 9 and 10; an ellipse arc adds start
					    // at 11 to 13 and end at 14 to 16.
					    double majradius = *(geoms + 9);
					    double minradius = *(geoms + 10);

                        GetPointsFromEllipse(eccentre, majaxis, minaxis, majradius, minradius, null, null);
                    break;
                }

                case (int)PK_LAYER_nodes_t.PK_LAYER_nodes_ellipse_arc_c:
                {
                        double[] ecentre = new double[3];
                        ecentre[0] = *(geoms);
                        ecentre[1] = *(geoms + 1);
                        ecentre[2] = *(geoms + 2);
					    double[] emajaxis = new double[3];
					    emajaxis[0] = *(geoms + 3);
					    emajaxis[1] = *(geoms + 4);
					    emajaxis[2] = *(geoms + 5);
					    double[] eminaxis = new double[3];
					    eminaxis[0] = *(geoms + 6);
					    eminaxis[1] = *(geoms + 7);
					    eminaxis[2] = *(geoms + 8);
					    double emajradius = *(geoms + 9);
					    double eminradius = *(geoms + 10);
					    double[] estart = new double[3];
					    estart[0] = *(geoms + 11);
					    estart[1] = *(geoms + 12);
					    estart[2] = *(geoms + 13);
					    double[] eend = new double[3];
					    eend[0] = *(geoms + 14);
					    eend[1] = *(geoms + 15);
					    eend[2] = *(geoms + 16);
    					
				        GetPointsFromEllipse(ecentre, emajaxis, eminaxis, emajradius, eminradius, estart, eend);
						break;
					}

				default: break;
			}

            DRARINIX.OpenGL.gl.End();
            if (m_GlPSEdgeTag != null)
                DRARINIX.OpenGL.gl.EndList();

            // Stippling turned on for hidden lines in edges mode is switched off here so it does
            // not leak into later drawing.
            if (GeneralSettings.CommonSettings.NeedCADBackGroundColor && tess_type == (int)TessellationType.Edges)
                OpenGL.gl.Disable(gl.LINE_STIPPLE);    


			return 0;

		}
		#endregion GO callback functions
        #region Help functions
        /// <summary>
        /// Emits the vertices of a circle, or of a circular arc when start and end are given.
        /// </summary>
        /// <param name="centre">the centre of the circle</param>
        /// <param name="normal">the normal of the circle's plane</param>
        /// <param name="radius">the radius</param>
        /// <param name="start">the start point of the arc, null for a full circle</param>
        /// <param name="end">the end point of the arc, null for a full circle</param>
        public static unsafe void GetPointsFromCircle(double[] centre, double[] normal, double radius, double[] start, double[] end)
        {
            double[] majorAxis = new double[3];
            double[] minorAxis = new double[3];
            // A full circle has no start point to fix the major axis, so any unit vector
            // perpendicular to the normal is used; where the circle starts does not change the
            // drawn shape.
            if (start == null && end == null) // its a full circle
            {
                VECTOR1_t coord;
                coord = new VECTOR1_t();
                VECTOR_t origin = new VECTOR_t(0, 0, 0);                
                VECTOR1_t temp;
                temp = new VECTOR1_t();
                double[] norm = normal;
                norm = DRARINIX.MathUtil.VectorMath.VectorNormalise(norm);
                
                for (int i = 0; i < norm.Length; ++i)
                    coord.coord[i] = norm[i];            
                VECTOR.perpendicular(coord, origin, &temp);
                for (int j = 0; j < 3; ++j)
                    majorAxis[j] = temp.coord[j];
            }
            else // its an arc so get the arbitrary major axis as a vector from the centre point to the start point.
            {
                // For an arc the major axis must point from the centre to the start point so that
                // the start point sits at angle zero in GetPointsFromEllipse.
                majorAxis = DRARINIX.MathUtil.VectorMath.VectorSubtract(start, centre);
                majorAxis = DRARINIX.MathUtil.VectorMath.VectorNormalise(majorAxis);
            }
            minorAxis = DRARINIX.MathUtil.VectorMath.VectorCross(normal, majorAxis);//VectorCross will normalise
            // A circle is drawn as an ellipse whose two radii are equal.
            GetPointsFromEllipse(centre, majorAxis, minorAxis, radius, radius, start, end);
        }

        /// <summary>
        /// Emits the vertices of an ellipse, or of an elliptical arc when start and end are given.
        /// </summary>
        /// <param name="centre">the centre of the ellipse</param>
        /// <param name="majorAxis">the direction of the major axis</param>
        /// <param name="minorAxis">the direction of the minor axis</param>
        /// <param name="majorRadius">the major radius</param>
        /// <param name="minorRadius">the minor radius</param>
        /// <param name="start">the start point of the arc, null for a full ellipse</param>
        /// <param name="end">the end point of the arc, null for a full ellipse</param>
        public static void GetPointsFromEllipse(double[] centre, double[] majorAxis, double[] minorAxis, double majorRadius, double minorRadius, double[] start, double[] end)
		{
            int defaultSeg = 80;

            // store the start and end angle - for a full ellipse start and end angles will be 0 and 2pie.
            double[] angle = new double[2];

		    if(start == null && end == null)// its a full ellipse
			{
				angle[0] = 0;
				angle[1] = 2 * Math.PI;
			}
			else
			{
                double[] pt = new double[3];
                for (int i = 0; i < 2; ++i)
                {
                    // get a vector from the centre point to the start or end point.
                    if (i == 0)
                    {
                        pt = DRARINIX.MathUtil.VectorMath.VectorSubtract(start, centre);
                    }
                    else
                    {
                        pt = DRARINIX.MathUtil.VectorMath.VectorSubtract(end, centre);
                    }
                    // Projecting onto the unit major axis and dividing by the major radius gives
                    // the cosine of the parameter angle; clamping to [-1, 1] keeps rounding error
                    // from making Math.Acos return NaN, e.g. a dot of 1.0000000001 becomes 1.
                    double dotProduct = DRARINIX.MathUtil.VectorMath.VectorDot(pt, majorAxis) / majorRadius;
                    dotProduct = (dotProduct > 1 ? 1 : (dotProduct < -1 ? -1 : dotProduct));
                    angle[i] = Math.Acos(dotProduct);
                    // Acos only yields 0 to pi, so a point on the negative minor-axis side is
                    // mapped to 2pi minus that angle to cover the full turn.
                    if (DRARINIX.MathUtil.VectorMath.VectorDot(pt, minorAxis) < 0)
                        angle[i] = 2 * Math.PI - angle[i];
                    pt.Initialize();
                }
                // The arc always runs from start to end with increasing angle; when end is
                // numerically before start it wraps, e.g. start 5.5 and end 0.5 becomes 0.5 + 2pi,
                // about 6.78.
                if (angle[1] < angle[0])
                    angle[1] += 2 * Math.PI;
			}
                       
            //work out how many segments for this ellipse
            int segs = (int)Math.Floor(((angle[1] - angle[0]) / (2.0 * Math.PI)) * defaultSeg);
            // At least four segments are used so a very short arc still gets several vertices
            // instead of zero or one.
            segs = Math.Max(segs, 4); // 1 segment for each quart
    		
            double[] axis1 = new double[3];
            double[] axis2 = new double[3];
            double[] coord = new double[3];
            Int32 ii;
            // The loop runs segs + 1 times so both the start and the end angle are emitted; for a
            // full ellipse the first and last vertex coincide and close the line strip.
            for (ii = 0; ii <= segs; ii++)
            {
                // Parametric point centre + a*cos(u)*major + b*sin(u)*minor, with u stepping
                // evenly from the start angle to the end angle.
                double  u = angle[0] + (angle[1] - angle[0]) * ii / segs;
                axis1 = DRARINIX.MathUtil.VectorMath.VectorMultiply(majorAxis, majorRadius * Math.Cos(u));
                axis2=DRARINIX.MathUtil.VectorMath.VectorMultiply(minorAxis, minorRadius  * Math.Sin(u));
                
			    coord = DRARINIX.MathUtil.VectorMath.VectorAdd(centre, axis1);
			    coord = DRARINIX.MathUtil.VectorMath.VectorAdd( coord, axis2);

                OpenGL.gl.Vertex3f((float)coord[0], (float)coord[1], (float)coord[2]);

                axis1.Initialize();
                axis2.Initialize();
                coord.Initialize();
			}
            axis1 = null;
            axis2 = null;
            coord = null;		            
		}

        /// <summary>
        /// Passing null restores the grey and black hidden and visible styles in CreateLine; the
        /// array is kept by reference, not copied.
        /// </summary>
        public static void SetEdgeHighLightColor(float[] color)
        {
            edgecolor = color;
        }
        #endregion
	}
}
