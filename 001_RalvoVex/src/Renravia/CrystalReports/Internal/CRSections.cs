/*
 * A list of sections for a report; it starts empty and stores the report it is given.
 */
namespace Renravia.CrystalReports.Internal
{
    using System.Collections.Generic;

    using Renravia.CrystalReports;

    class CRSections : List<ICRSection>, ICRSections
   {
     protected ICRReport _Report;

     public CRSections(ICRReport lr_Rpt)
     {
       this._Report = lr_Rpt;
    }

   }
}
