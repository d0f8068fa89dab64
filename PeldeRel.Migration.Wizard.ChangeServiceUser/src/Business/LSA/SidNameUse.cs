/*
 * The kind of account a looked-up SID belongs to, stored in LsaTranslatedSid2.Use.
 */
namespace PeldeRel.Migration.Wizard.ChangeServiceUser.Business.LSA
{
  public enum SidNameUse : int
  {
    User = 1,
    Group = 2,
    Domain = 3,
    Alias = 4,
    KnownGroup = 5,
    DeletedAccount = 6,
    Invalid = 7,
    Unknown = 8,
    Computer = 9
  }
}
