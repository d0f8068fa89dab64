/*
 * Reads an image resource for the screen's DPI: the image under the key from the work item's resource data manager
 * (resource set named by resourceName), drawn at the requested size scaled from 96 DPI to the screen's; null where the
 * resource holds no image. Written from its callers (071's tooltip, 002's settings pages, 058's mask configuration).
 */
namespace Torderel.PeldeRel.Interface.Common
{
    using System.Drawing;
    using Torderel.Framework.ResourceDataModel;
    using Torderel.Framework.Windows.Forms;
    using Torderel.Framework.WorkItemModel;

    public static class DpiHelper
    {
        public static Image GetResourceImage(string key, string resourceName, WorkItem workItem, int width, int height)
        {
            var image = workItem?.Services.Get<IResourceDataManager>()?.Get<Image>(key, resourceName);
            if (image == null)
            {
                return null;
            }

            return new Bitmap(image, new Size(width.GetScaledValue(), height.GetScaledValue()));
        }
    }
}
