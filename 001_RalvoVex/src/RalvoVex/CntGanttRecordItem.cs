/*
 * Keeps only a tag and a value for one record cell. Tag and Value are plain fields. Every other
 * property, and CreateEditOptions, throws InvalidOperationException on any access, so code reading
 * an item's formatting, caption, checkbox, edit options or navigation members fails at run time.
 */
using System;
using System.Drawing;
using DraviVex;

namespace RalvoVex
{
	public class CntGanttRecordItem : ICntGanttRecordItem
	{
		private CntGantt parentControl;

		/// <summary>
		/// Unlike the string Tag on records and chart items, this tag holds a Valor, the same type
		/// as the value.
		/// </summary>
		private Valor tag;

		private Valor itemValue;

		public XTPColumnAlignment Alignment
		{
			get
			{
				// Both accessors throw, so not even a default alignment can be read from an item.
				throw new InvalidOperationException(aou.atu.ri());
			}
			set
			{
				throw new InvalidOperationException(aou.atu.ri());
			}
		}

		public bool Bold
		{
			get
			{
				throw new InvalidOperationException(aou.atu.ri());
			}
			set
			{
				throw new InvalidOperationException(aou.atu.ri());
			}
		}

		public string Caption
		{
			get
			{
				throw new InvalidOperationException(aou.atu.ri());
			}
			set
			{
				throw new InvalidOperationException(aou.atu.ri());
			}
		}

		public bool Checked
		{
			get
			{
				throw new InvalidOperationException(aou.atu.ri());
			}
			set
			{
				throw new InvalidOperationException(aou.atu.ri());
			}
		}

		public bool Editable
		{
			get
			{
				throw new InvalidOperationException(aou.atu.ri());
			}
			set
			{
				throw new InvalidOperationException(aou.atu.ri());
			}
		}

		public ICntGanttRecordItemEditOptions EditOptions => throw new InvalidOperationException(aou.atu.ri());

		public bool HasCheckbox
		{
			get
			{
				throw new InvalidOperationException(aou.atu.ri());
			}
			set
			{
				throw new InvalidOperationException(aou.atu.ri());
			}
		}

		/// <summary>
		/// Index and Record throw too, so an item can't report its position or its owning record.
		/// </summary>
		public int Index => throw new InvalidOperationException(aou.atu.ri());

		public ICntGanttRecord Record => throw new InvalidOperationException(aou.atu.ri());

		public Valor Tag
		{
			get
			{
				return tag;
			}
			set
			{
				tag = value;
			}
		}

		public string Tooltip
		{
			get
			{
				throw new InvalidOperationException(aou.atu.ri());
			}
			set
			{
				throw new InvalidOperationException(aou.atu.ri());
			}
		}

		public Valor Value
		{
			get
			{
				return itemValue;
			}
			set
			{
				itemValue = value;
			}
		}

		public Color ForeColor
		{
			get
			{
				throw new InvalidOperationException(aou.atu.ri());
			}
			set
			{
				throw new InvalidOperationException(aou.atu.ri());
			}
		}

		public Color BackColor
		{
			get
			{
				throw new InvalidOperationException(aou.atu.ri());
			}
			set
			{
				throw new InvalidOperationException(aou.atu.ri());
			}
		}

		public CntGanttRecordItem(CntGantt controlPadre)
		{
			parentControl = controlPadre;
		}

		public void CreateEditOptions()
		{
			throw new InvalidOperationException(aou.atu.ri());
		}
	}
}
