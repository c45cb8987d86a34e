/*
 * Keeps the panel's groups in a collection and keeps it in step with the panel's top-level
 * elements. Add creates a group, registers it in the collection and in the panel, and returns it;
 * Clear empties both.
 */
using System.Windows.Forms;
using System.Drawing.Design;

using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Navigation;

using DraviVex;

namespace RalvoVex
{
    public class CntTaskPanelGroups : VB6Collection<ICntTaskPanelGroup>, ICntTaskPanelGroups
    {
        private CntTaskPanel _taskPanel;

        public CntTaskPanelGroups(CntTaskPanel cntTaskPanel)
        {
            this._taskPanel = cntTaskPanel;
        }

        /// <summary>
        /// The id is converted to Valor and used as the lookup key in the base collection.
        /// </summary>
        public ICntTaskPanelGroup this[int id]
        {
            get
            {
                return base[(Valor)id];
            }
        }

        public ICntTaskPanelGroup Add(int id, string caption)
        {
            CntTaskPanelGroup cntTaskPanelGroup = new CntTaskPanelGroup(this._taskPanel);
            cntTaskPanelGroup.Id = id;
            cntTaskPanelGroup.Text = caption;
            // Group style makes the accordion draw this element as a group header.
            cntTaskPanelGroup.Style = ElementStyle.Group;
            this.Add(cntTaskPanelGroup);
            this._taskPanel.Elements.Add(cntTaskPanelGroup);
            // The group's element reference points to the group itself.
            cntTaskPanelGroup._element = cntTaskPanelGroup;
            return cntTaskPanelGroup;
        }

        /// <summary>
        /// Declared with new, so only calls made through this type clear the panel's elements too;
        /// a call through a base-typed reference runs the base Clear only.
        /// </summary>
        new public void Clear()
        {
            base.Clear();
            this._taskPanel.Elements.Clear();
        }
    }
}
