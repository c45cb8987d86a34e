namespace I18N;

// The vault (aou/atu*.cs) as TorvoDex/Colecciones.cs spells it: the same accessors.
internal class aou_atu : aou.atu { }
