namespace Mivolin.Integ.Domain.RequestManagers
{
    /// <summary>
    /// One interface a request manager, so that the container can hand each presenter its own.
    /// </summary>
    public interface IUpdateRequestManager : IRequestManager { }

    public interface ICancelRequestManager : IRequestManager { }

    public interface ISendInputRequestManager : IRequestManager { }

    public interface IReconciliationReportingRequestManager : IRequestManager { }

    public interface IManualSettlementRequestManager : IRequestManager { }

    public interface ICompletionRequestManager : IRequestManager { }

    public interface IPairingRequestManager : IRequestManager { }

    public interface ITerminalInfomationRequestManager : IRequestManager { }
}
