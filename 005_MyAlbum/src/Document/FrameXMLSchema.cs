/*
 * Holds a single table named "frame", which the dataset always contains from construction on. The
 * table has three string columns and then five short columns. Each frameRow property casts its
 * column directly, so reading a NULL value throws rather than returning a default.
 */
using System;
using System.Data;

namespace BZ.Document
{
    /// <summary>
    /// Typed DataSet of the photo frame catalogue (photoFrame.xml): one row per frame or mask.
    /// </summary>
    public class FrameXMLSchema : DataSet
    {
        /// <summary>
        /// Created in the field initializer, so the frame property never returns null, even before
        /// the constructor body runs.
        /// </summary>
        private frameDataTable tableframe = new frameDataTable();

        public FrameXMLSchema()
        {
            // Registering the table makes it part of the dataset, so dataset-wide operations on
            // the dataset reach it.
            Tables.Add(tableframe);
        }

        public frameDataTable frame
        {
            get { return tableframe; }
        }

        public class frameDataTable : DataTable
        {
            public frameDataTable() : base("frame")
            {
                // The file and category names are strings; their order here fixes the column
                // order.
                foreach (string name in new[] { "frameFileName", "thumbnailFileName", "category" })
                {
                    Columns.Add(name, typeof(string));
                }
                // The page index and the four border thicknesses are shorts, so a stored value
                // must fit in -32768..32767.
                foreach (string name in new[] { "pageIndex", "topThickness", "bottomThickness", "leftThickness", "rightThickness" })
                {
                    Columns.Add(name, typeof(short));
                }
            }

            protected override Type GetRowType()
            {
                return typeof(frameRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                // A direct call works here because frameRow's constructor is internal to this
                // assembly.
                return new frameRow(builder);
            }
        }

        public class frameRow : DataRow
        {
            internal frameRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string frameFileName { get { return (string)this["frameFileName"]; } }
            public string thumbnailFileName { get { return (string)this["thumbnailFileName"]; } }
            public string category { get { return (string)this["category"]; } }
            public short pageIndex { get { return (short)this["pageIndex"]; } }
            public short topThickness { get { return (short)this["topThickness"]; } }
            public short bottomThickness { get { return (short)this["bottomThickness"]; } }
            public short leftThickness { get { return (short)this["leftThickness"]; } }
            public short rightThickness { get { return (short)this["rightThickness"]; } }
        }
    }
}
