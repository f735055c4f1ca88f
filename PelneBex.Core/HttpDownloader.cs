using System;
using System.IO;
using System.Net;

namespace PelneBex.Core
{
	public interface IDownloader
	{
		delegate void DownloadProgressEventHandler(IDownloader sender, DownloadProgressEventArgs e);

		event DownloadProgressEventHandler ProgressChanged;

		void Download();

		void Cancel();
	}

	public class DownloadProgressEventArgs : EventArgs
	{
		public DownloadProgressEventArgs(int bytesProgress, int bytesMaximum)
		{
			BytesProgress = bytesProgress;
			BytesMaximum = bytesMaximum;
		}

		public int BytesProgress { get; }

		public int BytesMaximum { get; }
	}

	/// <summary>
	/// Thrown when the proxy answers 407 and wants credentials.
	/// </summary>
	public class ProxyRequiredWebException : WebException
	{
		/// <summary>
		/// Keeps the inner message, status and response, so callers that catch WebException still
		/// see them.
		/// </summary>
		public ProxyRequiredWebException(WebException inner)
			: base(inner.Message, inner, inner.Status, inner.Response)
		{
		}
	}

	/// <summary>
	/// Downloads one url into a file, synchronously, raising ProgressChanged as it goes; Cancel,
	/// called from a ProgressChanged handler, stops it and removes the partial file.
	/// </summary>
	public class HttpDownloader : IDownloader
	{
		private readonly string _url;
		private readonly string _fileName;
		private readonly IWebProxy _proxy;
		private bool _cancelled;

		public event IDownloader.DownloadProgressEventHandler ProgressChanged;

		public HttpDownloader(string url, string fileName)
			: this(url, fileName, WebRequest.DefaultWebProxy)
		{
		}

		public HttpDownloader(string url, string fileName, WebProxy proxy)
			: this(url, fileName, (IWebProxy)proxy)
		{
		}

		private HttpDownloader(string url, string fileName, IWebProxy proxy)
		{
			_url = url;
			_fileName = fileName;
			_proxy = proxy;
		}

		public void Cancel()
		{
			_cancelled = true;
		}

		public void Download()
		{
			// Reset so the same downloader can run again after a cancel.
			_cancelled = false;
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(_url);
			request.Proxy = _proxy;
			try
			{
				using (WebResponse response = request.GetResponse())
				using (Stream input = response.GetResponseStream())
				using (FileStream output = File.Create(_fileName))
				{
					// ContentLength is -1 when the server sends no length, so handlers must not
					// treat total as a size.
					int total = (int)response.ContentLength;
					int done = 0;
					byte[] buffer = new byte[8192];
					OnProgressChanged(0, total);
					int read;
					// The flag is checked before each read, so a cancel takes effect once the
					// current buffer is written.
					while (!_cancelled && (read = input.Read(buffer, 0, buffer.Length)) > 0)
					{
						output.Write(buffer, 0, read);
						done += read;
						OnProgressChanged(done, total);
					}
				}
			}
			catch (WebException ex)
			{
				HttpWebResponse response = ex.Response as HttpWebResponse;
				// Only a 407 is wrapped. Every other error is rethrown unchanged.
				if (response != null && response.StatusCode == HttpStatusCode.ProxyAuthenticationRequired)
					throw new ProxyRequiredWebException(ex);
				throw;
			}
			// Runs after the using blocks have closed the file, since an open file cannot be
			// deleted.
			if (_cancelled)
				File.Delete(_fileName);
		}

		protected virtual void OnProgressChanged(int bytesProgress, int bytesMaximum)
		{
			if (ProgressChanged != null)
				ProgressChanged(this, new DownloadProgressEventArgs(bytesProgress, bytesMaximum));
		}
	}
}
