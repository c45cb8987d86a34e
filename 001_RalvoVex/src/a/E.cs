/*
 * Internal enum whose only member, A, is zero, which is also default(E).
 */
namespace A;

internal enum E {
    A = 0,
}
