/*
 * A report's parameter definitions as a list with lookup by name, plus the holder for one
 * definition. Items are added through the List base, and the string indexer then searches them in
 * insertion order.
 */
namespace Renravia.CrystalReports.Internal
{
    using System.Collections.Generic;
    using System;
    using Renravia.CrystalReports;

    class  CRParameterFieldDefinitions:List<ICRParameterFieldDefinition>, ICRParameterFieldsDefinition
    {
      protected ICRReport _Report;
     public CRParameterFieldDefinitions(ICRReport lr_Rpt)
     {
       this._Report = lr_Rpt;
    }
     public ICRParameterFieldDefinition this[string name]
     {
       get
       {
         // Find returns the first definition whose Name matches by ordinal comparison ignoring
         // case, so "fecha" finds "Fecha". With duplicate names the earlier one wins, and no match
         // gives null, as does a null name. An item with a null Name throws NullReferenceException
         // if the search reaches it.
         return this.Find((ICRParameterFieldDefinition p)=>{ return p.Name.Equals(name, StringComparison.OrdinalIgnoreCase);});
      }
    }
   }
   /// <summary>
   /// Holds one definition. Value and DefaultValue are plain objects and are not converted or
   /// checked against ValueType, so keeping them consistent is up to whoever sets them.
   /// </summary>
   class CRParameterFieldDefinition : ICRParameterFieldDefinition
   {
           protected ICRReport _Report;

    private string _Name;
    private string _Prompt;
    private string _ReportName;
    private object _Value;
    private CRFieldValueType _ValueType;
    private object _DefaultValue;

    public CRParameterFieldDefinition(ICRReport lr_Rpt)
         {
       this._Report = lr_Rpt;
    }

       public string Name
       {
         get
         {
           return this._Name;
        }
         set
         {
           this._Name = value;
        }
      }
       public string Prompt
       {
         get
         {
           return this._Prompt;
        }
         set
         {
           this._Prompt = value;
        }
      }
       public string ReportName
       {
         get
         {
           return this._ReportName;
        }
         set
         {
           this._ReportName = value;
        }
      }
       public object Value
       {
         get
         {
           return this._Value;
        }
         set
         {
           this._Value = value;
        }
      }
       public CRFieldValueType ValueType
       {
         get
         {
           return this._ValueType;
        }
         set
         {
           this._ValueType = value;
        }
      }
       public object DefaultValue
       {
         get
         {
           return this._DefaultValue;
        }
         set
         {
           this._DefaultValue = value;
        }
      }

   }

}
