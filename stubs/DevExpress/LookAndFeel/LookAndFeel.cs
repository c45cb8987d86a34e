// Stand-in for DevExpress.LookAndFeel (DevExpress WinForms, not served): a plain look-and-feel model holding what the project sets and reads back.
using System;
using DevExpress.Skins;

namespace DevExpress.LookAndFeel {
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, Skin }

    public class UserLookAndFeel : ISkinProvider {
        public UserLookAndFeel() { }
        public UserLookAndFeel(object ownerControl) { OwnerControl = ownerControl; }
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();
        public object OwnerControl { get; }
        public LookAndFeelStyle Style { get; set; } = LookAndFeelStyle.Skin;
        public bool UseDefaultLookAndFeel { get; set; } = true;
        public string SkinName { get; set; }
        public string ActiveSvgPaletteName { get; set; }
        public event EventHandler StyleChanged;

        public void SetSkinStyle(string skinName) {
            SkinName = skinName;
            StyleChanged?.Invoke(this, EventArgs.Empty);
        }
        public void UpdateStyleSettings() { }
    }
}

// The project imports this namespace without naming a type from it; an internal marker makes it exist.
namespace DevExpress.LookAndFeel.Helpers { internal static class NamespaceMarker { } }
