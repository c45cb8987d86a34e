/*
 * Describes a PowerPoint automation model. The application exposes its presentations collection,
 * which adds, opens, counts and indexes presentations, and each presentation can be saved to a
 * path and closed.
 */
using System.Windows.Forms;
using DraviVex;
using TorroLio;

namespace Renravia.PowerPoint
{
	public interface IPowerPointApplication
	{
        public IPowerPointPresentations Presentations
		{
			get;
		}

		public bool Visible
		{
			get;
			set;
		}

		public void Activate();
	}

	 
	public interface IPowerPointPresentation
	{
		public void SaveAs(string path);

        public void Close();
	}

	public interface IPowerPointPresentations
	{
		public void Add();

		/// <summary>
		/// Open takes optional cerrado and read-only flags, and both default to false.
		/// </summary>
		public IPowerPointPresentation Open(string path, bool cerrado = false, bool lSoloLectura = false);

		public IPowerPointPresentation this[int index]
		{
			get;
		}

		public int Count
		{
			get;
		}
	}
}
