/*
 * Contract for an iOS background downloader. Starting a download returns a numeric id, and the
 * status queries, cancel and removal calls take that id. Extended interfaces add header-only
 * downloads and suspend/resume.
 */
using System;

namespace Zenmetor.Platform
{
	[Flags]
	public enum DownloadState
	{
		/// <summary>
		/// NotExist is -1, so the default value 0 of a DownloadState is Running, not NotExist.
		/// </summary>
		NotExist = -1,
		Running = 0,
		Suspended = 1,
		Canceling = 2,
		Completed = 3,
	}

	public interface IIOSDownloader
	{
		uint DownloadFileToPath(string url, string path);
		uint[] GetAllActiveDownloadIdentifiers();
		uint[] GetActiveDownloadIdentifiersFor(string url, string path);
		bool RemoveDownload(uint id);
		long GetDownloadProgressForFile(uint id);
		long GetDownloadSizeForFile(uint id);
		DownloadState GetDownloadStateForFile(uint id);
		int GetDownloadStatusCodeForFile(uint id);
		string GetDownloadErrorForFile(uint id);
		string GetDownloadHeaderFieldForFile(uint id, string fieldName);
		void CancelDownloadingFile(uint id);
	}

	public interface IIOSDownloaderWithCheck : IIOSDownloader
	{
		uint DownloadHeaders(string url);
	}

	public interface IIOSPausableDownloader : IIOSDownloader
	{
		void SuspendDownloadingFile(uint id);
		void ResumeDownloadingFile(uint id);
	}
}
