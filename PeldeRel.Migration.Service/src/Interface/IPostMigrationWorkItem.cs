/*
 * Contract for building the post-migration report and sending its information.
 */
using PeldeRel.Migration.ServiceContracts.BusinessObjects;

namespace PeldeRel.Migration.Service.Interface
{
  public interface IPostMigrationWorkItem
  {
    RemotePostMigrationReport GetPostMigrationReport();
    void SendRttOfPostMigrationInformation();
  }
}
