/*
 * CRDatabase creates one CRDatabaseTables list for its report when constructed and returns that
 * same instance from Tables on every read, so changes made through it last.
 */
namespace Renravia.CrystalReports.Internal
{
    using System.Collections.Generic;

    using Renravia.CrystalReports;


    class CRDatabase : ICRDatabase
   {
     private ICRReport _Report;
     private CRDatabaseTables _DatabaseTables;

     public CRDatabase(ICRReport lr_Rpt)
     {
       this._Report = lr_Rpt; 
       this._DatabaseTables = new CRDatabaseTables(lr_Rpt);
    }

     public ICRDatabaseTables Tables
     {
       get
       {
         return this._DatabaseTables;
       }
    }

   }


   /// <summary>
   /// Starts empty; items come only through the List base.
   /// </summary>
   class CRDatabaseTables : List<ICRDatabaseTable>, ICRDatabaseTables
   {
     protected ICRReport _Report;

     public CRDatabaseTables(ICRReport lr_Rpt)
     {
       this._Report = lr_Rpt;
    }

   }


}
