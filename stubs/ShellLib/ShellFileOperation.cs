// Stand-in for the shell's file operation wrapper (ShellLib.ShellFileOperation, over the Windows
// SHFileOperation call): moves the source folders to the destination paths with System.IO.
using System;
using System.IO;

namespace ShellLib
{
    public class ShellFileOperation
    {
        public enum FileOperations
        {
            FO_MOVE = 1
        }

        public FileOperations Operation;
        public IntPtr OwnerWindow;
        public string[] SourceFiles;
        public string[] DestFiles;

        public bool DoOperation()
        {
            for (int i = 0; i < SourceFiles.Length; i++)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(DestFiles[i])));
                Directory.Move(SourceFiles[i], DestFiles[i]);
            }
            return true;
        }
    }
}
