/*
 * Four severity levels, numbered 0 to 3 in declaration order; reordering them changes the integer
 * that COM clients receive.
 */
namespace Mivolin.Integ.Domain
{
    /// <summary>
    /// How severe an occured error is.
    /// </summary>
    public enum ErrorSeverity
    {
        [System.Runtime.InteropServices.ComVisible(true)]
        Fatal, 
        [System.Runtime.InteropServices.ComVisible(true)]
        Warning, 
        [System.Runtime.InteropServices.ComVisible(true)]
        AskRetry, 
        [System.Runtime.InteropServices.ComVisible(true)]
        Retry,
    }
}
