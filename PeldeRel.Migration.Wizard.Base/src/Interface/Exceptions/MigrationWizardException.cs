/*
 * An error of the migration wizards' own logic.
 */
using System;
using System.Runtime.Serialization;

namespace PeldeRel.Migration.Wizard.Base.Interface.Exceptions;

[Serializable]
public class MigrationWizardException : Exception
{
    public MigrationWizardException()
    {
    }

    public MigrationWizardException(string message)
        : base(message)
    {
    }

    /// <summary>
    /// Keeps the caught exception as InnerException, so its type and stack trace stay visible after
    /// wrapping.
    /// </summary>
    public MigrationWizardException(string message, Exception innerException)
        : base(message, innerException)
    {
    }

    /// <summary>
    /// Used during deserialization; the base restores message and inner exception, and this class
    /// adds no fields to read back.
    /// </summary>
    protected MigrationWizardException(SerializationInfo info, StreamingContext context)
        : base(info, context)
    {
    }
}
