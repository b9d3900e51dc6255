/*
 * Adds a batch of image files to an album while a modal progress dialog is shown. AddFiles2Album
 * stores the destination control, its thumbnail list and the file names in fields. It then starts
 * a worker thread on StartAddFiles2Album and blocks in ShowDialog. For each file the worker builds
 * a thumbnail and a photo record and reports a percentage. At the end it closes the dialog through
 * CloseProgressForm, which moves the close onto the UI thread; closing the dialog is what returns
 * control to the caller.
 */
using System.Windows.Forms;
using System.Threading;
using System.IO;
using MyAlbum.Controls;
using MyAlbum.Document;
using MyAlbum.UI;


namespace MyAlbum
{
	/// <summary>
	/// Summary description for AddImageFiles2AlbumCmd.
	/// </summary>
	internal class AddImageFiles2AlbumCmd
	{
		private ProgressForm		progressForm = new ProgressForm();
		
		// 복사해야 하는 파일들
		private System.Array			srcFileNames;
		// 복사될 앨범
		private AlbumControl		dstAlbumControl;
		// 복사될 앨범안의 썸네일
		private ThumbnailList		dstThumbnailList;


		public void AddFiles2Album(IWin32Window parent, AlbumControl albumControl, ThumbnailList thumbnailList, System.Array fileNames)
		{
			progressForm.Text = UILocalization.GetConfigString("Alubm.AddPhoto.Progress.Text");

			this.dstAlbumControl	= albumControl;
			this.dstThumbnailList	= thumbnailList;
			this.srcFileNames			= fileNames;

			// The three fields must be set before the thread starts, because the worker reads them
			// with no other handoff.
			Thread thread = new Thread( new ThreadStart(StartAddFiles2Album) );
			thread.Start();

			progressForm.ShowDialog(parent);
		}

		private void CloseProgressForm()
		{
			// When called from the worker thread, this re-enters itself on the dialog's UI thread
			// through Invoke, and that second call closes the form.
			if (progressForm.InvokeRequired)
			{
				ProgressForm.CloseProgressFormCallback closePF = new ProgressForm.CloseProgressFormCallback(CloseProgressForm);
				progressForm.Invoke(closePF, new object[]{});
				return;
			}

			progressForm.Close();
		}

        private void StartAddFiles2Album()
		{
			// Counting starts at 1 so the last file reports 100; with 3 files the steps are 33, 66
			// and 100. With no files the loop never divides, and only the final 100 is sent.
			int nImageIndex    = 1;

			int totalFiles = srcFileNames.Length;
			int progressValue;

			Album dstAlbum = (Album)dstAlbumControl.AlbumModel;
			foreach(object srcFileNameObj in srcFileNames)
			{
				string srcPath = srcFileNameObj as string;

				// A failure on one file is swallowed and that file is skipped, but progress still
				// advances for it.
				try
				{
                    FileInfo fileInfo = new FileInfo(srcPath);

                    Thumbnail newThumbnail = new Thumbnail();
                    newThumbnail.Text = Path.GetFileNameWithoutExtension(fileInfo.FullName);
                    newThumbnail.ImageFileFullPath = fileInfo.FullName;
                    newThumbnail.ParentAlbum = dstAlbumControl;
                    newThumbnail.Selected = false;
                    newThumbnail.SetThumbnail();

                    newThumbnail.UseCheckBox = false;
                    dstThumbnailList.Add(newThumbnail);

                    Photo photo = dstAlbum.AddPhoto(newThumbnail.Text, newThumbnail.ImageHeaderInfo, newThumbnail.TakenDateTime, newThumbnail.ThumbnailImage, newThumbnail.ImageFileFullPath);
                    newThumbnail.PhotoModel = photo;
				}
				catch (System.Exception)
				{
				}

				progressValue = (nImageIndex * 100) / totalFiles;
				progressForm.SetProgress(progressValue);

				nImageIndex ++;
			}

			progressForm.SetProgress(100);

			CloseProgressForm();
		}

	}
}
