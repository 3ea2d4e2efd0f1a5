// Stands in for the maker's Melnotro.Controls.Wpf assembly, which this project cannot have.
using System;
using System.Collections.Generic;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Melnotro.Controls.Wpf
{
    public static class CachedImages
    {
        private static readonly Dictionary<Uri, BitmapImage> images = new Dictionary<Uri, BitmapImage>();

        /// <summary>
        /// The image at the address, downloaded once and kept; <paramref name="loaded"/> is called when its download completes.
        /// </summary>
        public static ImageSource FromUrlAsync(Uri uri, Action loaded)
        {
            if (uri == null)
            {
                return null;
            }

            lock (images)
            {
                if (!images.TryGetValue(uri, out var image))
                {
                    image = new BitmapImage();
                    image.BeginInit();
                    image.UriSource = uri;
                    image.EndInit();
                    images.Add(uri, image);
                }

                if (image.IsDownloading)
                {
                    image.DownloadCompleted += (sender, e) => loaded();
                }

                return image;
            }
        }
    }
}
