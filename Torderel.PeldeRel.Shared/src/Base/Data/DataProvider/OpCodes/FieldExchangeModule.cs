/*
 * Defines fixed trace codes for the field exchange steps, from construction and login through
 * browsing, filtering and reading values to deletion and disposal. Each public field is built
 * once, when the type is initialized, by the factory below.
 */
namespace Torderel.PeldeRel.Shared.Base.Data.DataProvider.OpCodes
{
	using System;
	using Torderel.PeldeRel.Shared.Base.Data.OpCodes;
	using Torderel.Framework.Diagnostics.RealTimeTracing;
	using OpCode = Torderel.Framework.Diagnostics.RealTimeTracing.OPCode;

	/// <summary>
	/// opcode definition for FieldExchange. See <see cref="OpCode"/> for details
	/// </summary>
	public sealed class FieldExchangeModule : SharedLayerDataProviderComponent
	{
		private const Module MODULE = Module.FieldExchange;

		/// <summary>
		/// All codes here share the SharedLayer domain and the numbers 9, 10 and 2, so only the
		/// step number separates them; tags default to none.
		/// </summary>
		private static OpCode Create(Int32 code, OPCodeTags tags = 0)
		{
			return new OpCode(OPDomain.SharedLayer, 9, 10, 2, code, tags);
		}
		#pragma warning disable 1591

		/// <summary>
		/// Numbers run from 1 to 15, and reusing one would give two fields identical arguments.
		/// </summary>
		public static readonly OpCode Constructor = Create(1);
		
		public static readonly OpCode ConnectAndLogin = Create(2);
		
		public static readonly OpCode Browse = Create(3);
		
		public static readonly OpCode Find = Create(4);
		
		public static readonly OpCode Mode = Create(5);
		
		public static readonly OpCode ChangeIndex = Create(6);
		
		public static readonly OpCode Filter = Create(7);
		
		public static readonly OpCode Count = Create(8);
		
		public static readonly OpCode GetFirst = Create(9);
		
		public static readonly OpCode GetNext = Create(10);
		
		public static readonly OpCode GetTextValue = Create(11);
		
		public static readonly OpCode GetDateValue = Create(12);
		
		public static readonly OpCode GetIntValue = Create(13);
		
		public static readonly OpCode DeleteValue = Create(14);
		
		public static readonly OpCode Dispose = Create(15);
	}
}
