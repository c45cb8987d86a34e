using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace A
{
	/// <summary>
	/// Designer that lets the control host child controls at design time.
	/// </summary>
	class ParentDesigner : ParentControlDesigner
	{
		#region Constructors

		/// <summary>
		/// Nothing is set up here; all hosting behaviour comes from the base ParentControlDesigner.
		/// </summary>
		public ParentDesigner()
		{
		}

		#endregion //Constructors
	}
}
