/*
 * Decimal-typed VB math helpers over System.Math and VBMath. Rnd and Randomize share VBMath's
 * generator state, so a Randomize call changes the sequence that later Rnd calls return.
 */
using System;

namespace DraviVex.VBA
{
    public class Math
    {
		#region Sqr
        public static decimal Sqr(decimal Number)
        {
            // The root is taken in double; a negative input gives NaN, and the cast to decimal
            // then throws OverflowException.
            return (decimal)System.Math.Sqrt((double)Number);
        }
        #endregion

        #region Sgn

        public static decimal Sgn(decimal Number)
        {
            return (decimal)System.Math.Sign(Number);
        }
        #endregion

        #region Abs
        public static decimal Abs(decimal Number)
        {
            return System.Math.Abs(Number);
        }
        #endregion

        #region Round
        public static decimal Round(decimal Number, int Decimals = 0)
        {
            // Decimal Math.Round rounds halves to even by default, so 2.5 gives 2 and 3.5 gives 4.
            return System.Math.Round(Number, Decimals);
        }
        #endregion

        #region Rnd
        public static decimal Rnd(decimal Number = 1m)
        {
            // The argument goes to VB Rnd as float.
            return (decimal)Microsoft.VisualBasic.VBMath.Rnd((float)Number);
        }
        #endregion

        #region Randomize
        public static void Randomize(decimal? Number = null)
        {
            // Without a number the generator is seeded from the system timer.
            if (Number == null)
                Microsoft.VisualBasic.VBMath.Randomize();
            else
                Microsoft.VisualBasic.VBMath.Randomize((float)Number.Value);
        }
        #endregion
    }
}
