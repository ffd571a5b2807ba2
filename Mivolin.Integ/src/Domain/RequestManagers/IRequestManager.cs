#region Usings

using System.ComponentModel;
using Mivolin.Integ.Domain.RequestManagers.Requests;
using Mivolin.Integ.Domain.RequestManagers.Responses;

#endregion

namespace Mivolin.Integ.Domain.RequestManagers
{
    /// <summary>
    /// Interface to be implemented by request managers, so that they can be managed by the app.
    /// </summary>
    public interface IRequestManager
    {
        /// <summary>
        /// Property to be fed in from outside.
        /// </summary>
        log4net.ILog Logger { set; }

        /// <summary>
        /// Matches the BackgroundWorker DoWork signature, so a manager can run its request off the
        /// UI thread.
        /// </summary>
        void InitiateRequest(object sender, DoWorkEventArgs e);

        /// <summary>
        /// Process a request, and spit out a response.
        /// </summary>
        /// <param name="request">Original request from caller.</param>
        /// <returns>Response to the request after being processed.</returns>
        Response ProcessRequest(Request request);
    }
}
