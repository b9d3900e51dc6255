/*
 * Wraps one database album record as a document object whose photo files live in a folder named
 * "Album" plus its id, inside the parent category's folder. Edits go to the record and then raise
 * AlbumChanged so views can refresh. A locked album keeps its photo files encrypted with the
 * shared encrypted-file extension, so adding, copying, encrypting and decrypting photos all
 * convert files to match the lock state. EncryptPhotoes and DecryptPhotoes start a worker thread
 * and then block the caller on a modal progress form, which the worker updates and finally closes
 * through CloseProgressForm.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Threading;

using MyAlbum.DBAdapter;
using MyAlbum.Controls;
using System.Drawing;
using MyAlbum.UI;
using System.Windows.Forms;

namespace MyAlbum.Document
{
	/// <summary>
	/// 앨범을 다루는 클래스
	/// </summary>
	public class Album: ModelObject, IAlbum
	{
		private Category _parentCategory;
		/// <summary>
		/// Database record that every property reads and writes through; this class adds
		/// file-system and event behaviour on top of it.
		/// </summary>
		private BizAlbum _bizAlbum;
		public event AlbumChangedHandler AlbumChanged;
		/// <summary>
		/// Shared between the UI thread that shows it and the worker thread that reports progress
		/// and closes it; replaced on each encrypt or decrypt run.
		/// </summary>
		private ProgressForm progressForm;

		public Album(Category parent, BizAlbum bizAlbum )
		{
			_parentCategory = parent;
			_bizAlbum = bizAlbum;		
			// A no-op subscriber means raising AlbumChanged directly never meets a null delegate,
			// even before any view subscribes.
			this.AlbumChanged += new AlbumChangedHandler( NullAlbumChangedHandler);

			// The folder is only created when AlbumDir resolves, so an album with a negative id or
			// a category without a folder gets none.
			string dirName = AlbumDir;
			if(dirName != null) {
				DirectoryInfo dir = new DirectoryInfo( dirName );
				if( !dir.Exists ) {
					dir.Create();
				}
			} 
		}

		public long OID {
			get {
				return _bizAlbum.OID;
			}		
		}
		
		public int PhotoesCount {
			get {
				return _bizAlbum.PhotoesCount;
			}
		}
		
		public int SeqNo {
			set {
				_bizAlbum.SeqNo = value;
			}
			get {
				return _bizAlbum.SeqNo;
			}

		}

		public string Title {
			set {
				_bizAlbum.Title = value;
				AlbumChanged( AlbumChangedItem.AllChanged );
			}
			get {
				return _bizAlbum.Title;
			}
		}

		public Image AlbumImage {
			set{
				_bizAlbum.AlbumImage = value;
				AlbumChanged( AlbumChangedItem.ImageChanged);
			}
			get {
				return _bizAlbum.AlbumImage;
			}
		}	

		public bool Locked {
			set{
				// Locking always clears the screen-saver flag, even when the album was already
				// locked.
				if( value == true ){ // 잠그면 스크린 세이버에서 보여주지 않는다.
					_bizAlbum.ShowAtScreenSaver = false;
				}

				// The record changes and the event fires only on a real transition, so setting the
				// same value twice raises nothing.
				if( (_bizAlbum.Locked == true && value == false) ||
					(_bizAlbum.Locked == false && value == true) ){
					_bizAlbum.Locked = value;
					AlbumChanged( AlbumChangedItem.LockChanged );
				}
			}
			get {
				return _bizAlbum.Locked;
			}
		}

		public bool ShowAtScreenSaver {
			set{
				// A locked album cannot be shown in the screen saver, so the requested value is
				// ignored; the event fires in every case.
				if( _bizAlbum.Locked == true ){
					_bizAlbum.ShowAtScreenSaver = false;
				}else{
					_bizAlbum.ShowAtScreenSaver = value;
				}
				AlbumChanged( AlbumChangedItem.ShowAtScreenSaverChanged );
			}
			get {
				return _bizAlbum.ShowAtScreenSaver;
			}
		}

		public string AlbumDir {
			get {
				// Example: id 7 under category folder C:\Cat gives C:\Cat\Album7; a negative id or
				// a null category folder gives null.
				if( OID > -1 ){
					string categoryDir = _parentCategory.CategoryDir;
					if( categoryDir != null ){
						return Path.Combine(categoryDir, "Album" + OID);
					}
				}
				return null;
			}
		}

		public string CategoryTopic {
			get {
				return _parentCategory.Topic;
			}
		}

		private void NullAlbumChangedHandler( AlbumChangedItem changedItem)
		{
		}
		
		/// <summary>
		/// 앨범에 사진을 추가한다.
		/// </summary>
		/// <param name="title">사진 이름</param>
		/// <param name="description">사진 설명</param>
		/// <param name="takenDateTime">찍은 날짜</param>
		/// <param name="thumbnailImage">사진 썸네일 이미지</param>
		/// <param name="pictureFileName">사진 파일명</param>
		/// <returns>데이터 베이스와 연결된 사진 객체를 반환</returns>
		public Photo AddPhoto(string title, string description, 
			DateTime takenDateTime, Image thumbnailImage, string pictureFileName)
		{
			// The record is created first because the new Photo derives its file path from it;
			// with a null file name only the record and thumbnail are added.
			BizPhoto bizPhoto = _bizAlbum.AddPhoto( title, description,
										takenDateTime, thumbnailImage);
			Photo newPhoto = new Photo(this, bizPhoto);

			if( pictureFileName != null ){
				if( this.Locked ){ // 앨범이 잠겨 있으면 암호화 하여 저장한다.
					string encryptedFileFullName = newPhoto.ImageFileFullPath;
					// For a locked album the stored name must end with the encrypted extension,
					// appended here when missing.
					if(!encryptedFileFullName.EndsWith(
						MyAlbumMain.EncryptedFileNameExt)){
						encryptedFileFullName += MyAlbumMain.EncryptedFileNameExt;
					}

					// A source already encrypted is copied byte for byte rather than encrypted a
					// second time.
					if(!pictureFileName.EndsWith(MyAlbumMain.EncryptedFileNameExt)){
						// 원본이 암호화 화일이 아니면 암호화 한다.
						Util.EncryptFile(pictureFileName,encryptedFileFullName);
					}else{
						// 원본이 암호화 화일이면 복사한다.
						string destFile = newPhoto.ImageFileFullPath;
						FileInfo newImage = new FileInfo(pictureFileName);
						newImage.CopyTo(encryptedFileFullName, true);
					}
				}else{
					string destFile = newPhoto.ImageFileFullPath;
					FileInfo newImage = new FileInfo(pictureFileName);
					newImage.CopyTo(destFile, true);	
					// Setting exactly Archive replaces whatever attributes came with the copy,
					// such as read-only.
					File.SetAttributes(destFile, FileAttributes.Archive);
				}
			}
			AlbumChanged( AlbumChangedItem.AllChanged );
			return newPhoto;
		}

		/// <summary>
		/// 앨범에 사진을 추가한다.
		/// </summary>
		/// <param name="photoI">추가할 사진 정보</param>
		/// <returns>데이터 베이스와 연결된 사진 객체를 반환</returns>
		public IPhoto AddPhoto( IPhoto photoI )
		{
			// Only Photo instances are accepted; any other IPhoto implementation throws an invalid
			// cast here.
			Photo photo = (Photo)photoI;

			BizPhoto bizPhoto = _bizAlbum.AddPhoto( photo.Title, 
							photo.Description,
							photo.TakenDateTime, photo.Thumbnail );

			Photo newPhoto = new Photo(this, bizPhoto);

			try{
				string srcImagePath = photo.ImageFileFullPath;
				string destImagePath = newPhoto.ImageFileFullPath;

				FileInfo srcFile = new FileInfo(srcImagePath);
				FileInfo destFile = new FileInfo(destImagePath);

				// The copy is converted to this album's lock state: encrypted into a locked album,
				// decrypted into an unlocked one, and copied unchanged when already in the right
				// form.
				if( Locked ){
					if( srcFile.Extension != MyAlbumMain.EncryptedFileNameExt ){
						if( destFile.Extension != MyAlbumMain.EncryptedFileNameExt ){
							destImagePath += MyAlbumMain.EncryptedFileNameExt;
						}
						Util.EncryptFile(srcImagePath, destImagePath);
					}else{
						// CopyTo without overwrite throws if the destination exists; the catch
						// below absorbs that.
						srcFile.CopyTo(destImagePath);
					}
				}else{
					if( srcFile.Extension == MyAlbumMain.EncryptedFileNameExt  ){
						Util.DecryptFile( srcImagePath, destImagePath);
					}else {
						srcFile.CopyTo(destImagePath);
					}
				}
			}catch{
			}

			AlbumChanged( AlbumChangedItem.AllChanged );
			return newPhoto;
		}
		
		/// <summary>
		/// 사용자가 앨범을 선택할 수 있는지를 검사한다.
		/// </summary>
		/// <returns>사용자가 앨범을 선택할 수 있으면 true 아니면 false를 반환</returns>
		public bool CanSelect()
		{
			if(this.Locked == false)
				return true;
			// A locked album is selectable only after login, and this may show the login dialog.
			return MyAlbumMain.Instance().Logined;
		}

		/// <summary>
		/// 앨범 안의 지정한 사진을 삭제한다.
		/// </summary>
		/// <param name="photoI">삭제할 사진</param>
		public void DeletePhoto(IPhoto photoI)
		{
			Photo photo = (Photo)photoI;
			photo.Delete();

			AlbumChanged( AlbumChangedItem.AllChanged );
		}

		/// <summary>
		/// 데이터 베이스에서 사진을 로드 한다.
		/// </summary>
		/// <returns>데이터 베이스와 연결된 사진 객체 목록 반환</returns>
		public ArrayList LoadPhotoes() 
		{
			// Each record is wrapped in a Photo tied to this album, keeping the database order.
			List<BizPhoto> photoList = _bizAlbum.GetPhotoes();
			ArrayList docPhotoList = new ArrayList(photoList.Count);

			IEnumerator ie = photoList.GetEnumerator();
			while(ie.MoveNext()) {
				BizPhoto bizPhoto = (BizPhoto)ie.Current;
				Photo photo = new Photo(this, bizPhoto);
				docPhotoList.Add(photo);
			}
			return docPhotoList;
		}

		/// <summary>
		/// 앨범 객체와 디렉토리을 삭제한다.
		/// </summary>
		public void Delete()
		{
			// The record goes first; the folder and every file in it are then removed recursively
			// if present.
			_bizAlbum.Delete();
			string dir = AlbumDir;
            if (dir != null)
            {
                DirectoryInfo thisDir = new DirectoryInfo(dir);
                if (thisDir.Exists)
                {
                    thisDir.Delete(true);
                }
            }
		}

	/// <summary>
	/// 앨범을 다른 카테고리 안으로 옮긴다.
	/// </summary>
	/// <param name="newCategory">옮겨진 카테고리 객체</param>
		public void MoveTo(Category newCategory)
		{
			// Categories are compared by reference; moving into the current category does nothing.
			if(_parentCategory != newCategory){// 같은 카테고리가 아닌 경우
				string oldAlbumDir = AlbumDir;
				if(oldAlbumDir != null) {
					DirectoryInfo thisDir = new DirectoryInfo( oldAlbumDir);
					// When the old folder is missing nothing moves, neither the record nor the
					// parent.
					if( thisDir.Exists ) {
						_bizAlbum.MoveTo(newCategory.GetBizCategory());
						// The parent must change before AlbumDir is read again so it yields the
						// folder under the new category.
						_parentCategory = newCategory; // 부모 카테고리를 변경
						string newAlbumDir = AlbumDir;
						thisDir.MoveTo( newAlbumDir);
					}
				}
			}
		}
	
		/// <summary>
		/// 앨범 안에 포함된 사진을 암호화 한다.
		/// </summary>
		public void EncryptPhotoes()
		{
			progressForm = new ProgressForm();
			progressForm.Text = 
				UILocalization.GetConfigString("Alubm.Lock.Title");
			// The worker starts before the dialog opens; ShowDialog then blocks until the worker
			// closes the form.
			System.Threading.Thread t = new Thread( 
				new ThreadStart(EncryptPhotoesThread));
			t.Start();
			progressForm.ShowDialog(MyAlbumMain.Instance().AlbumFormView); 
		}

		/// <summary>
		/// 앨범 안에 포함된 사진을 복호화 한다.
		/// </summary>
		public void DecryptPhotoes()
		{
			progressForm = new ProgressForm();
			progressForm.Text = UILocalization.GetConfigString("Alubm.Unlock.Title");
			System.Threading.Thread t = new Thread( 
					new ThreadStart(DecryptPhotoesThread));
			t.Start();
			progressForm.ShowDialog(MyAlbumMain.Instance().AlbumFormView); 
		}

		/// <summary>
		/// 프로그래스 폼을 닫는다.
		/// </summary>
		private void CloseProgressForm()
		{	
			// Called from the worker thread, so it re-enters itself on the form's UI thread
			// through Invoke and only then closes.
			if (progressForm.InvokeRequired){
				ProgressForm.CloseProgressFormCallback callback = 
					new ProgressForm.CloseProgressFormCallback(CloseProgressForm);
				progressForm.Invoke( callback,new object[]{} );
				return;
			}
			progressForm.Close();
		}

		private void EncryptPhotoesThread()
		{
			DirectoryInfo albumDir = new DirectoryInfo(this.AlbumDir);
			FileInfo[] fileList = albumDir.GetFiles();
			for(int i=0; i<fileList.Length; i++){
				// Files already ending in the encrypted extension are skipped; others are
				// encrypted to name plus extension and the plain file deleted.
				if(fileList[i].Extension != MyAlbumMain.EncryptedFileNameExt ){
					try{
					Util.EncryptFile(fileList[i].FullName, 
						fileList[i].FullName+MyAlbumMain.EncryptedFileNameExt); 
					fileList[i].Delete();
					}catch{
					}
				}
				// Integer percent after each file: with 3 files it reports 33, 66, 100; an empty
				// folder skips the loop and goes straight to 100.
				progressForm.SetProgress(100 * (i+1)/fileList.Length);
			}
			progressForm.SetProgress(100);			
			CloseProgressForm();
		}

		private void DecryptPhotoesThread()
		{
			DirectoryInfo albumDir = new DirectoryInfo(this.AlbumDir);
			FileInfo[] fileList = 
				albumDir.GetFiles("*"+MyAlbumMain.EncryptedFileNameExt);

			for(int i=0; i<fileList.Length; i++){
				try{
					string encryptedFileName = fileList[i].FullName;
					// Drops the last four characters, the length of the extension: "a.jpg.cry"
					// becomes "a.jpg".
					string decryptedFileName = encryptedFileName.
                        Substring(0, encryptedFileName.Length - 4);
					Util.DecryptFile(encryptedFileName, decryptedFileName);
					fileList[i].Delete();
				}catch{
				}
				// A file that fails to decrypt is left in place and progress still advances.
				progressForm.SetProgress(100 * (i+1)/fileList.Length);
			}
			progressForm.SetProgress(100);
			CloseProgressForm();
		}
	}
}
