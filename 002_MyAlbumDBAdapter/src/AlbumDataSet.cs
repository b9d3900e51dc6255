/*
 * Defines typed tables and rows for four album database tables in a generic way. Each table hands
 * TypedTable alternating column name and type pairs. TypedTable adds those columns and makes the
 * DataTable create its own row subclass for every new row. Each row class reads its columns by
 * name and casts them. Text columns go through Text, so a NULL reads as null. Every other column
 * is cast directly, so reading a NULL in a column such as locked or takenDate throws
 * InvalidCastException.
 */
using System;
using System.Data;

namespace MyAlbum.DBAdapter
{
    /// <summary>
    /// Typed DataSet of the album database: one typed table and row class per table, filled by
    /// the table adapters in AlbumDataSetTableAdapters.
    /// </summary>
    public class AlbumDataSet : DataSet
    {
        public class CategoryDataTable : TypedTable<CategoryRow>
        {
            /// <summary>
            /// Pairs are name then type, and their order is the column order: OID, seqNo, topic.
            /// </summary>
            public CategoryDataTable() : base("Category", "OID", typeof(long), "seqNo", typeof(int), "topic", typeof(string)) { }
        }

        public class AlbumDataTable : TypedTable<AlbumRow>
        {
            public AlbumDataTable() : base("Album", "OID", typeof(long), "seqNo", typeof(int), "title", typeof(string),
                "imageData", typeof(byte[]), "locked", typeof(bool), "showInScreenSaver", typeof(bool), "categoryOID", typeof(long)) { }
        }

        public class PhotoDataTable : TypedTable<PhotoRow>
        {
            /// <summary>
            /// Besides its own columns, each photo row carries the owning album's OID and title and
            /// the category's OID and topic.
            /// </summary>
            public PhotoDataTable() : base("Photo", "OID", typeof(long), "seqNo", typeof(int), "title", typeof(string),
                "description", typeof(string), "takenDate", typeof(DateTime), "thumbnailImageData", typeof(byte[]),
                "albumOID", typeof(long), "albumTitle", typeof(string), "categoryOID", typeof(long), "categoryTopic", typeof(string)) { }
        }

        public class SystemSettingDataTable : TypedTable<SystemSettingRow>
        {
            public SystemSettingDataTable() : base("SystemSetting", "OID", typeof(long), "id", typeof(string), "value", typeof(string)) { }
        }

        public class CategoryRow : TypedRow
        {
            internal CategoryRow(DataRowBuilder rb) : base(rb) { }
            /// <summary>
            /// Unboxing casts must match the declared column type exactly, so OID must stay
            /// typeof(long) in the table constructor.
            /// </summary>
            public long OID { get { return (long)this["OID"]; } }
            public int seqNo { get { return (int)this["seqNo"]; } }
            public string topic { get { return Text("topic"); } }
        }

        public class AlbumRow : TypedRow
        {
            internal AlbumRow(DataRowBuilder rb) : base(rb) { }
            public long OID { get { return (long)this["OID"]; } }
            public int seqNo { get { return (int)this["seqNo"]; } }
            public string title { get { return Text("title"); } }
            /// <summary>
            /// A NULL image throws here, unlike a NULL text column.
            /// </summary>
            public byte[] imageData { get { return (byte[])this["imageData"]; } }
            public bool locked { get { return (bool)this["locked"]; } }
            public bool showInScreenSaver { get { return (bool)this["showInScreenSaver"]; } }
            public long categoryOID { get { return (long)this["categoryOID"]; } }
        }

        public class PhotoRow : TypedRow
        {
            internal PhotoRow(DataRowBuilder rb) : base(rb) { }
            public long OID { get { return (long)this["OID"]; } }
            public int seqNo { get { return (int)this["seqNo"]; } }
            public string title { get { return Text("title"); } }
            public string description { get { return Text("description"); } }
            public DateTime takenDate { get { return (DateTime)this["takenDate"]; } }
            public byte[] thumbnailImageData { get { return (byte[])this["thumbnailImageData"]; } }
            public long albumOID { get { return (long)this["albumOID"]; } }
            public string albumTitle { get { return Text("albumTitle"); } }
            public long categoryOID { get { return (long)this["categoryOID"]; } }
            public string categoryTopic { get { return Text("categoryTopic"); } }
        }

        public class SystemSettingRow : TypedRow
        {
            internal SystemSettingRow(DataRowBuilder rb) : base(rb) { }
            public long OID { get { return (long)this["OID"]; } }
            public string id { get { return Text("id"); } }
            public string value { get { return Text("value"); } }
        }

        public abstract class TypedRow : DataRow
        {
            protected TypedRow(DataRowBuilder rb) : base(rb) { }

            // A NULL text column reads as null instead of throwing.
            protected string Text(string column)
            {
                // IsNull is true for DBNull, so only a stored NULL maps to null; an empty string
                // is returned as is.
                return IsNull(column) ? null : (string)this[column];
            }
        }

        public abstract class TypedTable<TRow> : DataTable where TRow : TypedRow
        {
            /// <summary>
            /// The columns array must alternate string and Type. An odd count throws
            /// IndexOutOfRangeException at columns[i + 1]. Example: ("OID", typeof(long), "seqNo",
            /// typeof(int)) adds OID at i = 0 and seqNo at i = 2.
            /// </summary>
            protected TypedTable(string name, params object[] columns) : base(name)
            {
                for (int i = 0; i < columns.Length; i += 2)
                {
                    Columns.Add((string)columns[i], (Type)columns[i + 1]);
                }
            }

            /// <summary>
            /// Tells the DataTable that its rows are of type TRow, not plain DataRow.
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(TRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                // NonPublic binding is needed because every row constructor is internal. A TRow
                // without a constructor taking a DataRowBuilder fails here on the first new row.
                return (DataRow)Activator.CreateInstance(typeof(TRow),
                    System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic,
                    null, new object[] { builder }, null);
            }
        }
    }
}
