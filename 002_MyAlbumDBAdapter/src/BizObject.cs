/*
 * Holds the numeric object identifier for business objects, which defaults to -1 when no
 * identifier is given.
 */
namespace MyAlbum.DBAdapter
{
    public class BizObject
    {
        private long oid;

        public BizObject() 
        {
            oid = -1;
        }

        public BizObject(long oid)
        {
            this.oid = oid;
        }

        public long OID
        {
            set { oid = value; }
            get { return oid; }
        }
    }
}
