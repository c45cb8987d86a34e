namespace RalvoVex
{
    /// <summary>
    /// Implicit values from 0 to 3.
    /// </summary>
    public enum SplitType: int
    {
        ssTopOfSplit ,  //Div splitter arriba
        ssBottomOfSplit ,    //Div splitter abajo
        ssLeftOfSplit ,  //Div splitter izqda
        ssRightOfSplit   //Div splitter derecha
    }
}
