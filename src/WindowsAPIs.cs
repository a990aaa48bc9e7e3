/*
 * Thin wrappers over System.IO that pass their arguments straight to the matching File or
 * Directory call for checks, creation, copying and attributes.
 */
namespace InteractiveTutorial
{
	using System.IO;

	internal static class WindowsAPIs
	{
		internal static bool IsFileExist(string sFilePath)
		{
			return File.Exists(sFilePath);
		}

		internal static bool IsDirectoryExist(string sDirectoryPath)
		{
			return Directory.Exists(sDirectoryPath);
		}

		internal static void CreateDirectory(string sDirectoryPath)
		{
			Directory.CreateDirectory(sDirectoryPath);
		}

		/// <summary>
		/// Overwrites an existing destination when bOverwrite is true.
		/// </summary>
		internal static void CopyFile(string sSourceFilePath, string sDestFilePath, bool bOverwrite)
		{
			// With bOverwrite false, an existing destination makes File.Copy throw an IOException.
			File.Copy(sSourceFilePath, sDestFilePath, bOverwrite);
		}

		internal static void SetFileAttributes(string sFilePath, FileAttributes attributes)
		{
			File.SetAttributes(sFilePath, attributes);
		}
	}
}
