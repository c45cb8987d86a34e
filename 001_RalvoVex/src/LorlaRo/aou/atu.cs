namespace LorlaRo.aou;

// The vault (aou/atu*.cs) as LorlaRo/Constantes.cs spells it (LorlaRo.aou.atu.X()): the same accessors.
internal class atu : global::aou.atu { }
