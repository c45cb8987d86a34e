/*
 * Maps ADO data type names to fixed integer codes. The enum is marked obsolete, so each use draws
 * a compiler warning. The codes have gaps, so casting an unlisted integer gives a value with no
 * name.
 */
namespace Renravia.ADO {

    [System.Obsolete]
    public enum DataTypeEnum {
	    adSmallInt	     = 2,
	    adInteger	     = 3,
	    adSingle	     = 4,
	    adDouble	     = 5,
	    adCurrency	     = 6,
	    adBSTR		     = 8,
	    adDecimal	     = 14,
	    adTinyInt	     = 16,
	    adUnsignedTinyInt	= 17,
	    adUnsignedSmallInt	= 18,
	    adUnsignedInt	    = 19,
	    adBigInt	     = 20,
	    adUnsignedBigInt	= 21,
	    adGUID		     = 72,
	    adChar		     = 129,
	    adWChar		     = 130,
	    adNumeric	     = 131,
	    adVarChar	     = 200,
	    adLongVarChar	= 201,
	    adVarWChar	     = 202,
	    adLongVarWChar	= 203,
    }
}
