/*
 * Declares four Entity Framework Core DbSet properties, for string- and int-keyed combo rows and
 * grid combo rows. The interface has no access modifier, so it is internal to this assembly.
 */
using Microsoft.EntityFrameworkCore;
using System.Reflection;

namespace TorvoDex
{
    [Obfuscation(Exclude = true)]
    interface IDbContextERP
    {
        #region EF_fix
        [Obfuscation(Exclude = true)] DbSet<RowComboClaveString> CombosString { set; get; }
        [Obfuscation(Exclude = true)] DbSet<RowComboClaveInt> CombosInt { set; get; }
        [Obfuscation(Exclude = true)] DbSet<RowGridComboString> GridCombosString { set; get; }
        [Obfuscation(Exclude = true)] DbSet<RowGridComboInt> GridCombosInt { set; get; }
        #endregion
    }
}
