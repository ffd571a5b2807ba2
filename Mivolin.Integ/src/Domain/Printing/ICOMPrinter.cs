/*
 * Contract with one operation, which prints the Receipt it is given.
 */
namespace Mivolin.Integ.Domain.Printing
{
    public interface ICOMPrinter
    {
        void Print(Receipt receipt);
    }
}
