/*
 * Walks a late-bound template collection by position, reading indices 1 through Count and building
 * a new WordTemplate on every read of Current. MoveNext must be called before Current, since the
 * position starts at 0.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Renravia;
using Renravia.Word;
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
	internal class WordTemplateEnumerator : System.Collections.Generic.IEnumerator<Renravia.Word.IWordTemplate>, System.Collections.IEnumerator, System.IDisposable {
		private dynamic _wordTemplates;
		private int _position;
		internal WordTemplateEnumerator(object wordTemplates) {
			_wordTemplates = wordTemplates;
			_position = 0;
		}
		public Renravia.Word.IWordTemplate Current {
			get {
				return new WordTemplate(_wordTemplates[_position]);
			}
		}
		object System.Collections.IEnumerator.Current {
			get {
				return new WordTemplate(_wordTemplates[_position]);
			}
		}
		public void Dispose() {
		}
		public bool MoveNext() {
			// The position is incremented before the check, so with Count 2 the calls return true
			// at positions 1 and 2, then false at 3.
			_position++;
			if ((_position <= _wordTemplates.Count)) {
				return true;
			}
			return false;
		}
		public void Reset() {
			_position = 0;
		}
	}
}
