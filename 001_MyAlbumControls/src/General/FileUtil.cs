/*
 * Recognises image files by their extension and collects the full paths of the image files in one
 * folder, turning any exception into a false or empty result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;

namespace MyAlbum.Controls.General
{
	public static class FileUtil
	{
		public static bool IsDirectory(string fileName)
		{
			try
			{
				FileAttributes attr = File.GetAttributes(fileName);
				// True only when the Directory bit is set; a path that does not exist throws and
				// so ends as false.
				return ((attr & FileAttributes.Directory)==FileAttributes.Directory);
			}
			catch
			{
				return false;
			}
		}
		/// <summary>
		/// 是否为可选择的图片
		/// </summary>
		/// <param name="fileName">文件名</param>
		/// <returns>是否为图片文件</returns>
		public static bool IsImageFileName(string fileName)
		{
			try
			{
				if(IsDirectory(fileName))
					return false;
				// The match is a case-insensitive suffix test, so photo.JPG counts but
				// photo.jpg.bak does not.
				string [] sExts=new string[10] {".bmp",".jpg",".jpeg",".png",
					".gif",".tif",".tiff",".wmf",".ico",".emf"};
				foreach(string s in sExts)
				{
					if(fileName.EndsWith(s,true,CultureInfo.CurrentCulture))
						return true;
				}
				return false;
			}
			catch
			{
				return false;
			}
		}
		
		public static List<string> GetImageFileNames(string folderName)
		{
			List<string> list=new List<string>();
			try
			{
				DirectoryInfo theFolder=new DirectoryInfo(folderName);
				FileInfo[] files=theFolder.GetFiles();
				// In name order, as Windows lists them; Mono gives the directory's own order.
				Array.Sort(files,delegate(FileInfo a,FileInfo b){return StringComparer.OrdinalIgnoreCase.Compare(a.Name,b.Name);});
				foreach(FileInfo info in files)
				{
					if(!IsDirectory(info.FullName)&&IsImageFileName(info.FullName))
						list.Add(info.FullName);
				}
			}
			catch
			{
				
			}
			// If the folder cannot be read, the list is returned empty.
			return list;
		}
		
	}
}
