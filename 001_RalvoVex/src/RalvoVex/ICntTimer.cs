/*
 * Declares a timer control with an int Interval and a Timer event re-declared with new.
 */
using System;

using DraviVex;

namespace RalvoVex;

public interface ICntTimer : DraviVex.IControl
{
  new event EventHandler Timer;

  int Interval { get; set; }
}
