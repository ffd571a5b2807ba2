/*
 * Log upload entry point, shaped as a DoWorkEventHandler so it can run under a BackgroundWorker.
 */
using System.ComponentModel;

namespace Mivolin.Integ.Domain.Utilities
{
    public interface ILogUploader
    {
        void UploadLogs(object sender, DoWorkEventArgs e);
    }
}
