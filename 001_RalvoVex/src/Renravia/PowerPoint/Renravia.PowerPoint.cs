/*
 * Declares the contracts callers code against for PowerPoint automation; the late-bound classes
 * implement the presentations and presentation interfaces.
 */
namespace Renravia.PowerPoint {
	public interface IPowerPointApplication {
		IPowerPointPresentations Presentations { get; }
	}

	public interface IPowerPointPresentations {
		IPowerPointPresentation this[int index] { get; }
		void Add();
		int Count { get; }
		IPowerPointPresentation Open(string path, bool cerrado = false, bool lSoloLectura = false);
	}

	public interface IPowerPointPresentation {
		void Close();
		void SaveAs(string path);
	}
}
