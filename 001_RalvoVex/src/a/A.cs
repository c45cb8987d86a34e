namespace A;

/// <summary>
/// Fuente: http://msdn.microsoft.com/es-es/library/d9771t2b(v=vs.80).aspx
/// </summary>
/// <remarks>No es posible añadir los generics a los métodos anónimos</remarks>
/// <typeparam name="T1">Parámetro opcional</typeparam>
/// <typeparam name="T2">Parámetro opcional</typeparam>
/// <typeparam name="TResult">Valor de retorno</typeparam>
/// <param name="p0">Parámetro</param>
/// <param name="p1">Parámetro</param>
internal delegate TResult A<T1, T2, TResult>(T1 p0 = default, T2 p1 = default);
