/*
 * A named setting value whose Value setter saves at once through DBManager.Instance() once the
 * setting has an OID of zero or more.
 */
namespace MyAlbum.DBAdapter
{
	/// <summary>
	/// Summary description for BizSystemSetting.
	/// </summary>
	public class BizSystemSetting:BizObject
	{
		private string id;
		private string value;

		public BizSystemSetting()
		{
			id = null;
			value = null;
		}
		
		public BizSystemSetting(long oid, string anId, string aValue)
		{
			// Assigns OID through the property, without calling the base(oid) constructor the
			// other business classes use.
			OID = oid;
			id = anId;
			value = aValue;
		}

		public string ID
		{
			get	{	return id;}
			// Changing the ID is not saved; only the Value setter writes to the database.
			set	{	id = value;}
		}

		public string Value
		{
			get	{	return this.value;}
			set
			{
				this.value = value;
				if (OID >= 0)
				{
					DBManager.Instance().Update(this);
				}
			}
		}

		public void Delete()
		{
			DBManager.Instance().Delete(this);
		}

	}
}
