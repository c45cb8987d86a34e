// Stand-in for DevExpress.XtraEditors.ImageEditor (DevExpress WinForms, not served): the image editor's parts, with no editing of their own.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.ImageEditor {
    public interface IGraphicCommand {
        void Execute(ImageEditorControl editor);
    }

    public abstract class BaseCachedGraphicOperation {
        public abstract Image Apply(Image input);
    }

    public class CropGraphicOperationCommand : IGraphicCommand {
        public void Execute(ImageEditorControl editor) { }
    }

    public class ImageEditorControl : XtraUserControl {
        public PictureEdit pictureEdit { get; } = new PictureEdit();
        public Image GetResultImage() => pictureEdit.Image;
        public event EventHandler Save;
    }

    public class ImageEditorDialogForm : XtraForm { }
}
