/*
 * Declares a static class named JSON with no members.
 */
namespace LorlaRo {
	public static class JSON {
	}
}
