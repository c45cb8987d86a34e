/*
 * Internal enum with four members valued 0 to 3, so default(q) is A.
 */
namespace A;

internal enum q {
    A = 0,
    a = 1,
    B = 2,
    b = 3,
}
