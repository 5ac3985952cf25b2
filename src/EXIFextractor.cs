/*
 * Opens an image once in the constructor and copies each ASCII property whose tag number is in the
 * static tag table into a dictionary keyed by tag name. It then closes the file, and the indexer
 * answers lookups from that dictionary alone.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;

namespace PhotosTool.EXIF
{
    /// <summary>
    /// 读取照片的EXIF信息，按标签名取值
    /// </summary>
    public class EXIFextractor
    {
        //标签号与标签名
        private static readonly Dictionary<int, string> tagNames = new Dictionary<int, string>
        {
            { 0x0132, "Date Time" }
        };

        private readonly Dictionary<string, string> values = new Dictionary<string, string>();

        /// <param name="fileName">照片路径</param>
        /// <param name="separator">窗体传入空串，未用</param>
        /// <param name="format">窗体传入空串，未用</param>
        public EXIFextractor(string fileName, string separator, string format)
        {
            //读完即关闭文件，调用方随后要移动或删除它
            using (Image img = Image.FromFile(fileName))
            {
                foreach (PropertyItem item in img.PropertyItems)
                {
                    string name;
                    // Type 2 marks an ASCII-valued property item in GDI+. Other types and tags
                    // missing from tagNames are skipped, so only the date tag is kept.
                    if (item.Type == 2 && tagNames.TryGetValue(item.Id, out name))
                    {
                        // EXIF ASCII values end in a NUL byte, which is trimmed here. A repeated
                        // tag overwrites the earlier value.
                        values[name] = Encoding.ASCII.GetString(item.Value).TrimEnd('\0');
                    }
                }
            }
        }

        /// <summary>
        /// 标签的值，照片没有该标签时为null
        /// </summary>
        public object this[string name]
        {
            get
            {
                string value;
                return values.TryGetValue(name, out value) ? value : null;
            }
        }
    }
}
