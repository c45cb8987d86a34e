/*
 * Wraps a late-bound documents collection behind IWordDocuments and hands back a new WordDocument
 * wrapper around each element it returns. Calls go through to the dynamic object at run time, so
 * member names and argument order must match the wrapped collection.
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
	internal class WordDocuments : Renravia.Word.IWordDocuments, System.Collections.Generic.IEnumerable<Renravia.Word.IWordDocument>, System.Collections.IEnumerable {
		protected dynamic _wordDocuments;
		internal WordDocuments(object wordDocuments) {
			_wordDocuments = wordDocuments;
		}
		public Renravia.Word.IWordDocument this[int index] {
			get {
				// The index is passed through unchanged, and each read builds a fresh wrapper, so
				// two reads of one slot give distinct objects.
				return new WordDocument(_wordDocuments[index]);
			}
		}
		public int Count {
			get {
				return (int) _wordDocuments.Count;
			}
		}
		public void Add() {
			_wordDocuments.Add();
		}
		public System.Collections.Generic.IEnumerator<Renravia.Word.IWordDocument> GetEnumerator() {
			foreach (dynamic document in _wordDocuments)
				yield return new WordDocument(document);
		}
		public Renravia.Word.IWordDocument Open(string fileName, bool confirmConversions = false, bool readOnly = false) {
			// Arguments go by position as file name, conversion prompt, then read-only flag, and
			// the opened document comes back wrapped.
			return new WordDocument(_wordDocuments.Open(fileName, confirmConversions, readOnly));
		}
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
			// Hands back the collection's own enumerator, so items from this path come unwrapped.
			return _wordDocuments.GetEnumerator();
		}
	}
}
