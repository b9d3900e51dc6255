using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MetadataExtractor;

namespace MetaDataExtractor
{
    /// <summary>
    /// The EXIF and other metadata of an image file as list rows, read with the MetadataExtractor
    /// package. A missing path, a missing file or a file that is no image (such as an encrypted
    /// photo) gives no rows.
    /// </summary>
    public class ExifReader
    {
        // The tags the short list shows, in this order.
        private static readonly string[] SimpleTagNames = {
            "Make", "Model", "Date/Time Original", "Exposure Time", "F-Number", "ISO Speed Ratings",
            "Focal Length", "Flash", "Image Width", "Image Height", "File Size" };

        private List<Tag> tags = new List<Tag>();

        public ExifReader(string imageFilePath)
        {
            if (imageFilePath == null)
            {
                return;
            }
            try
            {
                foreach (Directory directory in ImageMetadataReader.ReadMetadata(imageFilePath))
                {
                    tags.AddRange(directory.Tags);
                }
            }
            catch
            {
                tags.Clear();
            }
        }

        public List<ExifItem> GetExifItems()
        {
            return tags.Select(t => new ExifItem(t.DirectoryName + " " + t.Name, t.Description)).ToList();
        }

        public List<SimpleExifItem> GetSimpleExifItems()
        {
            List<SimpleExifItem> items = new List<SimpleExifItem>();
            foreach (string name in SimpleTagNames)
            {
                Tag tag = tags.FirstOrDefault(t => t.Name == name);
                if (tag != null)
                {
                    items.Add(new SimpleExifItem(tag.Name, tag.Description));
                }
            }
            return items;
        }
    }

    /// <summary>
    /// A row of Index, Name and Value.
    /// </summary>
    public class ExifItem : ListViewItem
    {
        public ExifItem(string name, string value)
        {
            SubItems.Add(name);
            SubItems.Add(value);
        }

        public void SetItemDataAndBackColor(int index)
        {
            Text = (index + 1).ToString();
            BackColor = (index % 2 == 0) ? Color.White : Color.LightCyan;
        }
    }

    /// <summary>
    /// A row of Name and Value.
    /// </summary>
    public class SimpleExifItem : ListViewItem
    {
        public SimpleExifItem(string name, string value) : base(name)
        {
            SubItems.Add(value);
        }

        public void SetItemDataAndBackColor(int index)
        {
            Tag = index;
            BackColor = (index % 2 == 0) ? Color.White : Color.LightCyan;
        }
    }
}
