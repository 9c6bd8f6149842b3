/*
 * Path utilities built on System.IO.Path. Combine joins parts while special-casing drive prefixes
 * and leading backslashes. The validity checks split a path at its last directory separator and
 * test the directory part against the invalid path characters and the name part against the
 * invalid file-name characters.
 */
using System;
using System.IO;
using Common.Logging;

namespace Common.Framework
{
	[Serializable]
	public class PathHelper
	{
		/// <summary>
		/// Combines two strings into a path.
		/// </summary>
		/// <param name="pathParts">
		/// The starting drive or root directory parts
		/// </param>
		public static string Combine(params string[] pathParts)
		{
			string currentPath = string.Empty;
			foreach (string pathPart in pathParts)
			{
				// After a drive root such as "C:\", a part starting with "\" is appended and every
				// doubled backslash in the whole path is collapsed, so "C:\" plus "\temp" gives
				// "C:\temp".
				if (currentPath.EndsWith(":\\"))
				{
					if (!pathPart.StartsWith("\\")) currentPath += pathPart;
					else currentPath = (currentPath + pathPart).Replace(@"\\", @"\");
				}
				else if (pathPart.EndsWith(":"))
					currentPath = currentPath + pathPart + Path.DirectorySeparatorChar;
				else
				{
					string accumulatedPathPart = pathPart;
					// Leading backslashes are stripped once a path exists, because Path.Combine
					// returns the second part alone when that part is rooted. A first part keeps
					// its leading backslash.
					while (!string.IsNullOrEmpty(currentPath) && accumulatedPathPart.StartsWith(@"\"))
						accumulatedPathPart = accumulatedPathPart.Remove(0, 1);
					currentPath = Path.Combine(currentPath, accumulatedPathPart);
				}
			}
			return currentPath;
		}

		public static bool IsValidDirectoryPath(string path)
		{
			if (string.IsNullOrEmpty(path) || path.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
				return false;

			return true;
		}

		public static bool IsValidFileName(string fileName)
		{
			return !IsInvalidFileNamePortionOfPath(fileName);
		}

		public static bool IsValidFilePath(string path)
		{
			if (string.IsNullOrEmpty(path) ||
				IsInvalidDirectoryPortionOfPath(path) ||
				IsInvalidFileNamePortionOfPath(path))
				return false;

			return true;
		}

		private static bool IsInvalidDirectoryPortionOfPath(string path)
		{
			// For "a\b\c.txt" the directory portion tested is "a\b"; a path with no separator has
			// no directory portion and passes this check.
			int lastDirectorySeparatorIndex = path.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
			if (lastDirectorySeparatorIndex >= 0 &&
				path.Substring(0, lastDirectorySeparatorIndex).IndexOfAny(System.IO.Path.GetInvalidPathChars()) >= 0)
				return true;
			return false;
		}

		private static bool IsInvalidFileNamePortionOfPath(string path)
		{
			int lastDirectorySeparatorIndex = path.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
			if (lastDirectorySeparatorIndex >= 0)
				path = path.Substring(lastDirectorySeparatorIndex + 1);
			if (path.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) >= 0)
				return true;

			return false;
		}
	}
}
