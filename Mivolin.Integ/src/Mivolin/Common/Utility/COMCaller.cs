using Microsoft.VisualBasic;

namespace Mivolin.Common.Utility
{
    public interface ICOMCaller
    {
        void Call(string progId, string methodName, object argument);
    }

    /// <summary>
    /// Calls a method of a COM component, bound late by its ProgId.
    /// </summary>
    public class COMCaller : ICOMCaller
    {
        public void Call(string progId, string methodName, object argument)
        {
            object component = Interaction.CreateObject(progId);
            Interaction.CallByName(component, methodName, CallType.Method, argument);
        }
    }

    /// <summary>
    /// The caller the hand-wired CompactContainerBuilder uses; it makes the same late-bound call.
    /// </summary>
    public class COMCallerCF : COMCaller
    {
    }
}
