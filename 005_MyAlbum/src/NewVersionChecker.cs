/*
 * Checks in the background whether the published version differs from the one this build reports.
 * CheckNewVersion starts a background thread that waits three seconds. The thread then reads the
 * first line served at the configured CurrentVersionURL and compares it with the CurrentVersion
 * setting. A mismatch raises the static NewVersionFoundEvent with the fetched text. The event is
 * raised on that worker thread, so handlers that touch the UI must marshal to it.
 */
using System;
using System.Configuration;
using System.Net;
using System.IO;
using System.Threading;


namespace MyAlbum
{
	/// <summary>
	/// Summary description for NewVersionChecker.
	/// </summary>
	///
	internal class NewVersionChecker
	{
	    public delegate void NewVersionFoundEventHandler(string latestVersion);
        private static NewVersionFoundEventHandler OnNewVersionFound;
    
        public static event NewVersionFoundEventHandler NewVersionFoundEvent
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add    { OnNewVersionFound += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { OnNewVersionFound -= value; }
        }

		public void CheckNewVersion()
		{
			Thread thread = new Thread( new ThreadStart(CheckNewVersionThreadEntry) );
			// A background thread does not keep the program running after its window is closed.
			thread.IsBackground = true;
			thread.Start();
		}

		private void CheckNewVersionThreadEntry()
		{
			Thread.Sleep(3000);

			string latestVersion = null;
			bool bResult = GetLatestVersion(out latestVersion);

			if (bResult)
			{
				string assemblyVersion = AssemblyVersion;
				// The strings are compared for equality, so any difference counts, not only a
				// higher number.
				bool bFoundNewVersion = !assemblyVersion.Equals(latestVersion);
				if (bFoundNewVersion)
				{
                    try
                    {
                        // Exceptions thrown by handlers are caught here, so they do not propagate
                        // out of the thread.
                        if (OnNewVersionFound != null)
                            OnNewVersionFound(latestVersion);
                    }
                    catch {}
				}
			}
		}

		// Get latest version from server
		private bool GetLatestVersion(out string latestVersionText)
		{
			latestVersionText = null;

			Stream stream = null;

			// Any failure, such as a missing URL setting or no network, returns false and leaves
			// the text null; the stream is closed either way.
			try
			{
				WebClient webClient = new WebClient();
				string URL = ConfigurationManager.AppSettings["CurrentVersionURL"];

				stream = webClient.OpenRead(URL);
				StreamReader sr = new StreamReader(stream);
				latestVersionText = sr.ReadLine();

				return true;
			}
			catch
			{
				return false;
			}
			finally
			{
				if (stream != null)
					stream.Close();
			}
		}

		public string AssemblyVersion
		{
			get
			{
				return ConfigurationManager.AppSettings["CurrentVersion"];
			}
		}
	}
}
