/*
 * The program's resources (its Resource.resx is not in the repo): DummyStamp, the image written in place of a stamp
 * whose own image can't be stored (a framed white field, DummyStamp.png embedded beside this file).
 */
namespace ExportDocuments
{
    internal static class Resource
    {
        internal static System.Drawing.Bitmap DummyStamp
        {
            get
            {
                using (var stream = typeof(Resource).Assembly.GetManifestResourceStream("ExportDocuments.DummyStamp.png"))
                {
                    return new System.Drawing.Bitmap(new System.Drawing.Bitmap(stream));
                }
            }
        }
    }
}
