/*
 * Declares an image list control that sets image width and height and holds its images in
 * ListImages.
 */
using DraviVex;

namespace RalvoVex
{
    public interface ICntImageList : IControl
    {
        int ImageWidth { get; set; }
        int ImageHeight { get; set; }
        ICntImageListImageCollection ListImages { get; }
    }
}
