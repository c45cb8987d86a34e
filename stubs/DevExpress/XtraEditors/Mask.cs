// Stand-in for DevExpress.XtraEditors.Mask (DevExpress WinForms, not served): mask settings as plain values.
using System;
using System.Collections.Generic;

namespace DevExpress.XtraEditors.Mask {
    public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple, TimeSpan, Custom }

    public class MaskProperties {
        public MaskType MaskType { get; set; }
        public string EditMask { get; set; } = string.Empty;
        public bool UseMaskAsDisplayFormat { get; set; }
    }

    public class MaskSettings {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public void Set(string name, object value) => values[name] = value;
        public object Get(string name) => values.TryGetValue(name, out var value) ? value : null;
        public MaskSettings Configured { get; private set; }

        /// <summary>
        /// Only stored: no editor here masks typed input, as DevExpress editors do.
        /// </summary>
        public T Configure<T>(Action<T> configure) where T : MaskSettings, new() {
            var settings = new T();
            configure?.Invoke(settings);
            Configured = settings;
            return settings;
        }

        public class DateTime : MaskSettings {
            public char PromptChar { get; set; }
            public string MaskExpression { get; set; }
        }
    }
}
