/*
 * Regular expression wrapper with Global, IgnoreCase and Pattern settings; Execute returns a
 * collection that exposes only its Count.
 */
namespace DraviVex
{
	public interface IRegExp
	{
		bool Global { get; set; }
		bool IgnoreCase { get; set; }
		string Pattern { get; set; }
		string Replace(string pattern, string replacement);
		IMatchCollection Execute(string pattern);
	}
	public interface IMatchCollection
	{
		int Count { get; }
	}
}
