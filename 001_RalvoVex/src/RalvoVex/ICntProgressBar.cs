/*
 * Declares a control contract exposing an integer Value with Min and Max bounds.
 */
using DraviVex;


namespace RalvoVex;

public interface ICntProgressBar : IControl
{
  int Value { get; set; }

  int Min { get; set; }

  int Max { get; set; }
}
