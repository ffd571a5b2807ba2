using System.ComponentModel;

namespace Mivolin.Integ.Domain.Utilities
{
    /// <summary>
    /// The worker a transaction reports its events to; it always accepts progress reports, so a
    /// dialog can report through it even when nobody listens.
    /// </summary>
    public class MivolinBackgroundWorker : BackgroundWorker
    {
        public MivolinBackgroundWorker()
        {
            WorkerReportsProgress = true;
        }
    }
}
