/*
 * Contract for handling task exceptions and reporting their count.
 */
using System.Threading.Tasks;

namespace PeldeRel.Migration.Service.Interface
{
  public interface IExceptionsWorkItem
  {
    void HandleExceptions(Task task);

    void HandleTransferArpException(Task task);

    int GetExceptionCount();
  }
}
