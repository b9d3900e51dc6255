/*
 * Represents one photo in an album by wrapping its database record and locating its image file on
 * disk. Metadata properties pass straight through to the record. Only SeqNo and Title changes
 * raise OnPhotoChanged, and only while a switch shared by all photos is on. The file path comes
 * from the album directory, the record's OID and whether the album is locked. Picture, Delete and
 * MoveTo all go through that path, encrypting or decrypting the file when it moves between locked
 * and unlocked albums.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;

using MyAlbum.DBAdapter;
using MyAlbum.Controls;

namespace MyAlbum.Document
{
	public class Photo : ModelObject, IPhoto
	{
		/// <summary>
		/// Static, so it mutes change events for every photo at once rather than for one instance.
		/// </summary>
		private static bool s_enableOnPhotoChangedEvent = true;

		private MyAlbum.DBAdapter.BizPhoto _bizPhoto;
		private Album _parentAlbum;

		private PhotoChangedHandler photoChangedHandler;

		public Photo(Album parent, BizPhoto bizPhoto)
		{
			_parentAlbum	= parent;
			_bizPhoto		= bizPhoto;

			// An empty handler keeps the delegate non-null, so FiringOnPhotoChangedEvent can call
			// it directly.
			photoChangedHandler += new PhotoChangedHandler(NullPhotoChangedHandler);
		}

		//===========================================================
		//		public static method
		//===========================================================
		public static bool EnableOnPhotoChangedEvent
		{
			get
			{
				return s_enableOnPhotoChangedEvent;
			}
			set
			{
				s_enableOnPhotoChangedEvent = value;
			}
		}

		//===========================================================
		//		public method
		//===========================================================

		public bool EnablePhotoChangedEvent
		{
			// Writes the shared static flag, so turning events off through one photo turns them
			// off for all photos.
			set
			{
				EnableOnPhotoChangedEvent = value;
			}
		}

		public long AlbumOID
		{
			get
			{
				return this._bizPhoto.AlbumOID;
			}
		}

		public long OID
		{
			get
			{
				return this._bizPhoto.OID;
			}
		}

		public int SeqNo
		{
			get
			{
				return this._bizPhoto.SeqNo;
			}
			set 
			{
				this._bizPhoto.SeqNo = value;
				FiringOnPhotoChangedEvent(PhotoChangedItem.SeqNo);
			}
		}

		public string Title
		{
			get
			{
				return this._bizPhoto.Title;
			}
			set 
			{
				this._bizPhoto.Title = value;
				FiringOnPhotoChangedEvent(PhotoChangedItem.Title);
			}
		}

		public string Description
		{
			get
			{
				return this._bizPhoto.Description;
			}
			set
			{
				this._bizPhoto.Description = value;
			}
		}

		public DateTime TakenDateTime
		{
			get
			{
				return this._bizPhoto.TakenDateTime;
			}
			set
			{
				this._bizPhoto.TakenDateTime = value;
			}
		}

		public Image Thumbnail
		{
			get
			{
				return this._bizPhoto.Thumbnail;
			}
			set
			{
				this._bizPhoto.Thumbnail = value;
			}
		}

		public Image Picture
		{
			get 
			{
				FileInfo picFileInfo = new FileInfo(this.ImageFileFullPath);
				if (!picFileInfo.Exists)
					return null;

				// The extension decides how the file is read: encrypted files are decoded by Util,
				// and any failure there yields null.
				if (picFileInfo.Extension == MyAlbumMain.EncryptedFileNameExt)
				{
					// It's encrypted photo file

					try
					{
						return Util.ImageFromEncryptedFile(picFileInfo.FullName);
					}
					catch
					{
						return null;
					}
				}

				// It's normal photo file

				FileStream fileStream = null;

				try
				{
					// The image is read from a copy in memory, which stays open for as long as the
					// image lives; the file itself is closed below.
					fileStream = picFileInfo.Open(FileMode.Open);
					MemoryStream memoryStream = new MemoryStream();
					fileStream.CopyTo(memoryStream);
					Image img = Image.FromStream(memoryStream);

					// Read the EXIF property items while the stream is still open.
					PropertyItem[] propArr = img.PropertyItems;
					return img;
				}
				catch
				{
					return null;
				}
				finally
				{
					if (fileStream != null)
						fileStream.Close();
				}
			}

			set
			{
				string filename = this.ImageFileFullPath;

				if (filename == null)
					return;

				if ( !filename.EndsWith(MyAlbumMain.EncryptedFileNameExt) )
				{
					// unencrypted image file
					Util.WriteImageLossless(value, filename);
				}
				else
				{
					// encrypted image file
					string tempFilename = filename + ".temp";
					// The image is written plainly to a sibling temp file, encrypted into the
					// target name, and the temp file is then removed.
					Util.WriteImageLossless(value, tempFilename);

					Util.EncryptFile(tempFilename, filename);
					FileInfo tempFileInfo = new FileInfo(tempFilename);
					tempFileInfo.Delete();
				}
			}
		}

		public string ImageFileFullPath
		{
			get
			{
				string albumDir = this._parentAlbum.AlbumDir;

				// Example: OID 42 gives Photo42.jpg in the album directory. With no directory or a
				// negative OID there is no path, and null is returned.
				if (albumDir != null && this.OID > -1)
				{
					string normalFilePath = Path.Combine(albumDir, "Photo" + this.OID + @".jpg");
					string encryptedFilePath = normalFilePath + MyAlbumMain.EncryptedFileNameExt;
					
					// && binds tighter than ||, so the encrypted name is chosen when the album is
					// locked or when an encrypted file already exists.
					if (this._parentAlbum != null && this._parentAlbum.Locked || File.Exists(encryptedFilePath) ) 
					{
						// The encrypted file keeps the normal file name plus the encrypted extension,
						// so it can easily be told apart from a normal file.
						return encryptedFilePath;
					}
					else
					{
						return normalFilePath;
					}
				}
				return null;
			}
		}

		public event PhotoChangedHandler OnPhotoChanged 
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add    { this.photoChangedHandler += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { this.photoChangedHandler -= value; }
		}

		//===========================================================
		//		internal method
		//===========================================================

		private void NullPhotoChangedHandler(PhotoChangedItem changedItem)
		{
		}

		public void Delete()
		{
			// The database record is removed first, then the image file if one exists at the
			// computed path.
			this._bizPhoto.Delete();

			string fileName = this.ImageFileFullPath;	
			if (fileName != null)
			{
				FileInfo fileInfo = new FileInfo(fileName);
				if (fileInfo.Exists)
					fileInfo.Delete();
			}
		}

		public void MoveTo(Album newAlbum)
		{
			// The parent is switched only when the file exists, so a photo with no file on disk
			// stays with its old album.
			if (this._parentAlbum != newAlbum)
			{
				string fileName = this.ImageFileFullPath;	
				if (fileName != null)
				{
					FileInfo fileInfo = new FileInfo(fileName);
					if (fileInfo.Exists)
					{
						_parentAlbum = newAlbum;
						// Reading the path again after the parent is switched gives the
						// destination name for the new album's directory and lock state.
						string newFileName = this.ImageFileFullPath;
						// Between a locked and an unlocked album the file is encrypted or decrypted.
						if (newFileName.EndsWith(MyAlbumMain.EncryptedFileNameExt) == fileName.EndsWith(MyAlbumMain.EncryptedFileNameExt))
							fileInfo.MoveTo(newFileName);
						else
						{
							// When the two lock states differ, the file is encrypted or decrypted
							// into the new name and the old file is deleted.
							if (newFileName.EndsWith(MyAlbumMain.EncryptedFileNameExt))
								Util.EncryptFile(fileName, newFileName);
							else
								Util.DecryptFile(fileName, newFileName);
							fileInfo.Delete();
						}
					}
				}
			}
		}

		private void FiringOnPhotoChangedEvent(PhotoChangedItem changedItem)
		{
			// While the shared flag is off, changes still reach the record but no handler is told.
			if (s_enableOnPhotoChangedEvent)
				photoChangedHandler(changedItem);
		}
	}
}
