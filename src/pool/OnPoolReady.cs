/*
 * Declares OnPoolReady, a void delegate type that takes no parameters.
 */
namespace com.garlator.pool {
    public delegate void OnPoolReady ();
}
