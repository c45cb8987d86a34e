// Stand-in for DevExpress.XtraWaitForm (DevExpress WinForms, not served): the progress panel as a plain control holding its texts.
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraWaitForm {
    public class ProgressPanel : Control {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDescription { get; } = new AppearanceObject();
        public string Caption { get; set; }
        public string Description { get; set; }
    }
}
