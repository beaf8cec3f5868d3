/*
 * Tally of a file clean-up action: how many folders and files were searched, deleted and left,
 * plus a list of (folder, file count) pairs. The + operator merges two tallies so results from
 * several folders can be added together.
 */
using System;
using System.Collections.Generic;

namespace CloudFaxToolkit.WebApi.Common
{
	public class FileActionResultInfo
	{
		public int CountFoldersSearched = 0;
		public int CountFoldersDeleted = 0;
		public int CountFilesSearched = 0;
		public int CountFilesDeleted = 0;

		/// <summary>
		/// Each pair holds a folder string and a count. Merging concatenates these lists and does
		/// not combine entries for the same folder.
		/// </summary>
		public List<Tuple<string, int>> FolderFileCounts = new List<Tuple<string, int>>();
		public int CountFoldersRemaining = 0;
		public int CountFilesRemaining = 0;

		public FileActionResultInfo() { }
		/// <summary>
		/// The new object gets a's entries followed by b's.
		/// </summary>
		internal FileActionResultInfo(int CountFoldersSearched, int CountFoldersDeleted, int CountFilesSearched, int CountFilesDeleted, int CountFoldersRemaining, int CountFilesRemaining, List<Tuple<string, int>> a, List<Tuple<string, int>> b)
		{
			this.CountFoldersSearched = CountFoldersSearched;
			this.CountFoldersDeleted = CountFoldersDeleted;
			this.CountFilesSearched = CountFilesSearched;
			this.CountFilesDeleted = CountFilesDeleted;

			this.CountFoldersRemaining = CountFoldersRemaining;
			this.CountFilesRemaining = CountFilesRemaining;

			this.FolderFileCounts.AddRange(a);
			this.FolderFileCounts.AddRange(b);
		}

		/// <summary>
		/// If one operand is null, the other operand itself is returned, not a copy. If both are
		/// null, a fresh empty tally is returned. For example, files searched 3 plus 2 gives 5, and
		/// the lists are joined in order a then b.
		/// </summary>
		public static FileActionResultInfo operator +(FileActionResultInfo a, FileActionResultInfo b)
		{
			if (a == null && b == null)
				return new FileActionResultInfo();
			else
			if (a == null)
				return b;
			else
			if (b == null)
				return a;

			return new FileActionResultInfo(
				a.CountFoldersSearched + b.CountFoldersSearched,
				a.CountFoldersDeleted + b.CountFoldersDeleted,
				a.CountFilesSearched + b.CountFilesSearched,
				a.CountFilesDeleted + b.CountFilesDeleted,
				a.CountFoldersRemaining + b.CountFoldersRemaining,
				a.CountFilesRemaining + b.CountFilesRemaining,
				a.FolderFileCounts,
				b.FolderFileCounts
			);
		}

	}
}
