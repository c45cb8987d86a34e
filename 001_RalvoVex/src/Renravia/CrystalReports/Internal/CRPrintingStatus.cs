/*
 * Tracks a report's printing progress, starting at crPrintingNotStarted.
 */
namespace Renravia.CrystalReports.Internal
{
    using Renravia.CrystalReports;

    class CRPrintingStatus : ICRPrintingStatus
   {
     protected ICRReport _Report;
     private CRPrintingProgress _Progress;

     public CRPrintingStatus(ICRReport lr_Rpt)
     {
       this._Report = lr_Rpt;
      ((ICRPrintingStatus)this).Progress = CRPrintingProgress.crPrintingNotStarted;
    }

     /// <summary>
     /// Implemented explicitly, so it can be read or set only through an ICRPrintingStatus
     /// reference, which is why the constructor casts this.
     /// </summary>
     CRPrintingProgress ICRPrintingStatus.Progress
     {
       get
       {
         return this._Progress;
      }
       set
       {
         this._Progress = value;
      }
    }

   }
}
