/*
 * An ApplicationException subtype with the usual three constructors, used to report failed version
 * checks, setups, transformations and version-file reads.
 */
namespace PeldeRel.Pea.DtConfigComponent.ExceptionHandling
{
  using System;

  public class ComponentApplicationException : ApplicationException
  {
    public ComponentApplicationException()
    {
    }

    public ComponentApplicationException(string message)
      : base(message)
    {
    }

    public ComponentApplicationException(string message, Exception innerException)
      : base(message, innerException)
    {
    }
  }
}
