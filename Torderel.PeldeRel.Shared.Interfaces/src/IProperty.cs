/*
 * Holds a setting as a name and a value, both as text, so callers must parse numeric settings
 * themselves.
 */


namespace Torderel.PeldeRel.Shared.Interfaces.DomainModel
{
  public interface IProperty : IDmsBaseDto
  {
    string Name {get; set;}
    string Value {get; set;}
  }
}
