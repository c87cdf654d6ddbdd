/*
 * Prepares a text output file: the constructor makes sure the directory exists and leaves an empty
 * file at DirectoryPath and FileName joined by a backslash, and FileTextWriter later replaces that
 * file's contents with a StringBuilder's text.
 */
using System.Text;
using System.IO;

namespace SwitcherPro.BehaviorDebug
{
    public class FileManager
    {
        private string _directoryPath;

        private string _fileName;

        private string _filePath;

        public string DirectoryPath 
        { get 
            { return _directoryPath; } 
        }

        public string FileName
        {
            get 
            { return _fileName; }
        }

        private TextWriter txtWrite;

        public FileManager(string directoryPath, string fileName)
        {
            this._directoryPath = directoryPath;

            this._fileName = fileName;

            // The directory has to exist before FileCreator makes the file inside it, so these two
            // calls must stay in this order.
            DirectoryCreator();

            FileCreator();


        }

        private void SetFilePath()
        {
            this._filePath = string.Format("{0}\\{1}",this.DirectoryPath ,this.FileName);
        }

        private void DirectoryCreator()
        {
            if (!Directory.Exists(this.DirectoryPath))
            {
                Directory.CreateDirectory(this.DirectoryPath);
            }
        }

        private void FileCreator()
        {
            this.SetFilePath();

            FileInfo fileinfo = new FileInfo(this._filePath);

            // An existing file is deleted and recreated empty, and the create stream is closed at
            // once so the file is not held open.
            if (fileinfo.Exists)
            {
                fileinfo.Delete();
            }

            FileStream tempStream = fileinfo.Create();
            tempStream.Close();
        }

        public void FileTextWriter(StringBuilder sb)
        {
            // A StreamWriter opened on a path overwrites the file, so each call replaces what the
            // file held.
            this.txtWrite = new StreamWriter(this._filePath);
            this.txtWrite.WriteLine(sb.ToString());
            this.txtWrite.Flush();
            this.txtWrite.Dispose();
            this.txtWrite.Close();
        }
    }
}
