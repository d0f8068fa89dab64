/*
 * Declares a name-keyed store of IProperty settings. The core calls list, find, insert, update and
 * delete, and the extensions cover typed values: writing a string, a DateTime or the current date,
 * and reading a DateTime or an int. The int reads take a default that is returned when the name is
 * missing. That default is also written when saveDefaultValue is true or the two-argument overload
 * is used, so a first read can create the property.
 */
namespace Torderel.PeldeRel.Shared.Interfaces.Services
{
    using System;
    using System.Collections.Generic;

    using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

    /// <summary>
    /// Manages GET- and öäst Request of the IPropertyRepository
    /// </summary>
    public interface IPropertyPersistenceService
    {
        /// <summary>
        /// Returns every property with no filter.
        /// </summary>
        IEnumerable<IProperty> GetProperties();

        /// <summary>
        /// Returns one IProperty. Name is also the key that every extension method below takes.
        /// </summary>
        IProperty GetPropertyByName(string name);

        /// <summary>
        /// Returns the stored property, whereas UpdateProperty returns nothing.
        /// </summary>
        IProperty InsertProperty(IProperty property);

        void UpdateProperty(IProperty property);

        /// <summary>
        /// The only removal call here. It takes a name, not an IProperty, so callers need not load
        /// the property first, and it returns an int, unlike the other writes.
        /// </summary>
        int DeleteProperty(string name);


        #region Extensions

        /// <summary>
        /// Sets a property with the current date.
        /// </summary>
        /// <param name="name">Name of the property.</param>
        void SetPropertyDateTimeNow(string name);

        /// <summary>
        /// Sets a certain property.
        /// </summary>
        /// <param name="name">The name of the property.</param>
        /// <param name="value">The value of the property.</param>
        void SetProperty(string name, string value);

        /// <summary>
        /// Sets a property as <see cref="DateTime"/>.
        /// If no property with the name exists, one will be created.
        /// </summary>
        /// <param name="name">Name of the property.</param>
        /// <param name="value">Value of the property</param>
        void SetPropertyAsDateTime(string name, DateTime value);

        /// <summary>
        /// Reads a property and converts it to a <see cref="DateTime"/>.
        /// </summary>
        /// <param name="name">Name of the property.</param>
        /// <returns>A <see cref="DateTime"/> objekt or null if no property name exists.</returns>
        DateTime? GetPropertyAsDateTime(string name);

        /// <summary>
        /// Reads a (integer) property value from the database.
        /// If it does not exist, the property will be created with the mentioned default value.
        /// </summary>
        /// <param name="name">Name of the property.</param>
        /// <param name="defaultValue">Default value of the property.</param>
        /// <returns>The current value of the property as integer.</returns>
        /// NOTE: a default value is set if no property could be found in db.
        int GetProperty(string name, int defaultValue);

        /// <summary>
        /// Reads a (integer) property value from the database.
        /// If it does not exist, the property will be created with the mentioned default value.
        /// </summary>
        /// <param name="name">Name of the property.</param>
        /// <param name="defaultValue">Default value of the property.</param>
        /// <param name="saveDefaultValue">True if the default value should be saved, if no property was found, otherwise false.</param>
        /// <returns>The current value of the property as integer.</returns>
        int GetProperty(string name, int defaultValue, bool saveDefaultValue);


        #endregion
    }
}
