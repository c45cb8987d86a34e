/*
 * Shell helpers: Run takes a window style and a wait flag and returns an int; ShellExecute leaves
 * its optional strings null and show at 1.
 */
using Microsoft.Win32;

namespace DraviVex
{
	// propiedades Shell
	public interface IWScriptShell
	{
		int Run(string command, int windowStyle, bool WaitOnReturn);
		string RegRead(string key);
		void SendKeys(string keys);
	}
	// propiedades Shell de Shell32
	public interface IShellApplication
	{
		int ShellExecute(string file, string arguments = null, string directory = null, string operation = null, int show = 1);
	}
}
