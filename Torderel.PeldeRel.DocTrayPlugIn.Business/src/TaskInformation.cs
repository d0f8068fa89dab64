/*
 * Carries the data TaskManager needs for a follow-up task: the document's Guid and title, the
 * employee, and optional client and law file Guids. The caller sets the properties directly, and
 * nothing is checked here.
 */
using System;

namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
  /// <summary>
  /// Klasse um Informationen für eine Wiedervorlage zu liefern.
  /// </summary>
	 class TaskInformation : ITaskInformation
	 {
  	
		 /// <summary>
		/// Gets or sets the document UID.
		/// </summary>
		/// <value>The document UID.</value>          
		public Guid DocumentUid { get; set; }
  	
		/// <summary>
		/// Gets or sets the employee UID.
		/// </summary>
		/// <value>The employee UID.</value>          
		public Guid EmployeeUid { get; set; }
  	
		 /// <summary>
		/// Gets or sets the law file UID.
		/// </summary>
		/// <value>The law file UID.</value>          
		public Guid LawFileUid { get; set; }

		/// <summary>
		/// Guid.Empty means no client, and TaskManager then adds no client link.
		/// </summary>
		public Guid ClientUid { get; set; }

		/// <summary>
		/// Gets or sets the document context.
		/// </summary>
		/// <value>The document context.</value>          
		public string DocumentContext { get; set; }
  	
		/// <summary>
		/// Gets or sets the document title.
		/// </summary>
		/// <value>The document title.</value>          
		public string DocumentTitle { get; set; }
  	
	 }
}
