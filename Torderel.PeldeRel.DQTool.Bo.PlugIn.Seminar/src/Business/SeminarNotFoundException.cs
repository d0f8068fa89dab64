/*
 * Message-only exception; when the proposal provider throws it, SetProposedData clears that issue
 * group's proposals and empties the group.
 */
namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.Seminar.Business
{
	using System;

	public class SeminarNotFoundException : Exception
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SeminarNotFoundException"/> class.
		/// </summary>
		/// <param name="message">The message.</param>
		public SeminarNotFoundException(string message) : base(message)
		{

		}
	}
}
