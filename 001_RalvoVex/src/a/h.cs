using System;

using System.Collections.Generic;
using B.C;

namespace A;

/// <summary>
/// Métodos que debe tener una clase que implemente la selección de registros de un 
/// detalle de parte diario.
/// 
/// Es una interfaz para no necesitar tener las referencias de DevExpress en DraviVex.
/// </summary>
internal interface h {
    /// <summary>
    /// Members are told apart only by their parameter lists, so each overload needs a distinct
    /// signature.
    /// </summary>
    void A();
    string A(aqt item, aqw detail, int index, bool flag, 
             Dictionary<string, object> values);

    /// <summary>
    /// Returns an object and also hands back a string through result, which must be set on every
    /// path.
    /// </summary>
    object A(string name, out string result);

    /// <summary>
    /// Overload of A taking one string and returning bool.
    /// </summary>
    bool A(String name);

    void a();
}
