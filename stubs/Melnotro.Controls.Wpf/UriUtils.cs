// Stands in for the maker's Melnotro.Controls.Wpf assembly, which this project cannot have.
using System.Diagnostics;

namespace Melnotro.Controls.Wpf
{
    public static class UriUtils
    {
        /// <summary>
        /// Opens the address in the default browser; does nothing for an empty address.
        /// </summary>
        public static void NavigateUrl(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return;
            }

            Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
        }
    }
}
