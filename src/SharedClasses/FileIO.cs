/*
 * Static file helpers: existence checks, file size, an ASCII read of a byte range, and an ASCII
 * append that creates missing folders.
 */
using System;
using System.IO;

namespace SharedClasses
{
	public class FileIO
	{
		/// <summary>
		/// Returns true when the folder is absent or was deleted with its contents, and false if
		/// deletion threw.
		/// </summary>
		public static bool DeleteDirectory(String URI)
		{
			try
			{
				if(!DirectoryExists(URI))
				{
					return true;
				}
				Directory.Delete(URI, true);
				return true;
			}
			catch(Exception)
			{
				return false;
			}
		}

		public static bool DirectoryExists(String URI)
		{
			return Directory.Exists(URI);
		}
		public static bool FileExists(String URI)
		{
			return File.Exists(URI);
		}
		public static long fileSize(string fileName)
		{
			FileInfo fileInfo = new FileInfo(fileName);
			return fileInfo.Length;
		}
		public static string readFile(string fileName, int offset, int count)
		{
			byte[] myValue = new byte[count];
			FileStream fsmyValue = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read, 8, true);
			fsmyValue.Position = offset;
			fsmyValue.Read(myValue, 0, count);
			fsmyValue.Close();
			// Bytes past the end of the file stay zero and are stripped, so asking for 100 bytes
			// with 40 left returns 40 characters.
			string retVal = System.Text.Encoding.ASCII.GetString(myValue).Replace("\x0", "");
			return retVal;
		}
		public static void writeFile(string fileName, string data)
		{
			//Make sure directory exists
			string directory = fileName.Substring(0, Math.Max(0, fileName.LastIndexOfAny(new char[] {'\\', '/'})));
			if(directory != "" && !Directory.Exists(directory))
			{
				Directory.CreateDirectory(directory);
			}
			// Append mode creates the file if needed and adds to its end; characters outside ASCII
			// are written as question marks.
			FileStream fsWrite = new FileStream(fileName, FileMode.Append, FileAccess.Write,   FileShare.ReadWrite, 8, true);
			fsWrite.Write(System.Text.Encoding.ASCII.GetBytes(data),0,System.Text.Encoding.ASCII.GetByteCount(data));
			fsWrite.Close();
		}
	}
}
