/*
 * Contract for checking whether the migration service exists and runs under a given user with an
 * unchanged password, and for reassigning its account.
 */
using System;

namespace PeldeRel.Migration.Wizard.Base.Interface.Business;
  public interface IMigrationServiceManager
  {
    string ServiceName { get; }

    bool IsServiceInstalled();

    bool IsMigrationServiceRegisteredUnderCurrentUser(DateTime windowsServiceConfigurationTime);

    bool IsMigrationServiceRegisteredUnderUser(
      string userName,
      DateTime windowsServiceConfigurationTime);

    bool ConfigureService();
  }
