/*
 * Exposes a PowerPoint presentations collection and its presentations through the
 * Renravia.PowerPoint interfaces, sending every call through dynamic so the code binds at run
 * time. The indexer and Open each wrap the object PowerPoint returns in a new
 * PowerPointPresentation.
 */
using System;

namespace Renravia.PowerPoint.LateBound {
	internal class PowerPointPresentations : Renravia.PowerPoint.IPowerPointPresentations {
		protected dynamic presentations;
		public PowerPointPresentations(Object powerpointPresentations) {
			presentations = powerpointPresentations;
		}

		public Renravia.PowerPoint.IPowerPointPresentation this[int index] {
			get {
				// Each read builds a fresh wrapper around the indexed item; the index goes to
				// PowerPoint unchanged.
				return new PowerPointPresentation(presentations[index]);
			}
		}

		public int Count {
			get {
				return presentations.Count;
			}
		}

		public void Add() {
			presentations.Add();
		}

		public Renravia.PowerPoint.IPowerPointPresentation Open(string path, bool cerrado = false, bool lSoloLectura = false) {
			// lSoloLectura goes to PowerPoint's second positional Open argument, ReadOnly.
			return new PowerPointPresentation(presentations.Open(path, lSoloLectura));
		}
	}

	internal class PowerPointPresentation : Renravia.PowerPoint.IPowerPointPresentation {
		protected dynamic presentation;
		internal PowerPointPresentation(dynamic powerpointPresentation) {
			presentation = powerpointPresentation;
		}

		public void Close() {
			presentation.Close();
		}

		public void SaveAs(string path) {
			presentation.SaveAs(path);
		}
	}
}
