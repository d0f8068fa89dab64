/*
 * Marks a class as a token provider by passing the given type as catalog key to
 * TypeCatalogEntryAttribute, and keeps that type readable through TypeCatalogKey.
 * DokumentekorbTokenProvider uses its own type as the key.
 */
#region Using

using System;

using Torderel.Framework.Collections;

#endregion

namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
	/// <summary>
	/// Kennzeichnet einen Token-Provider für den Typ-Katalog.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class TokenProviderAttribute : TypeCatalogEntryAttribute
	{
		private readonly Type _typeCatalogKey;

		/// <summary>
		/// 	Initializes a new instance of the <see cref="TokenProviderAttribute" /> class.
		/// </summary>
		/// <param name="typeCatalogKey">Schlüssel im Typ-Katalog</param>
		public TokenProviderAttribute(Type typeCatalogKey)
			: base(typeCatalogKey)
		{
			_typeCatalogKey = typeCatalogKey;
		}

		/// <summary>
		/// 	Schlüssel im Typ-Katalog
		/// </summary>
		public Type TypeCatalogKey
		{
			get {
				return _typeCatalogKey;
			}
		}
	}
}
