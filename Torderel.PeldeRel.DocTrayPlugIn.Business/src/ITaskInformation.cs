using System;

namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
	/// <summary>
	/// Schnittstelle zur Übergabe fr zur Wiedervorlage notwendigen Informationen
	/// </summary>
	public interface ITaskInformation
		{
  	
		  /// <summary>
		  /// Gets or sets the document UID.
		  /// </summary>
		  /// <value>The document UID.</value>          
		  Guid DocumentUid { get; set; }
  	
		  /// <summary>
		  /// Gets or sets the employee UID.
		  /// </summary>
		  /// <value>The employee UID.</value>          
		  Guid EmployeeUid { get; set; }
  	
		  /// <summary>
		  /// Gets or sets the law file UID.
		  /// </summary>
		  /// <value>The law file UID.</value>          
		  Guid LawFileUid { get; set; }

		  /// <summary>
		  /// Gets or sets the client UID.
		  /// </summary>
		  /// <value>The client UID.</value>          
		  Guid ClientUid { get; set; }

      /// <summary>
		  /// Gets or sets the document context.
		  /// </summary>
		  /// <value>The document context.</value>          
		  string DocumentContext { get; set; }
  	
      /// <summary>
      /// Gets or sets the document title.
      /// </summary>
      /// <value>The document title.</value>          
      string DocumentTitle { get; set; }
  	
    }
}
