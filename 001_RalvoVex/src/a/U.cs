namespace A;

// The vault (aou/atu*.cs) as the DraviVex VB files spell it (A.U.X()): the same accessors.
internal class U : aou.atu { }
