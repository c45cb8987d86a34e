/*
 * Declares a control contract with an integer Value and Min and Max bounds, the same shape as
 * ICntProgressBar.
 */
using DraviVex;

using System.Windows.Forms;

namespace RalvoVex;

public interface ICntSlider : IControl
{
  int Value { get; set; }

  int Min { get; set; }

  int Max { get; set; }
}
