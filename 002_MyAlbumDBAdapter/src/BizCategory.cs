/*
 * A named, numbered group of albums, stored through DBManager.Instance(). Update acts as
 * insert-or-update depending on whether the category has an OID yet. The SeqNo and Topic setters
 * call Update, so changing either one on a category that is not yet stored inserts it.
 */
using System.Collections;
using System.Drawing;

namespace MyAlbum.DBAdapter
{
	/// <summary>
	/// Summary description for BizCategory.
	/// </summary>
	public class BizCategory: BizObject
	{
		private int seqNo;
		private string topic;
		//Class variables and methods
		#region ClassMethods
		public static ArrayList GetCategories()
		{
			return DBManager.Instance().GetCategories();
		}
		public static int GetCategoriesCount()
		{
			return DBManager.Instance().GetCategoriesCount();
		}

		public static void DeleteAll()
		{
			DBManager.Instance().DeleteAllCategories();
		}
		#endregion

		public BizCategory()
		{
			// Placeholder values kept until the category is inserted; the insert then replaces
			// seqNo with the stored one.
			seqNo = 1;
			topic = "no name";
		}
		public BizCategory(long oid, int seqNo, string topic):
			base(oid)
		{
			this.topic = topic;
			this.seqNo = seqNo;
		}

		public int SeqNo
		{
			get { return seqNo; }
			set
			{ 
				this.seqNo = value;
				// On an unsaved category the value set here is overwritten: Update inserts the
				// category and copies the SeqNo returned by the insert.
				Update();
			}
		}

		public string Topic
		{
			get{return topic;}
			set
			{
				topic = value;
				Update();
			}
		}
		public override string ToString()
		{
			return topic;
		}

		#region InstanceMethods

		public void Insert()
		{
			// Inserts by topic without checking OID, so calling this on a stored category inserts
			// it again.
			BizCategory bc = DBManager.Instance().Insert(this.Topic);
			OID = bc.OID;
			this.seqNo = bc.SeqNo;
		}

		public void Delete()
		{
			DBManager.Instance().Delete(this);
		}

		public void Update()
		{
			DBManager manager = DBManager.Instance();
			// An OID of zero or less means the category is not stored yet.
			if (OID > 0)
				manager.Update(this);
			else
			{
				BizCategory c = manager.Insert(this.Topic);
				this.seqNo = c.SeqNo;
				OID = c.OID;
			}
		}

		public BizAlbum AddAlbum(string title, Image image)
		{
			return BizAlbum.AddAlbum(OID,title,image);
		}

		public ArrayList GetAlbums()
		{
			return BizAlbum.GetAlbums(OID);
		}

		public int GetAlbumsCount()
		{
			return BizAlbum.GetAlbumsCount(OID);
		}
		#endregion
	}
}
