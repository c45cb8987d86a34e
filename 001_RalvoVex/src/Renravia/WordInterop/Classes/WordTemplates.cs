/*
 * Wraps a late-bound template collection behind IWordTemplates and returns a new WordTemplate
 * wrapper for each indexed read. Enumeration is handed to WordTemplateEnumerator, which reads
 * positions 1 through Count.
 */
using System;
using System.Collections;
using Renravia;
using Renravia.Word;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using System.Drawing.Printing;
using System.Net.NetworkInformation;
using File = System.IO.File;
using Type = System.Type;
using Point = System.Drawing.Point;

namespace Renravia.WordInterop.Classes {
	internal class WordTemplates : Renravia.Word.IWordTemplates, System.Collections.Generic.IEnumerable<Renravia.Word.IWordTemplate>, System.Collections.IEnumerable {
		protected dynamic _wordTemplates;
		internal WordTemplates(object wordTemplates) {
			_wordTemplates = wordTemplates;
		}
		public Renravia.Word.IWordTemplate this[int index] {
			get {
				// The index goes to the wrapped collection unchanged, so it follows that
				// collection's own numbering.
				return new WordTemplate(_wordTemplates[index]);
			}
		}
		public int Count {
			get {
				return (int) _wordTemplates.Count;
			}
		}
		public System.Collections.Generic.IEnumerator<Renravia.Word.IWordTemplate> GetEnumerator() {
			return new WordTemplateEnumerator(_wordTemplates);
		}
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
			// Reuses the generic enumerator, so both enumeration paths yield wrapped templates.
			return GetEnumerator();
		}
	}
}
