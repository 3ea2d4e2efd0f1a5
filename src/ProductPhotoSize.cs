/*
 * Photo size classes; ProductPhotoSizeConverter gives each one a pixel width and height.
 */
namespace Melnotro.SupplyChain.Views
{
    public enum ProductPhotoSize
    {
        L,
        M,
        S
    }
}
