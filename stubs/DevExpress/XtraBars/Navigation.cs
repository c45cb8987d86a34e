// Stand-in for DevExpress.XtraBars.Navigation and .Alerter (DevExpress WinForms, not served): plain types holding what the project reads back.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;

namespace DevExpress.XtraBars.Navigation {
    public class AccordionControl : Control {
        public AccordionControl() { Elements = new AccordionControlElementCollection(null); }

        public AccordionControlElementCollection Elements { get; }
        public object Images { get; set; }
        public ToolTipController ToolTipController { get; set; }
        public ScrollBarMode ScrollBarMode { get; set; }
        public AccordionOptionsMinimizing OptionsMinimizing { get; } = new AccordionOptionsMinimizing();

        /// <summary>
        /// Nothing in this stub raises ElementClick, whereas DevExpress raises it when the user
        /// clicks an accordion element.
        /// </summary>
        public event ElementClickEventHandler ElementClick;
    }

    public class AccordionOptionsMinimizing {
        public DefaultBoolean AllowMinimizeMode { get; set; }
    }

    public class AccordionControlElement : Component {
        public AccordionControlElement() { Elements = new AccordionControlElementCollection(this); }
        public AccordionControlElement(ElementStyle style) : this() { Style = style; }

        public string Name { get; set; } = string.Empty;
        public string Text { get; set; } = string.Empty;
        public object Tag { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public bool Expanded { get; set; }
        public ElementStyle Style { get; set; }
        public AccordionControlElement OwnerElement { get; internal set; }
        public AccordionControlElementCollection Elements { get; }
        public AccordionElementStateAppearances Appearance { get; } = new AccordionElementStateAppearances();
        public AccordionControlImageOptions ImageOptions { get; } = new AccordionControlImageOptions();
    }

    public class AccordionControlImageOptions {
        public int ImageIndex { get; set; } = -1;
    }

    public class AccordionElementStateAppearances {
        public AppearanceObject Normal { get; } = new AppearanceObject();
        public AppearanceObject Hovered { get; } = new AppearanceObject();
        public AppearanceObject Pressed { get; } = new AppearanceObject();
    }

    public class AccordionControlElementCollection : List<AccordionControlElement> {
        readonly AccordionControlElement owner;

        public AccordionControlElementCollection(AccordionControlElement owner) { this.owner = owner; }
        public new void Add(AccordionControlElement element) { element.OwnerElement = owner; base.Add(element); }
    }

    public enum ElementStyle { Group, Item }
    public enum ScrollBarMode { Default, Touch, Auto, Hidden }

    public class ElementClickEventArgs : EventArgs {
        public ElementClickEventArgs(AccordionControlElement element) { Element = element; }
        public AccordionControlElement Element { get; }
    }

    public delegate void ElementClickEventHandler(object sender, ElementClickEventArgs e);
}

namespace DevExpress.XtraBars.Alerter {
    public interface IAlertControl { }

    public class AlertControl : Component, IAlertControl {
        public AlertControl() { }
        public AlertControl(IContainer container) { container?.Add(this); }

        public bool AllowHtmlText { get; set; }
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        public List<AlertButton> Buttons { get; } = new List<AlertButton>();

        public event AlertClickEventHandler AlertClick;
        public event AlertButtonClickEventHandler ButtonClick;

        /// <summary>
        /// Show does nothing here: no alert window appears, and AlertClick and ButtonClick are
        /// never raised. DevExpress shows the alert window and raises those events when the user
        /// clicks it or its buttons.
        /// </summary>
        public void Show(Form owner, AlertInfo info) { }
        protected virtual AlertForm CreateAlertForm(Point location, AlertControl control, AlertInfo info) => new AlertForm(location, control, info);
    }

    public class AlertButton {
        public AlertButton() { }
        public AlertButton(Image image) { Image = image; }

        public Image Image { get; set; }
        public string Name { get; set; } = string.Empty;
        public string Hint { get; set; } = string.Empty;
        public bool Visible { get; set; } = true;
    }

    public class AlertInfo {
        public AlertInfo(string caption, string text) { Caption = caption; Text = text; }
        /// <summary>
        /// The hotTrackedText argument is dropped here, unlike DevExpress AlertInfo, which keeps it
        /// as HotTrackedText.
        /// </summary>
        public AlertInfo(string caption, string text, string hotTrackedText) : this(caption, text) { }
        public AlertInfo(string caption, string text, Image image) : this(caption, text) { Image = image; }
        public AlertInfo(string caption, string text, string hotTrackedText, Image image) : this(caption, text, hotTrackedText) { Image = image; }
        public AlertInfo(string caption, string text, string hotTrackedText, Image image, object tag) : this(caption, text, hotTrackedText, image) { Tag = tag; }

        public string Caption { get; set; }
        public string Text { get; set; }
        public Image Image { get; set; }
        public object Tag { get; set; }
    }

    public class AlertFormCore : Form {
        public AlertFormCore(Point location, IAlertControl control, AlertInfo info) { Location = location; Control = control; Info = info; }

        public IAlertControl Control { get; }
        public AlertInfo Info { get; }
    }

    public class AlertForm : AlertFormCore {
        public AlertForm(Point location, IAlertControl control, AlertInfo info) : base(location, control, info) { }

        protected virtual AlertPainter CreatePainter() => new AlertPainter(this);
    }

    public class AlertPainter {
        public AlertPainter(AlertFormCore owner) { Owner = owner; }

        public AlertFormCore Owner { get; }
        protected virtual void DrawContent(GraphicsCache cache, Skin skin) { }
    }

    public class AlertClickEventArgs : EventArgs {
        public AlertClickEventArgs(AlertInfo info) { Info = info; }
        public AlertInfo Info { get; }
    }

    public class AlertButtonClickEventArgs : EventArgs {
        public AlertButtonClickEventArgs(AlertButton button, AlertInfo info) { Button = button; Info = info; }
        public AlertButton Button { get; }
        public AlertInfo Info { get; }
    }

    public delegate void AlertClickEventHandler(object sender, AlertClickEventArgs e);
    public delegate void AlertButtonClickEventHandler(object sender, AlertButtonClickEventArgs e);
}
