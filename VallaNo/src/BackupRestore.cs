using System;
using System.Linq;
using System.IO;
namespace VallaNo
{
    public class BackupRestore
    {
        /// <summary>
        /// This property gets/sets the error messages that are encountered while operating the Backup and Restore process
        /// </summary>
        string Error;
        public string CommandError
        {
            get { return Error; }
            set { Error = value; }
        }
        /// <summary>
        /// This property gets/sets the location of the folder used to store your Database
        /// </summary>
        string _folderpath;
        /// <summary>
        /// This function performs the backup process on the database file
        /// </summary>
        /// <param name="rrror">This output parameter is set to the Error msg if an error occurrs</param>
        public void BackUpDB(out string rrror)
        {
            string _fileName, CurrentPath;
            CurrentPath = Environment.CurrentDirectory; // Current Working directory.
            Error = null; // Clears the message of an earlier call
            try
            {
                string[] _checkdb;
                _checkdb = Directory.GetFiles(CurrentPath, "*.mdb"); // Retrieves the list of Microsoft Access 2003 files from the current working directory
                // Listing the backup folder before copying means a missing folder throws
                // DirectoryNotFoundException here, so no file is copied into a partial location.
                Directory.GetFiles(_folderpath, "*.mdb"); // Retrieves the list of Microsoft Access 2003 files from the folder your Db resides in
                // Only .mdb files in the working directory are copied. Backup files with no
                // counterpart in the working directory are left as they are.
                foreach (string str in _checkdb)
                {
                    _fileName = Path.GetFileName(str); // Creates the name of the file
                    // Passing true overwrites a backup of the same name. A locked or read-only
                    // target throws an IOException or UnauthorizedAccessException, which is not
                    // caught here.
                    File.Copy(System.IO.Path.Combine(CurrentPath, _fileName), System.IO.Path.Combine(_folderpath, _fileName), true); // Overwrites the target file with the latest version from the source
                }

            }

            catch (System.IO.DirectoryNotFoundException targeterror) // error that occurrs if the target folder cannot be found
            {
                Error = targeterror.ToString(); // Converts the error into a string and sets it to the Error variable
            }
            rrror = Error; // Sets the rrror variable to the value of Error 
        }
        /// <summary>
        /// This function performs the restoration process on the database file
        /// </summary>
        /// <param name="rrror">This output parameter is set to the Error msg if an error occurrs</param>
        public void RestoreDB(out string rrror)
        {
            string _fileName, CurrentPath;
            CurrentPath = Environment.CurrentDirectory;  // Current Working directory.
            Error = null; // Clears the message of an earlier call
            try
            {
                string[] _folder;
                Directory.GetFiles(CurrentPath, "*.mdb"); // Retrieves the list of Microsoft Access 2003 files from the current working directory
                // This listing drives the restore. A missing backup folder fails here before any
                // working file is touched.
                _folder = Directory.GetFiles(_folderpath, "*.mdb"); // Retrieves the list of Microsoft Access 2003 files from the folder your Db resides in

                foreach (string str in _folder)
                {
                    _fileName = Path.GetFileName(str); // Creates the name of the file
                    // Working-directory files with the same name are overwritten without any
                    // prompt.
                    File.Copy(System.IO.Path.Combine(_folderpath, _fileName), System.IO.Path.Combine(CurrentPath, _fileName), true); // Overwrites the target file with the latest version from the source
                }

            }

            catch (System.IO.DirectoryNotFoundException targeterror) // error that occurrs if the target folder cannot be found
            {
                Error = targeterror.ToString(); // Converts the error into a string and sets it to the Error variable
            }
            rrror = Error; // Sets the rrror variable to the value of Error 
        }

        /// <returns> Gets/sets the value of _folderpath</returns>
        public string FolderPath
        {
            get { return _folderpath; }
            set { _folderpath = value; }
        }
       
    }
}
