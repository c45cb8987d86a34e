/*
 * Event data holding a condition string and a cancel flag, both of which handlers can read and
 * change after construction.
 */
using System;

namespace RalvoVex;

public class BeforeFilterEventArgs:EventArgs
{
	private string aWhere;

	private bool aCancel;

	public string AWhere
	{
		get
		{
			return aWhere;
		}
		set
		{
			aWhere = value;
		}
	}

	public bool ACancel
	{
		get
		{
			return aCancel;
		}
		set
		{
			aCancel = value;
		}
	}

	public BeforeFilterEventArgs(string @where, bool cancel)
	{
		AWhere = @where;
		ACancel = cancel;
	}
}
