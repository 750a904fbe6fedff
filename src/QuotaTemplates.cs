/*
 * Reads the two template workbooks embedded under SplitExcel.Templates as byte arrays. Each
 * property read copies the resource into a new array, and a resource name that isn't there throws,
 * because the stream comes back null.
 */
using System.IO;

namespace SplitExcel
{
    /// <summary>The two blank template workbooks, embedded from Templates/.</summary>
    public static class QuotaTemplates
    {
        public static byte[] cusQutaTpl { get { return Read("cusQutaTpl.xls"); } }

        public static byte[] cusQutaTpl2 { get { return Read("cusQutaTpl2.xls"); } }

        private static byte[] Read(string name)
        {
            using (Stream stream = typeof(QuotaTemplates).Assembly.GetManifestResourceStream("SplitExcel.Templates." + name))
            using (MemoryStream bytes = new MemoryStream())
            {
                stream.CopyTo(bytes);
                return bytes.ToArray();
            }
        }
    }
}
